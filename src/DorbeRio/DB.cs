/*
 * Gives the program static access to a SQL Server database, and to a second OLE DB connection to a
 * local Jet file. The server, database name, user and password for SQL Server come from the
 * application settings. All SQL Server work in DB goes through the single connection con, and most
 * statements also share the single command com, so calls must not overlap. Run checks the active
 * screen's permission column before an insert, update or delete, runs the statement and then logs
 * it through addAction. prmission and Check_Perm answer the same permission question without
 * running anything, and Do_DB_Changes sends schema statements through Run with the check turned
 * off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data.OleDb;

namespace DorbeRio
{
    class DB
    {
        /// <summary>
        /// Static initializers run once, when DB is first used, so settings saved later, as
        /// DbLoginForm does, do not reach connectionString or con during this run.
        /// </summary>
        public static string serverName = Properties.Settings.Default.ServerName;
        public static string DB_Name = Properties.Settings.Default.DB_Name;

        public static string server_User = Properties.Settings.Default.Server_User;
        public static string server_Pass = Properties.Settings.Default.Server_Pass;



        /// <summary>
        /// Built once from the four settings above. PersistSecurityInfo = true keeps the password
        /// readable in ConnectionString after the connection has opened.
        /// </summary>
        public static string connectionString
               = new SqlConnectionStringBuilder { DataSource = serverName, InitialCatalog = DB_Name, PersistSecurityInfo = true, UserID = server_User, Password = server_Pass }.ConnectionString;

        /// <summary>
        /// Shared by every SQL Server method of DB. None of them opens a connection of its own, so
        /// one call must finish before the next one starts.
        /// </summary>
        public static SqlConnection con = new SqlConnection(connectionString);
       
        /// <summary>
        /// Each user sets CommandText before executing. Only addAction adds parameters to it, and
        /// addAction clears them before and after, so none are left for the next statement.
        /// </summary>
        public static SqlCommand com = new SqlCommand("", con);
        
        /// <summary>
        /// Builds, on each read, a SQL expression that casts the current local time text (HH:mm:ss)
        /// to datetime and converts it back with style 108. It is an instance member, so it needs a
        /// DB object, unlike the rest of the class.
        /// </summary>
        public string timeNow => "CONVERT(VARCHAR(8), CAST(Replace(Replace(" + '\'' + System.DateTime.Now.ToString("HH:mm:ss") + '\'' + ",'ص','AM'),'م','PM') AS datetime),108)";
        


        /// <summary>
        /// Opens con only when it is closed, so repeated calls are harmless. If opening throws, it
        /// shows a message and then the DbLoginForm dialog, where new settings can be saved, and
        /// calls Application.Exit. Because connectionString is fixed for the run, the saved
        /// settings only apply after a restart.
        /// </summary>
        public static void open()
        {
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
            }
            catch (Exception ex)
            {
                MessageBox.Show("لايمكن الاتصال بقاعدة البيانات", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                new DbLoginForm().ShowDialog();
                Application.Exit();
            }
        }
        /// <summary>
        /// Closes only an Open connection, so calling it on a closed or broken one does nothing.
        /// </summary>
        public static void close()
        {
            if (con.State == ConnectionState.Open)
                con.Close();
        }

        /// <summary>
        /// Closes and reopens con so every load starts from a freshly opened connection. It sets
        /// the shared com's text but leaves com.Parameters as they are. DataTable.Load reads the
        /// result to its end and closes the reader, leaving con open.
        /// </summary>
        public static DataTable GetData(string select)
        {
            close();
            open();
          
            DataTable dt = new DataTable();
            com.CommandText = select;
            dt.Load(com.ExecuteReader());
            return dt;
        }

        /// <summary>
        /// Runs on a command of its own, so parameters that a caller has set on the shared command
        /// for its next statement (as Run's permission check comes between) still reach it.
        /// </summary>
        public static DataTable GetData(string select, params SqlParameter[] parameters)
        {
            close();
            open();

            DataTable dt = new DataTable();
            SqlCommand cmd = new SqlCommand(select, con);
            // A SqlParameter can belong to only one command at a time, so the parameter objects
            // passed here must not also be added to another command.
            cmd.Parameters.AddRange(parameters);
            dt.Load(cmd.ExecuteReader());
            return dt;
        }


        /// <summary>
        /// Returns kz_name from the first row whose kz_cod equals id. A null id is sent as an empty
        /// string. When no row matches, Rows[0] throws IndexOutOfRangeException.
        /// </summary>
        public static string GetKznaName(string id)
        {
            return GetData("select kz_name from kzna where kz_cod = @kz_cod", new SqlParameter("@kz_cod", id ?? "")).Rows[0][0].ToString();
        }

        /// <summary>
        /// Run sets this to true when it starts checking a statement and to false only when a check
        /// refuses. It keeps its last value across calls, so a statement of six characters or
        /// fewer, or one run with check_Perm false, leaves whatever an earlier Run set.
        /// </summary>
        public static bool prm = false;
        /// <summary>
        /// Runs a statement and, when check_Perm is true, first checks the ad, up or del permission
        /// column for the user on the active MDI child of Form1. It returns silently without running
        /// when that flag is "False" or empty; prm tells the caller whether it was refused.
        /// </summary>
        public static void Run(string SQl, bool check_Perm = true)
        {

          // The user name comes from Form1's static field. It is sent as an empty string when
          // null.
          string a =Form1.username;
            // The screen is the MDI child the user is working on, the one addAction logs; its
            // caption is the screen name matched in the screen table.
            Form activeForm = Application.OpenForms["Form1"]?.ActiveMdiChild;

            if (check_Perm)
            {
                string c = "";
                // Any exception while reading the caption leaves c empty, and an empty c skips all
                // three checks below.
                try
                {
                    if (activeForm != null)
                        c = activeForm.Text;
                }
                catch
                {
                }

                // The first six characters after trimming choose the check, compared
                // case-insensitively. So "INSERT into t ..." is checked as an insert, while a
                // statement that starts with WITH, IF or a comment gets no check.
                if (SQl.Length > 6 & check_Perm)
                {
                    prm = true;
                    if (SQl.Trim().Substring(0,6).ToLower() == "insert")
                    {
                        if (c != string.Empty)
                        {

                            DataTable dt2 = GetData("select p.ad from screen s left join prmissions p on p.screen_cod = s.screen_cod and p.user_cod =(select employee_cod from login_program where username= @username) where s.screen_name= @screen_name ", new SqlParameter("@screen_name", c), new SqlParameter("@username", a ?? ""));
                            // A screen listed in the screen table gives a row, empty when the
                            // user has no permission row on it, which refuses as Check_Perm does;
                            // a screen that is not listed gives none and is not checked.
                            if (dt2.Rows.Count > 0)
                            {
                                string x = dt2.Rows[0][0].ToString();
                                // A bit column reads back through ToString as "True" or "False",
                                // and a NULL reads as an empty string. So only a stored true lets
                                // the insert through.
                                if (x == "False" || x == string.Empty)
                                {
                                    // A refusal shows a message, sets prm to false and returns
                                    // before the statement runs or is logged.
                                    MessageBox.Show("لا تملك الصلاحية للاضافة على هذه الشاشة");
                                    prm = false;
                                    return;
                                }
                            }
                        }
                    }

                    // Update follows the insert pattern, but reads the up column and shows its own
                    // message.
                    if (SQl.Trim().Substring(0, 6).ToLower() == "update")
                    {
                        if (c != string.Empty)
                        {

                            DataTable dt2 = GetData("select p.up from screen s left join prmissions p on p.screen_cod = s.screen_cod and p.user_cod =(select employee_cod from login_program where username= @username) where s.screen_name= @screen_name ", new SqlParameter("@screen_name", c), new SqlParameter("@username", a ?? ""));
                            if (dt2.Rows.Count > 0)
                            {


                                string x = dt2.Rows[0][0].ToString();
                                if (x == "False" || x == string.Empty)
                                {
                                    MessageBox.Show("لا تملك الصلاحية للتعديل على هذه الشاشة");
                                    prm = false;
                                    return;
                                }
                            }
                        }
                    }
                    // Delete follows the same pattern with the del column.
                    if (SQl.Trim().Substring(0, 6).ToLower() == "delete")
                    {
                        if (c != string.Empty)
                        {

                            DataTable dt2 = GetData("select p.del from screen s left join prmissions p on p.screen_cod = s.screen_cod and p.user_cod =(select employee_cod from login_program where username= @username) where s.screen_name= @screen_name ", new SqlParameter("@screen_name", c), new SqlParameter("@username", a ?? ""));
                            if (dt2.Rows.Count > 0)
                            {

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
                }
            }


            // Reached when checks are off, pass or do not apply. The statement runs on the shared
            // com, and con is closed before addAction reopens it to write the log row. An
            // exception from the statement propagates to the caller and skips the log.
            open();
            com.CommandText = SQl;
            com.ExecuteReader();
            close();
            addAction(SQl);
        }

        /// <summary>
        /// Each result set of s becomes one table in the DataSet. Fill opens con if it is closed
        /// and returns it to that state, so open() is not needed first.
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
        /// Binds comp to the first table of q's result: column x is shown and column 0 is the
        /// value, so q must return the key first. For example, q selecting cod, name with x = 1
        /// shows the names and gives cod as SelectedValue. TrimEnd drops trailing spaces from the
        /// column name.
        /// </summary>
        public static void fillcomp(string q, ComboBox comp, int x)
        {
            DataSet myDS = new DataSet();
            myDS.Tables.Clear();
            SqlDataAdapter sD = new SqlDataAdapter(q, con);
            sD.Fill(myDS);
            comp.DataSource = myDS.Tables[0];

            comp.DisplayMember = (myDS.Tables[0].Columns[x].ToString().TrimEnd());
            comp.ValueMember = (myDS.Tables[0].Columns[0].ToString());

        }

        /// <summary>
        /// Sets no ValueMember, so SelectedValue is the whole row (a DataRowView) rather than a
        /// single column.
        /// </summary>
        public static void fillcomp4(string q, ComboBox comp, int x)
        {
            DataSet myDS = new DataSet();
            myDS.Tables.Clear();
            SqlDataAdapter sD = new SqlDataAdapter(q, con);
            sD.Fill(myDS);

            comp.DataSource = myDS.Tables[0];
            comp.DisplayMember = (myDS.Tables[0].Columns[x].ToString().TrimEnd());
        }
        /// <summary>
        /// The ListBox counterpart of fillcomp4: column x is shown and no value column is set.
        /// </summary>
        public static void fillcomp3(string q, ListBox lis, int x)
        {
            DataSet myDS = new DataSet();
            myDS.Tables.Clear();
            SqlDataAdapter sD = new SqlDataAdapter(q, con);
            sD.Fill(myDS);

            lis.DataSource = myDS.Tables[0];
            lis.DisplayMember = (myDS.Tables[0].Columns[x].ToString().TrimEnd());
        }

        /// <summary>
        /// Writes one program_actions row for a statement that has run. The row holds the user, the
        /// date, the 24-hour time, the active screen's caption, and a word naming insert, update or
        /// delete taken from the statement's first six letters (empty for anything else). It also
        /// holds the machine and Windows user, and the branch from frmlogin. Parameters go on the
        /// shared com and are cleared before and after, so the next user of com starts with none.
        /// </summary>
        public static void addAction(string sql)
        {
           string a =Form1.username;
            // In a .NET date format, '/' stands for the culture's date separator. The Replace
            // turns a dash separator back into '/', so the stored date always looks like
            // yyyy/MM/dd.
            string dd = DateTime.Now.ToString("yyyy/MM/dd").Replace('-', '/');
            // The 24-hour clock, so 14:05:09 is stored as 14:05:09.
            string dt = DateTime.Now.ToString("HH:mm:ss");
            // OpenForms is indexed without ?. here, so Form1 must be open. Without it the indexer
            // returns null and reading ActiveMdiChild throws.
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
            // Joins the machine name and the Windows account with " , ", for example PC1 , clerk.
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
        /// Only insert statements are checked, by Run's rule for the screen; when refused, the
        /// caller's SQl is emptied.
        /// </summary>
        public static void prmission(ref string SQl)//الصلاحيات
        {
           string a =Form1.username;
            Form activeForm = Application.OpenForms["Form1"].ActiveMdiChild;
            string c = "";
            if (activeForm != null)
                c = activeForm.Text;

            if (SQl.Length > 6)//check prmissions
            {
                if (SQl.Trim().Substring(0, 6).ToLower() == "insert")
                {
                    DataTable dt3 = GetData("select p.ad from screen s left join prmissions p on p.screen_cod = s.screen_cod and p.user_cod =(select employee_cod from login_program where username= @username) where s.screen_name= @screen_name ", new SqlParameter("@screen_name", c ?? ""), new SqlParameter("@username", a ?? ""));
                    // A screen that is missing from the screen table gives no row and counts as
                    // allowed ("True"). A listed screen with no permission row for the user gives
                    // NULL, which reads as empty and is refused.
                    string x2 = dt3.Rows.Count > 0 ? dt3.Rows[0][0].ToString() : "True";
                    if (x2 == "False" || x2 == string.Empty)
                    {
                        MessageBox.Show("لا تملك الصلاحية لفتح هذه الشاشة");
                        // The caller learns of a refusal only from the emptied string.
                        SQl = "";
                    }
                }
            }
        }
        /// <summary>
        /// Holds the sum from the last select call. select resets it to 0 before reading.
        /// </summary>
        public static float id;
        /// <summary>
        /// Runs w on the shared command and sums the first column of every row into id. A read or
        /// parse error reaches the caller.
        /// </summary>
        public static void select(string w)
        {
           
               // Closes and reopens con unconditionally, so the reader starts on a fresh
               // connection.
               con.Close();con.Open();
               id = 0;
               com.CommandText = w;
            try
            {
                SqlDataReader dr = com.ExecuteReader();

                while (dr.Read())
                {
                    // Each first-column value goes through its text and float.Parse with the
                    // current culture. A NULL gives an empty string, which makes Parse throw, and
                    // the catch below closes con before rethrowing. For example, rows 2, 3.5 and 4
                    // leave id at 9.5.
                    id += float.Parse( dr[0].ToString());
                }

            }
            catch { con.Close(); throw; }
            con.Close();
            
        }
        
        private static void txtsplite(string itemname,int v)
        {
            int i=0;
            string v1="";string  v2="";

            if (itemname.Length>35) {
                string[] arr = itemname.Split(new Char[] { ' ' });
                foreach (string s in arr)
                {
                    if (i < v)
                    {
                        v1 += s; v1 += " ";
                    }
                    else
                    {
                        v2 += s; v2 += " ";
                    }
                    i++;

                }


            }
            else
                v1 = itemname;
        }

        /// <summary>
        /// A separate OLE DB connection to a local Jet database file under the application's data
        /// directory, with its own command object. Both are made when first used, so DB itself
        /// works where OLE DB is not available.
        /// </summary>
        private static OleDbConnection jet;
        private static OleDbCommand jetCommand;
        public static OleDbConnection con2 => jet ?? (jet = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=|DataDirectory|\\hasabati.mm ;jet oledb:database password=YOUR_DB_PASSWORD"));
        public static OleDbCommand com2 => jetCommand ?? (jetCommand = new OleDbCommand("", con2));
        /// <summary>
        /// Opens con2 only when it is closed. Unlike open(), a failure here is not caught and
        /// reaches the caller.
        /// </summary>
        public static void open2()
        {

            if (con2.State == ConnectionState.Closed)
                con2.Open();



        }
        public static void close2()
        {
            if (con2.State == ConnectionState.Open)
                con2.Close();
        }

        /// <summary>
        /// Opens con2 and leaves it open. DataTable.Load closes the reader, so the next call can
        /// reuse com2.
        /// </summary>
        public static DataTable GetData2(string select)
        {
            open2();
            DataTable dt = new DataTable();
            com2.CommandText = select;
            dt.Load(com2.ExecuteReader());
            return dt;
        }
        /// <summary>
        /// Uses the SQL Server command, not com2: it opens the connection when closed and closes
        /// its reader, and applies no permission checks or logging.
        /// </summary>
        public static void Run2(string SQl)
        {

            open();
            com.CommandText = SQl;
            // Closing the reader at once leaves con open but free for the next command.
            com.ExecuteReader().Close();
            



        }

        /// <summary>
        /// The OLE DB counterpart of LoadData. Fill opens con2 if it is closed and restores its
        /// state afterwards.
        /// </summary>
        public static DataSet LoadData2(string s)
        {
            DataSet x = new DataSet();
            x.Clear();
            OleDbDataAdapter r = new OleDbDataAdapter(s, con2);
            r.Fill(x);
            return x;
        }

        /// <summary>
        /// Unlike fillcomp, the value column is column 1, not column 0, so q must return the key
        /// second.
        /// </summary>
        public static void fillcomp2(string q, ComboBox comp, int x)
        {
            DataSet myDS = new DataSet();
            myDS.Tables.Clear();
            OleDbDataAdapter sD = new OleDbDataAdapter(q, con2);
            sD.Fill(myDS);
            comp.DataSource = myDS.Tables[0];

            comp.DisplayMember =
                (myDS.Tables[0].Columns[x].ToString().TrimEnd());
            comp.ValueMember = (myDS.Tables[0].Columns[1].ToString());

        }


        /// <summary>
        /// Returns true only when Form1's active MDI child has a caption, a permission row exists,
        /// and its permType column is neither "False" nor empty.
        /// </summary>
        public static bool Check_Perm(string permType)
        {
            string a = Form1.username;

            Form currentFrm = Application.OpenForms["Form1"]?.ActiveMdiChild;
            string formName = "";
            if (currentFrm != null)
                formName = currentFrm.Text;

            if (formName == string.Empty)
            {
                return false;
            }
            else
            {
                string permColumn;
                // QuoteIdentifier wraps permType in square brackets and doubles any ']' inside, so
                // the text is sent as one column name. For example, ad becomes [ad] and a]b
                // becomes [a]]b].
                using (var builder = new SqlCommandBuilder())
                {
                    permColumn = builder.QuoteIdentifier(permType ?? "");
                }
                // Unlike Run's left join, this query selects from prmissions directly. So a screen
                // or user without a permission row gives no row and returns false.
                DataTable dtPerm = GetData("select " + permColumn + " from prmissions where screen_cod=(select screen_cod from screen where screen_name= @screen_name ) and user_cod =(select employee_cod from login_program where username= @username) ", new SqlParameter("@screen_name", formName), new SqlParameter("@username", a ?? ""));
                if (dtPerm == null || dtPerm.Rows.Count < 1)
                {
                    return false;
                }
                else
                {
                    string res = dtPerm.Rows[0][0].ToString();
                    return (res == "False" || res == string.Empty) ? false : true;
                }
            }
        }

        /// <summary>
        /// Applies the changes for "v2.3" and does nothing for any other value. Each statement is
        /// guarded by IF NOT EXISTS on sys.tables, so running it again changes nothing. With
        /// check_Perm false, Run skips the permission lookup but still logs each statement through
        /// addAction, so Form1 must be open.
        /// </summary>
        public static void Do_DB_Changes(string ver)
        {
            if (ver == "v2.3")
            {
                Run(@"IF NOT EXISTS (
    SELECT *
    FROM sys.tables
    WHERE name = 'Printer'
)
BEGIN
    CREATE TABLE [dbo].[Printer](
	[ID] [int] IDENTITY(1,1) NOT NULL,
	[PrintJob] [varbinary](max) NOT NULL,
	[FileName] [nvarchar](50) NULL,
	[PrinterName] [nvarchar](50) NULL,
	[Status] [bit] NOT NULL,
	[DateAdd] [datetime] NOT NULL,
 CONSTRAINT [PK_Printer] PRIMARY KEY CLUSTERED 
(
	[ID] ASC
)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]

ALTER TABLE [dbo].[Printer] ADD  CONSTRAINT [DF_Printer_Status]  DEFAULT ((0)) FOR [Status]

ALTER TABLE [dbo].[Printer] ADD  CONSTRAINT [DF_Printer_DateAdd]  DEFAULT (getdate()) FOR [DateAdd]

END;
",false);
                // Runs after the Printer statement. If the first Run throws, the exception leaves
                // before this table is attempted.
                Run(@"IF NOT EXISTS (
    SELECT *
    FROM sys.tables
    WHERE name = 'Invoice_Address'
)
BEGIN
    CREATE TABLE [dbo].[Invoice_Address](
	[ID] [int] IDENTITY(1,1) NOT NULL,
	[Invoice_number] [int] NOT NULL,
	[Address] [nvarchar](max) NOT NULL,
 CONSTRAINT [PK_Invoice_Address] PRIMARY KEY CLUSTERED 
(
	[ID] ASC
)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]
END;",false);
            }
        }
    }
}
