/*
 * Static helpers that run caller-built SQL text over OleDb with the connection strings from
 * Controls.CConfig, bind query results to combo boxes, list boxes and DataSets, total, search and
 * recolor DataGridView columns, read machine identifiers through WMI, spell numbers as Arabic
 * words and hash text with SHA-1. Many methods return nothing and write their result into a public
 * static field instead, so a caller reads that field right after the call. The fields are shared
 * by all callers, and each call overwrites the previous value. Database errors are handled
 * differently per method: some show a message, some are swallowed and some reach the caller.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.OleDb;
using System.Data;
using System.Windows.Forms;
using System.Management;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Drawing;
using Controls;

namespace DorbeRio
{
    class Class1
    {
        /// <summary>
        /// id takes the first column of the last row read by select, as a decimal; select resets it
        /// to 0 first, so 0 also means no row was read or the failure came before the first row.
        /// </summary>
        public static decimal id;
        /// <summary>
        /// id2 holds the text read by select2, and sersh also stores here the 1-based position of
        /// the row it matched.
        /// </summary>
        public static string id2;
        /// <summary>
        /// id2_2 holds the text read by select2_2 through the second connection string.
        /// </summary>
        public static string id2_2;
        /// <summary>
        /// x holds the total from sumDGV.
        /// </summary>
        public static double x;
        /// <summary>
        /// m holds the total from sumDGVm; color declares a local m, so it never touches this
        /// field.
        /// </summary>
        public static double m;
        /// <summary>
        /// xk holds the total from sumDGVk.
        /// </summary>
        public static double xk;
        /// <summary>
        /// xkd holds the total from sumDGVd.
        /// </summary>
        public static double xkd;
        /// <summary>
        /// ddv is set to 1 by NumberToArWord whenever the number it converts has digits after the
        /// point.
        /// </summary>
        internal static int ddv;
        /// <summary>
        /// id3 holds the text read by select3.
        /// </summary>
        public static string id3;
        /// <summary>
        /// xv holds the total from sumDGV2.
        /// </summary>
        public static double xv;
        /// <summary>
        /// nn holds the total from sumnn.
        /// </summary>
        public static double nn;

        
      
        /// <summary>
        /// Runs the statement u through ExecuteReader on a new connection. With x equal to 1 a
        /// success message follows; any other x (ser passes 2) stays silent on success. On any
        /// exception the error text is shown with m on the next line, so m names the operation that
        /// failed, and the exception does not reach the caller.
        /// </summary>
        public static void update(String u, int x, String m)
        {

           
            try
            {
               
               OleDbConnection Connect = new OleDbConnection(Controls.CConfig.ConnectionString);
                
                Connect.Close();
                Connect.Open();
                OleDbCommand Command;
                Command = new OleDbCommand(u, Connect);
                Command.ExecuteReader();
                Connect.Close();
                if (x == 1)
                    System.Windows.Forms.MessageBox.Show("تمت العملية بنجاح");

                Connect.Close();
            }
            catch (Exception error)
            {

                System.Windows.Forms.MessageBox.Show(error.Message + "\r\n" + m);
            }
        }

        /// <summary>
        /// Fills a new DataSet with the result sets of s and returns it; nothing is caught, so
        /// connection or query errors propagate to the caller.
        /// </summary>
        public static DataSet LoadData(string s)
        {
            
            OleDbConnection connection = new OleDbConnection(Controls.CConfig.ConnectionString);
            
            connection.Open();
            DataSet loaddata = new DataSet();
            loaddata.Clear();
            OleDbDataAdapter load = new OleDbDataAdapter(s, connection);
            load.Fill(loaddata);
            connection.Close();
            return loaddata;
        }

        /// <summary>
        /// Binds the first result table of q to comp. DataAdapter.Fill opens a closed connection
        /// itself and closes it again, so no Open call is needed here. It throws if q yields no
        /// table or fewer than x+1 columns.
        /// </summary>
        public static void fillcomp(string q, ComboBox comp, int x)
        {

            OleDbConnection connection = new OleDbConnection(Controls.CConfig.ConnectionString);
            DataSet load = new DataSet();
            load.Tables.Clear();
            OleDbDataAdapter load2 = new OleDbDataAdapter(q, connection);
            load2.Fill(load);
            comp.DataSource = load.Tables[0];
            // DisplayMember takes the name of column x, trimmed at the end; with q selecting a
            // name and then a code and x = 0, the combo shows names.
            comp.DisplayMember = load.Tables[0].Columns[x].ToString().TrimEnd();

        }

        /// <summary>
        /// Same binding as fillcomp, plus ValueMember fixed to the second column whatever x is, so
        /// q needs at least two columns; with q selecting name, code and x = 0, the list shows
        /// names and SelectedValue gives codes.
        /// </summary>
        public static void fillcomp3(string q, ComboBox comp, int x)
        {

            OleDbConnection connection = new OleDbConnection(Controls.CConfig.ConnectionString);
            DataSet load = new DataSet();
            load.Tables.Clear();
            OleDbDataAdapter load2 = new OleDbDataAdapter(q, connection);
            load2.Fill(load);
            comp.DataSource = load.Tables[0];
            comp.DisplayMember = load.Tables[0].Columns[x].ToString().TrimEnd();
            comp.ValueMember = load.Tables[0].Columns[1].ToString();

        }


        /// <summary>
        /// Binds the first result table of q without setting DisplayMember, so whatever
        /// DisplayMember comp already has decides the shown column.
        /// </summary>
        public static void fillcomp2(string q, ComboBox comp, int x)
        {

            OleDbConnection connection = new OleDbConnection(Controls.CConfig.ConnectionString);
            DataSet load = new DataSet();
            load.Tables.Clear();
            OleDbDataAdapter load2 = new OleDbDataAdapter(q, connection);
            load2.Fill(load);
            comp.DataSource = load.Tables[0];

        }

        /// <summary>
        /// Binds the first result table of q to lis and displays its first column.
        /// </summary>
        public static void listbox(string q, ListBox lis)
        {

            OleDbConnection connection = new OleDbConnection(Controls.CConfig.ConnectionString);
            DataSet load = new DataSet();
            load.Tables.Clear();
            OleDbDataAdapter load2 = new OleDbDataAdapter(q, connection);
            load2.Fill(load);
            lis.DataSource = load.Tables[0];
            lis.DisplayMember = load.Tables[0].Columns[0].ToString().TrimEnd();

        }

        /// <summary>
        /// Runs w and keeps the first column of the last row, parsed as decimal, in id; for rows 5
        /// then 7, id ends as 7. Any failure, including a database null (its text is empty and
        /// decimal.Parse rejects it), is swallowed and leaves id at 0 or at the last value parsed
        /// before the failure.
        /// </summary>
        public static void select(string w)
        {
            id = 0;
            using (OleDbConnection connection = new OleDbConnection(Controls.CConfig.ConnectionString))
            using (OleDbCommand com = new OleDbCommand(w, connection))
            {
                try
                {
                    connection.Open();
                    using (OleDbDataReader reader = com.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            id = decimal.Parse(reader[0].ToString());
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Like select, but stores the last row's first column as text in id2, where a database
        /// null reads as an empty string. Open sits outside the try, so a connection failure
        /// reaches the caller with id2 already reset to empty, while failures during reading are
        /// swallowed.
        /// </summary>
        public static void select2(string w)
        {
            id2 = "";
            OleDbConnection connection = new OleDbConnection(Controls.CConfig.ConnectionString);
            OleDbCommand com = new OleDbCommand(w, connection);
            connection.Open();
            try
            {
                OleDbDataReader reader = com.ExecuteReader();
                while (reader.Read())
                {
                    id2 = reader[0].ToString();

                }
            }
            catch
            {

            }
            connection.Close();
        }
        /// <summary>
        /// Same as select2 but runs against ConnectionString2 and writes id2_2.
        /// </summary>
        public static void select2_2(string w)
        {
            id2_2 = "";
            OleDbConnection connection = new OleDbConnection(Controls.CConfig.ConnectionString2);
            OleDbCommand com = new OleDbCommand(w, connection);
            connection.Open();
            try
            {
                OleDbDataReader reader = com.ExecuteReader();
                while (reader.Read())
                {
                    id2_2 = reader[0].ToString();

                }
            }
            catch
            {

            }
            connection.Close();
        }
        /// <summary>
        /// Tries to parse tx.Text as decimal and discards the value. Empty text passes; text that
        /// fails to parse shows a warning and clears the box.
        /// </summary>
        private void t_num(TextBox tx)
        {
            try
            {
                if (tx.Text != "")
                {
                    decimal cd = decimal.Parse(tx.Text);
                }
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("يجب كتابة ارقام  فقط", "تنبيه");
                tx.Text = "";
            }
        }
        /// <summary>
        /// Writes d into column v of each row except the last; stopping at Count - 1 leaves out the
        /// new-row placeholder when the grid allows adding rows.
        /// </summary>
        public static void addDGV(DataGridView DGV, int v, string d)
        {
            for (int i = 0; i < DGV.Rows.Count - 1; i++)
            {

                DGV.Rows[i].Cells[v].Value = d;
            }
        }

        /// <summary>
        /// Adds column v over all rows but the last into x, skipping cells whose text is empty.
        /// Example: cells 2, empty and 3.5 above the placeholder row give x = 5.5. A null cell
        /// Value throws, as does text that double.Parse rejects under the current culture; in both
        /// cases x keeps the partial sum.
        /// </summary>
        public static void sumDGV(DataGridView DGV, int v)
        {
            x = 0;
            for (int i = 0; i < DGV.Rows.Count - 1; i++)
            {
                string c = DGV.Rows[i].Cells[v].Value.ToString();
                if (c != "")

                    x +=  double.Parse(c);
            }
        }
        /// <summary>
        /// Like sumDGV but counts the last row as well and writes m; empty text is still skipped.
        /// </summary>
        public static void sumDGVm(DataGridView DGV, int v)
        {
            m = 0;
            for (int i = 0; i < DGV.Rows.Count; i++)
            {
                string c = DGV.Rows[i].Cells[v].Value.ToString();
                if (c != "")

                    m += double.Parse(c);
            }
        }

        /// <summary>
        /// Sums column v over all rows but the last into xk with no empty check, so an empty cell
        /// throws a FormatException and xk keeps the partial sum.
        /// </summary>
        public static void sumDGVk(DataGridView DGV, int v)
        {
            xk = 0;
            for (int i = 0; i < DGV.Rows.Count-1; i++)
            {
                string c = DGV.Rows[i].Cells[v].Value.ToString();

                xk += double.Parse(c);
            }
        }
        /// <summary>
        /// Sums column v over every row, the last included, into xkd; empty or non-numeric text
        /// throws.
        /// </summary>
        public static void sumDGVd(DataGridView DGV, int v)
        {
            xkd = 0;
            for (int i = 0; i < DGV.Rows.Count; i++)
            {
                string c = DGV.Rows[i].Cells[v].Value.ToString();

                xkd += double.Parse(c);
            }
        }

        /// <summary>
        /// Clears the selection, then selects only the first row whose column v text equals c
        /// exactly (ordinal, case-sensitive) and stops. No match leaves nothing selected; a null
        /// Value in column v before the match throws.
        /// </summary>
        public static void selectdv(System.Windows.Forms.DataGridView DV, int v, string c)
        {


            foreach (System.Windows.Forms.DataGridViewRow dgr in DV.Rows)
            {

                dgr.Selected = false;

            }
            foreach (System.Windows.Forms.DataGridViewRow dgr in DV.Rows)
            {

                if (dgr.Cells[v].Value.ToString() == c)
                {
                    dgr.Selected = true;
                    return;
                }

            }

        }

        /// <summary>
        /// Makes column 0 of the second-to-last row current and selects that row; with a new-row
        /// placeholder at the end this is the last data row. With fewer than two rows the index is
        /// negative and the exception is swallowed.
        /// </summary>
        public static void selectrow(System.Windows.Forms.DataGridView DV)
        {
            try
            {
                DV.CurrentCell = DV.Rows[DV.RowCount - 2].Cells[0];
                DV.Rows[DV.RowCount - 2].Selected = true;
            }
            catch
            {

            }


        }

        /// <summary>
        /// Like selectdv, but an error on one row, such as a null cell, is swallowed and the search
        /// goes on, and on a match the 1-based row position goes to id2, so a match in the third
        /// row sets id2 to "3". If nothing matches, id2 keeps whatever it held before.
        /// </summary>
        internal static void sersh(System.Windows.Forms.DataGridView DV, int p, string p_3)
        {

            foreach (System.Windows.Forms.DataGridViewRow dgr in DV.Rows)
            {

                dgr.Selected = false;

            }
            int k = 0;
            foreach (System.Windows.Forms.DataGridViewRow dgr in DV.Rows)
            {
                try
                {
                    // k advances before the comparison, so rows that throw still count toward the
                    // position.
                    k++;
                    if (dgr.Cells[p].Value.ToString() == p_3)
                    {
                        dgr.Selected = true;
                        id2 = k.ToString();
                        return;
                    }
                }
                catch
                {

                }

            }

        }

        /// <summary>
        /// Sets column p of every row, the last included, to p_3.
        /// </summary>
        internal static void ching(System.Windows.Forms.DataGridView DV, int p, string p_3)
        {
            foreach (System.Windows.Forms.DataGridViewRow dgr in DV.Rows)
            {

                dgr.Cells[p].Value = p_3;

            }
        }

        /// <summary>
        /// Asks WMI for IP-enabled network adapters and returns the MacAddress of the first one
        /// reported, with the colons removed. With no adapter the result is an empty string, and
        /// any exception, such as an adapter with no MacAddress, also returns an empty string.
        /// </summary>
        internal static string MacAddress()
        {
            try
            {
                string mac = "";

                string mac2 = "";
                string sQuery = "SELECT * FROM Win32_NetworkAdapterConfiguration WHERE IPEnabled = True";

                // Create Management Object Searcher
                ManagementObjectSearcher query = new ManagementObjectSearcher(sQuery);

                // Get Each Network Adapter
                ManagementObjectCollection queryCollection = query.Get();

                // Loop Through Each Network Adapter
                foreach (ManagementObject mo in queryCollection)
                {

                    mac2 = mo["MacAddress"].ToString().Replace(":", "");

                    break;
                }
                mac = mac2;
                return mac;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Returns the trimmed SerialNumber of the first baseboard WMI reports, falling back to its
        /// Product when the serial is blank; no baseboard gives an empty string. Nothing is caught,
        /// so a WMI failure or a null property reaches the caller.
        /// </summary>
        internal static string GetMotherboardSerialNumber()
        {
            ManagementObjectSearcher searcher =
          new ManagementObjectSearcher("SELECT SerialNumber, Product FROM Win32_BaseBoard");
            ManagementObjectCollection information = searcher.Get();

            string info = string.Empty;

            foreach (ManagementObject obj in information)
            {

                if (obj.Properties["SerialNumber"].Value.ToString().Trim() != string.Empty)
                    info = obj.Properties["SerialNumber"].Value.ToString().Trim();
                else
                    info = obj.Properties["Product"].Value.ToString().Trim();

                break;
            }

            searcher.Dispose();

            return info;
        }

        /// <summary>
        /// Spells a non-negative number given as text in Arabic words, recursing on leading and
        /// trailing digit groups; the whole part must fit in an int or Convert.ToInt32 throws.
        /// Example 2050: the thousands branch takes the word for two thousand, the remainder "050"
        /// is not "000", so the connector is added and "050" recurses, is normalized to "50" and
        /// yields the tens word for 5 alone.
        /// </summary>
        internal static string NumberToArWord(string num)
        {
            string[] Ones =
            {"", "واحد", "إثنان", "ثلاثة", "اربعة", "خمسة", "ستة", "سبعة", "ثمانية", "تسعة", "عشرة" };
            string[] Teens =
            {"عشرة","إحدى عشر","إثنا عشر","ثلاثة عشر","أربعة عشر","خمسة عشر","ستة عشر","سبعة عشر","ثمانية عشر","تسعة عشر"};
            string[] Tens =
            {"","","عشرون","ثلاثون","أربعون","خمسون","ستون","سبعون","ثمانون","تسعون"};
            string[] Hundreds =
            {"" ,"مائة" ,"مائتان" ,"ثلاث مائة","اربع مائة","خمس مائة","ست مائة","سبع مائة","ثمان مائة","تسع مائة"};
            string[] Thousands =
            {"","ألف", "الفان","ثلاثة ألف","اربعة ألف","خمسة ألف","ستة ألف","سبعة ألف","ثمانية ألف","تسعة ألف"};


            string strNum = "", pointnum = "";

            // Splits "12.5" into num "12" and pointnum "5"; a trailing point as in "12." leaves
            // pointnum empty, so no fraction words are added.
            if (num.Contains("."))
            {
                pointnum = num.Substring(num.IndexOf(".") + 1);
                num = num.Substring(0, num.IndexOf("."));
            }
            // The remainders passed on below keep their leading zeros; "050" reads as 50.
            num = Convert.ToInt32(num).ToString();

            //number is one digit
            if (Convert.ToInt32(num) < 10)
            {
                // 0 to 9 map straight onto Ones.
                strNum = strNum + (Ones[Convert.ToInt32(num)]);
            }

            //number is 10 to 19
            else if (Convert.ToInt32(num) < 20)
            {
                // 10 to 19 index Teens by num - 10, so 13 reads Teens[3].
                strNum = strNum + (Teens[Convert.ToInt32(num) - 10]);
            }

            //number is tens
            else if (Convert.ToInt32(num) < 100)
            {
                //when ended by 0
                if (num.Substring(1) != "0")
                {
                    // Ones come before tens in the output: 25 becomes the word for 5, the
                    // connector, then Tens[2]; 30 skips the ones part and gives Tens[3] alone.
                    strNum = strNum + Ones[Convert.ToInt32(num.Substring(1))] + " و ";
                }
                strNum = strNum + Tens[Convert.ToInt32(num.Substring(0, 1))];
            }

            //number is hundreds
            else if (Convert.ToInt32(num) < 1000)
            {
                // Hundreds word from the first digit; for 125 the remaining "25" recurses after
                // the connector, while 300 stops at the hundreds word.
                strNum = strNum + Hundreds[Convert.ToInt32(num.Substring(0, 1))];
                if (num.Substring(1) != "00")
                {
                    strNum = strNum + " و ";
                    strNum = strNum + (NumberToArWord(num.Substring(1)));
                }
            }

            else if (Convert.ToInt32(num) < 10000)
            {
                // Four digits take the Thousands entry for the first digit, e.g. Thousands[2] for
                // 2050.
                strNum = strNum + (Thousands[Convert.ToInt32(num.Substring(0, 1))]);
                if (num.Substring(1) != "000")
                {
                    strNum = strNum + " و ";
                    strNum = strNum + NumberToArWord(num.Substring(1));
                }
            }

            else if (Convert.ToInt32(num) < 100000)
            {
                // Five digits: the first two digits recurse and are followed by the thousand word,
                // so 12345 becomes the words for 12, thousand, the connector, then the words for
                // 345.
                strNum = strNum + (NumberToArWord(num.Substring(0, 2)) + " ألف ");
                if (num.Substring(2) != "000")
                {
                    strNum = strNum + " و ";
                    strNum = strNum + NumberToArWord(num.Substring(2));
                }
            }

            else if (Convert.ToInt32(num) < 1000000)
            {
                // Six digits do the same with the first three digits, so 250000 gives the words
                // for 250 and the thousand word with no remainder.
                strNum = strNum + (NumberToArWord(num.Substring(0, 3)) + " ألف ");
                if (num.Substring(3) != "000")
                {
                    strNum = strNum + " و ";
                    strNum = strNum + NumberToArWord(num.Substring(3));
                }
            }

            else if (Convert.ToInt32(num) < 10000000)
            {
                // Millions repeat the pattern with a six-digit remainder: 3000000 gives the words
                // for 3 and the million word only; the next two branches take two and three
                // leading digits.
                strNum = strNum + (NumberToArWord(num.Substring(0, 1)) + " مليون ");
                if (num.Substring(1) != "000000")
                {
                    strNum = strNum + " و ";
                    strNum = strNum + NumberToArWord(num.Substring(1));
                }
            }

            else if (Convert.ToInt32(num) < 100000000)
            {
                strNum = strNum + (NumberToArWord(num.Substring(0, 2)) + " مليون ");
                if (num.Substring(2) != "000000")
                {
                    strNum = strNum + " و ";
                    strNum = strNum + NumberToArWord(num.Substring(2));
                }
            }

            else if (Convert.ToInt32(num) < 1000000000)
            {
                strNum = strNum + (NumberToArWord(num.Substring(0, 3)) + " مليون ");
                if (num.Substring(3) != "000000")
                {
                    strNum = strNum + " و ";
                    strNum = strNum + NumberToArWord(num.Substring(3));
                }
            }

            else if (Convert.ToInt32(num) < 10000000000)
            {
                // Ten-digit values up to the int limit put the billion word after the first digit;
                // 1500000000 gives the words for 1, billion, the connector, then the remainder
                // recurses into the hundreds-of-millions branch.
                strNum = strNum + (NumberToArWord(num.Substring(0, 1)) + " مليار ");
                if (num.Substring(1) != "000000000")
                {
                    strNum = strNum + " و ";
                    strNum = strNum + NumberToArWord(num.Substring(1));
                }
            }
            // When the text had a fraction, ddv is set to 1 and the fraction digits are converted
            // as their own integer between two unit words, so "7.25" appends the words for 25; the
            // recursive call sees no point and adds no further fraction.
            if (!string.IsNullOrEmpty(pointnum))
            {
                ddv = 1;
                strNum = strNum + " دينار و ";
                strNum = strNum + NumberToArWord(pointnum) + " قرش ";
            }


            return strNum;
        }


        /// <summary>
        /// SHA-1 over the UTF-8 bytes of Password, returned as Base64; the 20-byte digest always
        /// encodes to 28 characters and the same input always gives the same string. Any exception,
        /// for example a null Password, returns an empty string instead.
        /// </summary>
        internal static string HashPassword(string Password)
        {
            try
            {
                //create new instance of sha1
                SHA1 sha1 = new SHA1CryptoServiceProvider();  
                //convert the input text to array of bytes
                byte[] hashData = sha1.ComputeHash(Encoding.UTF8.GetBytes(Password));
                //return base64 string
                return Convert.ToBase64String(hashData);
            }
            catch
            {
                return "";
            }

        }

        /// <summary>
        /// For each grid row whose column 10 is set, its value 0, 1 or 2 picks which of s1, s2, s3
        /// in table snf receives the text of column 3, matched on snf equal to column 0; other
        /// values send nothing. Each row goes through update with x = 2, so successes are silent
        /// and a failed row shows its message while the loop continues; a non-integer in column 10
        /// makes int.Parse throw out of the method.
        /// </summary>
        internal static void ser(System.Windows.Forms.DataGridView DV)
        {
            string q = "";
            foreach (System.Windows.Forms.DataGridViewRow dgr in DV.Rows)
            {
                if (dgr.Cells[10].Value != null)
                {
                    int j = int.Parse(dgr.Cells[10].Value.ToString());
                    // Single quotes are doubled so the text stays one N'...' literal: with column
                    // 3 a'b, j = 1 and column 0 X the statement is update snf set s2= N'a''b'
                    // where snf= N'X'.
                    string value = dgr.Cells[3].Value.ToString().Replace("'", "''");
                    string snf = dgr.Cells[0].Value.ToString().Replace("'", "''");
                    q = "";
                    if (j == 0)
                        q = "update snf set s1= N'" + value + "' where snf= N'" + snf + "'  ";
                    else if (j == 1)
                        q = "update snf set s2= N'" + value + "'  where snf= N'" + snf + "'  ";
                    else if (j == 2)
                        q = "update snf set s3= N'" + value + "'  where snf= N'" + snf + "'  ";

                    if (q != "")
                        update(q, 2, "لم يتم تعديل الصنف");
                }
            }
        }
        /// <summary>
        /// Same as select2_2 but writes its result to id3.
        /// </summary>
        public static void select3(string w)
        {
            id3 = "";
            OleDbConnection connection = new OleDbConnection(Controls.CConfig.ConnectionString2);
            OleDbCommand com = new OleDbCommand(w, connection);
            connection.Open();
            try
            {
                OleDbDataReader reader = com.ExecuteReader();
                while (reader.Read())
                {
                    id3 = reader[0].ToString();

                }
            }
            catch
            {

            }
            connection.Close();
        }

        /// <summary>
        /// Paints every second row Gainsboro, starting with the second. Row 1 leaves n at 1; row 2
        /// finds m - n = 0, paints, and moves m to 2 while n ends back at 1, so row 4 is the next
        /// to match. Unpainted rows keep their current color, so a row painted by an earlier call
        /// stays gray.
        /// </summary>
        internal static void color(System.Windows.Forms.DataGridView DV)
        {
            int n = 0;
            // This local m hides the static field m, so the sumDGVm result is left untouched.
            int m = 1;
            foreach (System.Windows.Forms.DataGridViewRow dgr in DV.Rows)
            {
                if (m - n == 0)
                {
                    changeRowColor(dgr, Color.Gainsboro);
                    m++;
                    n--;
                }

                n++;
            }
        }
        /// <summary>
        /// Sets the back color on each cell's own style, which takes precedence over row and grid
        /// default styles.
        /// </summary>
        internal static void changeRowColor(System.Windows.Forms.DataGridViewRow row, Color color)
        {
            foreach (System.Windows.Forms.DataGridViewCell cell in row.Cells)
                cell.Style.BackColor = color;
        }

        /// <summary>
        /// Same summing rule as sumDGVd: every row, no empty check, result in xv.
        /// </summary>
        public static void sumDGV2(DataGridView DGV, int v)
        {
            xv = 0;
            for (int i = 0; i < DGV.Rows.Count; i++)
            {
                string c = DGV.Rows[i].Cells[v].Value.ToString();

                xv += double.Parse(c);
            }
        }
        /// <summary>
        /// Sums column v over every row into nn, counting empty text as 0; a null Value still
        /// throws.
        /// </summary>
        public static void sumnn(DataGridView DGV, int v)
        {
            nn = 0;
            for (int i = 0; i < DGV.Rows.Count; i++)
            {
                string c = DGV.Rows[i].Cells[v].Value.ToString();
                if (c == "")
                    c = "0";
                nn += double.Parse(c);
            }
        }

    }
}
