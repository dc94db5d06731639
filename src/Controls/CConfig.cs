/*
 * Exposes two connection strings, read on every access from the application's appSettings section
 * under keys of the same name.
 */
using System.Configuration;

namespace Controls
{
    class CConfig
    {
        public static string ConnectionString
        {
            get { return ConfigurationSettings.AppSettings["ConnectionString"].ToString(); }
        }

        public static string ConnectionString2
        {
            get { return ConfigurationSettings.AppSettings["ConnectionString2"].ToString(); }
        }

    }
}
