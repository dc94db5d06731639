using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;

public static class ConnectionConfig
{
    public const string APP_NAME = "DorbeRio";
    public const int MIN_SCHEMA = 1;

    public static string Server
    {
        get => GetSetting("ServerName", "");
        set => SetSetting("ServerName", value);
    }

    public static string User
    {
        get => GetSetting("Server_User", "");
        set => SetSetting("Server_User", value);
    }

    public static string Database
    {
        get => GetSetting("DB_Name", "");
        set => SetSetting("DB_Name", value);
    }

    /// <summary>
    /// Kept as DB reads it for its connection string, the one password that DbLoginForm saves.
    /// </summary>
    public static string Password
    {
        get => GetSetting("Server_Pass", "");
        set => SetSetting("Server_Pass", value ?? "");
    }

    public static string BuildConnString(string initialCatalog)
    {
        // The builder quotes a value that holds ';', '=' or quotes, so it stays one value.
        return new System.Data.SqlClient.SqlConnectionStringBuilder
        {
            DataSource = Server, InitialCatalog = initialCatalog, UserID = User, Password = Password,
            TrustServerCertificate = false, ConnectTimeout = 5
        }.ConnectionString;
    }

    private static string GetSetting(string key, string def)
    {
        // The same settings that DbLoginForm saves and DB reads; an empty value falls back to def.
        string v = (string)DorbeRio.Properties.Settings.Default[key];
        return string.IsNullOrEmpty(v) ? def : v;
    }

    private static void SetSetting(string key, string value)
    {
    }
}
