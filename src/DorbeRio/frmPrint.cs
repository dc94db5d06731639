using System.Data.SqlClient;

namespace DorbeRio
{
    static class frmPrint
    {
        /// <summary>Adds the setting row with this value when there is none of that name.</summary>
        public static void check_Setting_exist(string name, string value)
        {
            if (DB.GetData("select value from setting where name = @name", new SqlParameter("@name", name)).Rows.Count == 0)
            {
                DB.com.Parameters.Clear();
                DB.com.Parameters.AddWithValue("@name", name);
                DB.com.Parameters.AddWithValue("@value", value);
                DB.Run("insert into setting (name, value) values (@name, @value)", false);
            }
        }
    }
}
