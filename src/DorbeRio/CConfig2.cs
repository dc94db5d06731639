/*
 * Nested helper reading the ConnectionString and ConnectionString2 app settings; a missing key
 * throws when ToString runs on null.
 */
using System.Configuration;

namespace DorbeRio
{
    class CConfig2
    {
        class CConfig
        {
            public static string ConnectionString => System.Configuration.ConfigurationSettings.AppSettings["ConnectionString"].ToString();
           public static string ConnectionString2 => ConfigurationSettings.AppSettings["ConnectionString2"].ToString();
        }
    }
}
