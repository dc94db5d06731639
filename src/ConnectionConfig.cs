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
        get => GetSetting("DbServer", "");
        set => SetSetting("DbServer", value);
    }

    public static string User
    {
        get => GetSetting("DbUser", "");
        set => SetSetting("DbUser", value);
    }

    public static string Database
    {
        get => GetSetting("DbName", "");
        set => SetSetting("DbName", value);
    }

    public static string Password
    {
        get
        {
            string enc = GetSetting("DbPwdEnc", "");
            if (string.IsNullOrEmpty(enc)) return "";
            // Any failure, such as bad Base64 or data protected for another Windows user, returns
            // an empty password instead of throwing.
            try
            {
                byte[] data = Convert.FromBase64String(enc);
                // CurrentUser scope means only the same Windows user account can decrypt this
                // value.
                byte[] raw = ProtectedData.Unprotect(data, null, DataProtectionScope.CurrentUser);
                return Encoding.UTF8.GetString(raw);
            }
            catch { return ""; }
        }
        set
        {
            // A null password is stored as the protected form of an empty string.
            byte[] raw = Encoding.UTF8.GetBytes(value ?? "");
            byte[] data = ProtectedData.Protect(raw, null, DataProtectionScope.CurrentUser);
            SetSetting("DbPwdEnc", Convert.ToBase64String(data));
        }
    }

    public static string BuildConnString(string initialCatalog)
    {
        string opts = "TrustServerCertificate=False;";

        return "Data Source=" + Server +
               ";Initial Catalog=" + initialCatalog +
               ";User ID=" + User +
               ";Password=" + Password + ";" + opts +
               ";Connect Timeout=5;";
    }

    private static string GetSetting(string key, string def)
    {
        // A missing key and an empty value both fall back to def.
        string v = ConfigurationManager.AppSettings[key];
        return string.IsNullOrEmpty(v) ? def : v;
    }

    private static void SetSetting(string key, string value)
    {
    }
}
