/*
 * A second static data-access layer with the same shape as DB, bound to a fixed local SQL Express
 * database through Windows authentication. It has one shared connection and command, a
 * permission-checked Run that logs through its own addAction, combo and list fillers, and a
 * summing select. Its permission lookups and prmission go through DB.GetData, so they read the
 * screen and prmissions tables of DB's configured database. The statement itself and its log row
 * go to this class's database.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace DorbeRio
{
    class DB2
    {
        /// <summary>
        /// The connection string is fixed here, not read from the settings: the local SQLEXPRESS
        /// instance with Windows authentication.
        /// </summary>
        public static SqlConnection con = new SqlConnection(@"Data Source=.\SQLEXPRESS;Initial Catalog=DBOpenMiracle;Integrated Security=True;");
        public static SqlCommand com = new SqlCommand("", con);
        /// <summary>
        /// Set to true when Run starts checking a statement longer than six characters, and to
        /// false when a check refuses. It otherwise keeps its last value.
        /// </summary>
        public static bool prm = false;
        /// <summary>
        /// The sum from the last select call.
        /// </summary>
        public static float id;

        /// <summary>
        /// Opens only when closed. Unlike DB.open, a failure is not caught.
        /// </summary>
        public static void open()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
        }
        public static void close()
        {
            if (con.State == ConnectionState.Open)
                con.Close();
        }

        /// <summary>
        /// Unlike DB.GetData, it does not close con first. DataTable.Load closes the reader and
        /// leaves con open.
        /// </summary>
        public static DataTable GetData(string select)
        {
            open();
            DataTable dt = new DataTable();
            com.CommandText = select;
            dt.Load(com.ExecuteReader());
            return dt;
        }

        /// <summary>
        /// There is no flag to skip the check, so every statement longer than six characters is
        /// checked. The permission queries select from prmissions directly. So when the user has no
        /// row for a captioned screen, the table is empty and Rows[0] throws
        /// IndexOutOfRangeException before anything runs.
        /// </summary>
        public static void Run(string SQl)
        {
           string a = Form1.username;
            // The screen name comes from the active MDI child of Form1, as in DB.Run.
            Form activeForm = Application.OpenForms["Form1"].ActiveMdiChild;
            string c = "";
            if (activeForm != null)
                c = activeForm.Text;

            // Statements of six characters or fewer skip the checks and leave prm unchanged. An
            // active screen with no caption skips them too.
            if (SQl.Length > 6)//check prmissions
            {
                prm = true;

                if (SQl.Trim().Substring(0,6).ToLower() == "insert")
                {
                    if (c != string.Empty)
                    {

                        DataTable dt2 = DB.GetData("select ad from prmissions where screen_cod=(select screen_cod from screen where screen_name= @screen_name ) and user_cod =(select employee_cod from login_program where username= @username) ", new SqlParameter("@screen_name", c), new SqlParameter("@username", a ?? ""));
                        // A bit reads back as "True" or "False", and a NULL reads as empty, which
                        // is also refused.
                        string x = dt2.Rows[0][0].ToString();
                        if (x == "False" || x == string.Empty)
                        {
                            MessageBox.Show("لا تملك الصلاحية للاضافة على هذه الشاشة");
                            prm = false;
                            return;
                        }
                    }
                }

                // Same as the insert check, using the up column.
                if (SQl.Trim().Substring(0, 6).ToLower() == "update")
                {
                    if (c != string.Empty)
                    {

                        DataTable dt2 = DB.GetData("select up from prmissions where screen_cod=(select screen_cod from screen where screen_name= @screen_name ) and user_cod =(select employee_cod  from login_program where username= @username) ", new SqlParameter("@screen_name", c), new SqlParameter("@username", a ?? ""));
                        string x = dt2.Rows[0][0].ToString();
                        if (x == "False" || x == string.Empty)
                        {
                            MessageBox.Show("لا تملك الصلاحية للتعديل على هذه الشاشة");
                            prm = false;
                            return;
                        }
                    }
                }
                // Same as the insert check, using the del column.
                if (SQl.Trim().Substring(0, 6).ToLower() == "delete")
                {
                    if (c != string.Empty)
                    {

                        DataTable dt2 = DB.GetData("select del from prmissions where screen_cod=(select screen_cod from screen where screen_name= @screen_name ) and user_cod =(select employee_cod  from login_program where username= @username) ", new SqlParameter("@screen_name", c), new SqlParameter("@username", a ?? ""));
                        string x = dt2.Rows[0][0].ToString();
                        if (x == "False" || x == string.Empty)
                        {
                            MessageBox.Show("لا تملك الصلاحية الحذف من هذه الشاشة");
                            prm = false;
                            return;
                        }
                    }
                }
            }
            // Runs on this class's com and closes the reader at once. Then it closes con before
            // logging, so only statements that ran are logged.
            open();
            com.CommandText = SQl;
            com.ExecuteReader().Close();
            close();
            addAction(SQl);
        }

        /// <summary>
        /// Fill opens con if it is closed and restores its state, so open() is not needed first.
        /// </summary>
        public static DataSet LoadData(string s)
        {
            DataSet x = new DataSet();
            x.Clear();
            SqlDataAdapter r = new SqlDataAdapter(s, con);
            r.Fill(x);
            return x;
        }

        /// <summary>
        /// Column x is shown and column 0 is the value, so q must return the key first.
        /// </summary>
        public static void fillcomp(string q, ComboBox comp, int x)
        {
            DataSet myDS = new DataSet();
            myDS.Tables.Clear();
            SqlDataAdapter sD = new SqlDataAdapter(q, con);
            sD.Fill(myDS);
            comp.DataSource = myDS.Tables[0];

            comp.DisplayMember =
                (myDS.Tables[0].Columns[x].ToString().TrimEnd());
            comp.ValueMember = (myDS.Tables[0].Columns[0].ToString());

        }
        /// <summary>
        /// The ListBox version: column x is shown and no value column is set.
        /// </summary>
        public static void fillcomp3(string q, ListBox lis, int x)
        {
            DataSet myDS = new DataSet();
            myDS.Tables.Clear();
            SqlDataAdapter sD = new SqlDataAdapter(q, con);
            sD.Fill(myDS);

            lis.DataSource = myDS.Tables[0];
            lis.DisplayMember =
                (myDS.Tables[0].Columns[x].ToString().TrimEnd());
        }

        /// <summary>
        /// Writes the same log row as DB.addAction, but to this class's database through its own
        /// com. Parameters are cleared before and after, so com carries none into the next
        /// statement. Form1 must be open, because OpenForms is indexed without ?..
        /// </summary>
        public static void addAction(string sql)
        {
           string a = Form1.username;
            string dd = DateTime.Now.ToString("yyyy/MM/dd").Replace('-', '/');
            string dt = DateTime.Now.ToString("HH:mm:ss");
            Form activeForm = Application.OpenForms["Form1"].ActiveMdiChild;

            string formt = "";
            string saveT = "";
            if (activeForm != null)
                formt = activeForm.Text;

            if (sql.Length > 6)
            {
                if (sql.Trim().Substring(0, 6).ToLower() == "insert") saveT = "اضافة";
                if (sql.Trim().Substring(0, 6).ToLower() == "update") saveT = "تعديل";
                if (sql.Trim().Substring(0, 6).ToLower() == "delete") saveT = "حذف";
            }
            string pc = Environment.MachineName + " , " + Environment.UserName;

            open();
            com.CommandText = "insert into program_actions (username,action_date,action_time,form_name,action_data,computer_name,branch_cod) values ( @username, @action_date, @action_time, @form_name, @action_data, @computer_name, @branch_cod) ";
            com.Parameters.Clear();
            com.Parameters.AddWithValue("@username", a ?? "");
            com.Parameters.AddWithValue("@action_date", dd);
            com.Parameters.AddWithValue("@action_time", dt);
            com.Parameters.AddWithValue("@form_name", formt ?? "");
            com.Parameters.AddWithValue("@action_data", saveT);
            com.Parameters.AddWithValue("@computer_name", pc);
            com.Parameters.AddWithValue("@branch_cod", frmlogin.branch);
            com.ExecuteReader();
            com.Parameters.Clear();
            close();
        }

        /// <summary>
        /// Only insert statements are checked, as DB.prmission does; when refused, the caller's
        /// SQl is emptied.
        /// </summary>
        public static void prmission(ref string SQl)//الصلاحيات
        {
           string a = Form1.username;
            Form activeForm = Application.OpenForms["Form1"].ActiveMdiChild;
            string c = "";
            if (activeForm != null)
                c = activeForm.Text;

            if (SQl.Length > 6)//check prmissions
            {
                if (SQl.Trim().Substring(0, 6).ToLower() == "insert")
                {
                    DataTable dt3 = DB.GetData("select p.ad from screen s left join prmissions p on p.screen_cod = s.screen_cod and p.user_cod =(select employee_cod from login_program where username= @username) where s.screen_name= @screen_name ", new SqlParameter("@screen_name", c ?? ""), new SqlParameter("@username", a ?? ""));
                    // No row, meaning the screen is not listed, counts as allowed. A NULL column
                    // is refused.
                    string x2 = dt3.Rows.Count > 0 ? dt3.Rows[0][0].ToString() : "True";
                    if (x2 == "False" || x2 == string.Empty)
                    {
                        MessageBox.Show("لا تملك الصلاحية لفتح هذه الشاشة");
                        SQl = "";
                    }
                }
            }
        }
        /// <summary>
        /// Sums the first column the same way DB.select does, but on this class's connection. For
        /// example, values 1, 2.25 and 3 give id = 6.25.
        /// </summary>
        public static void select(string w)
        {
            con.Close();
            con.Open();
            id = 0;
            com.CommandText = w;
            try
            {
                SqlDataReader dr = com.ExecuteReader();

                while (dr.Read())
                {
                    id += float.Parse(dr[0].ToString());
                }

            }
            catch { con.Close(); throw; }
            con.Close();
        }
    }
}
