using System.Data;

namespace DorbeRio.Database
{
    /// <summary>
    /// The query helper frmFromScissors was written against; DB does that work.
    /// </summary>
    static class db
    {
        public static DataTable select(string sql)
        {
            return DB.GetData(sql);
        }

        /// <summary>The first cell of the result as text, empty when there is none.</summary>
        public static string tabel(string sql)
        {
            DataTable dt = DB.GetData(sql);
            return dt.Rows.Count > 0 ? dt.Rows[0][0].ToString() : "";
        }
    }
}
