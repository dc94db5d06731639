/*
 * Runs a password-gated maintenance form that can wipe and reseed business tables, back-fill
 * invoice_sale and invoice_buy header rows for invoice lines that have none, store an image on
 * mycompany, and set two columns on every login_program row. Each handler passes SQL text to
 * DB.Run with true as its second argument, and reads frmlogin.branch and Form1.user_code at the
 * moment of the click. Image inserts and the back-fill inserts share DB.com.Parameters, so each
 * one clears that collection before adding the named values its statement uses. The hidden
 * pictureBox1 supplies all stored image bytes, and AddInvoiceParameters loads the parameters that
 * each back-fill insert then references.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace DorbeRio
{
	/// <summary>
	/// Keeps no state between clicks beyond its controls; each handler builds its SQL from scratch
	/// and acts on the database right away.
	/// </summary>
	public class frmclear_data : System.Windows.Forms.Form
	{
        private Button button1;
        private TextBox textBox1;
        private Button button2;
        private Button button3;
        /// <summary>
        /// Hidden from the user. Its designer-loaded Image is the only source of the JPEG bytes
        /// saved by img, button1_Click and button3_Click, so those saves throw if Image is null.
        /// </summary>
        private PictureBox pictureBox1;
        /// <summary>
        /// Shares its caption with button3, but its click back-fills sale, sale-return, buy and
        /// buy-return headers rather than storing an image.
        /// </summary>
        private Button button4;
        private Button button5;
        private Button button6;
        /// <summary>
        /// textBox1_TextChanged never enables this button. Its Click is bound to button5_Click, so
        /// enabling it would run the same reset as button5.
        /// </summary>
        private Button button7;
        private System.ComponentModel.Container components = null;

		public frmclear_data()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Creates a new DB on every read and returns its timeNow. button4_Click pastes the result
        /// straight into the buy insert text, so the string must already fit that spot in the SQL.
        /// </summary>
        public string timeNow
        {
            get { return new DB().timeNow; }
        }
        /// <summary>
        /// Deletes the content of every listed table, then reseeds fixed default rows. The deletes
        /// come first so that the literal codes inserted below (1 for unit, kzna and store; 1 and 2
        /// for suppliers and items; 1 to 5 for jops and employees) land in emptied tables, and
        /// running it twice gives the same result.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {

            DB.Run("delete from list",true );
            DB.Run("delete from item",true );
            DB.Run("delete from item_image",true)    ;
            DB.Run("delete from item_barcod",true);
            DB.Run("delete from item_color",true);
            DB.Run("delete from item_size",true);
            DB.Run("delete from categorey",true);
            DB.Run("delete from color",true);
            DB.Run("delete from size",true);
            DB.Run("delete from invoice",true);
            DB.Run("delete from invoice_buy",true);
            DB.Run("delete from invoice_sale", true);
            DB.Run("delete from customers ",true);
            DB.Run("delete from supplier ",true);
            DB.Run("delete from solf",true);
            DB.Run("delete from  kzna",true);
            DB.Run("delete from  kazna2",true);
            DB.Run("delete from  unit",true);
            DB.Run("delete from  expenses",true);
            DB.Run("delete from  expenses2",true);
            DB.Run("delete from  store",true);
            DB.Run("delete from  ket",true);
            DB.Run("delete from  kz_tahweel",true);
            
            DB.Run("delete from  jops",true);
            DB.Run("delete from  employee",true);
            DB.Run("delete from  employee_image",true);
            // Only rows with employee_cod 1 survive here, and the next delete keeps user_cod 1 in
            // prmissions the same way. The account with code 1 therefore keeps its login and
            // permissions, while employee 1 itself is reinserted below.
            DB.Run("delete from  login_program where employee_cod<> 1", true);
            DB.Run("delete from  prmissions where user_cod<> 1", true);
            DB.Run("delete from  cust_address", true);
            DB.Run("delete from  mokonat", true);

            DB.Run("insert into unit ( unit_cod, unit_name, unit_detail) values (1, N'قطعه', N'')", true);
            DB.Run("insert into kzna values(1, N'الخزنه الرئيسية', N'0',  1 ,  1)", true);
            DB.Run("insert into store values(1, N'المخزن الرئيسي', N'1', N'1', N'1',2,1)", true);
            DB.Run("insert into color values (N'بدون')", true)    ;
            DB.Run("insert into size values (N'0')",true)    ;
            DB.Run("insert into supplier values(1, N'رصيد اول المدة', N'', N'', N'', N'3', N'0', N'', N'' , 1)", true);
            DB.Run("insert into supplier values(2, N'مورد نقدي', N'', N'', N'', N'3', N'0', N'', N'' , 1)", true);
            // Gives each seeded supplier an opening invoice_buy row with zero amounts and the
            // opening-balance text in statement, using invoice_id 0 for supplier 1 and 1 for
            // supplier 2.
            DB.Run("insert into invoice_buy (supplier_cod,invoice_id,invoice_number,invoice_date,invoice_total,invoice_discount,debtor,Creditor,statement,branch_cod) values(1 ,'0','','', '0', '0', '0' , N'0',N'رصيد سابق',1 )", true);
            DB.Run("insert into invoice_buy (supplier_cod,invoice_id,invoice_number,invoice_date,invoice_total,invoice_discount,debtor,Creditor,statement,branch_cod) values(2 ,'1','','', '0', '0', '0' , N'0',N'رصيد سابق',1 )", true)   ;
            DB.Run("insert into customers values(1, N'عميل نقدي', N'', N'', N'', N'3', N'0', N'', N'', 1)", true);
            // This opening row for customer 1 leaves invoice_id empty and puts the opening-balance
            // text in status, where the invoice_buy seeds put it in statement. The column list
            // names Creditor before debtor, and both get zero.
            DB.Run("insert into invoice_sale (customer_cod,invoice_id,invoice_number,invoice_date,invoice_total,invoice_discount,Creditor,debtor,status,branch_cod) values(1 ,'','','', '0', '0', '0' , N'0',N'رصيد سابق', 1)", true)    ;


            // Each of the five job and employee pairs uses one number n for jops_no, the employee
            // code and the img call, so job n, employee n and employee_image n line up. The "+1+"
            // concatenation just yields the digit 1 in the text.
            DB.Run("insert into jops ( jops_no, jops_name, jops_detail) values ("+1+", N'مدير فرع', N'')", true);
            DB.Run("insert into employee values(" + 1 + ", N'مدير فرع', N'ذكر', N'', N'', N'2020/01/01', N'', N'', N'مدير فرع', N'0', N'', N'',1)", true);
            img(1);

            DB.Run("insert into jops ( jops_no, jops_name, jops_detail) values (" + 2 + ", N'مندوب', N'')", true);
            DB.Run("insert into employee values(" + 2 + ", N'مندوب', N'ذكر', N'', N'', N'2020/01/01', N'', N'', N'مندوب', N'0', N'', N'',1)", true);
            img(2);
            DB.Run("insert into jops ( jops_no, jops_name, jops_detail) values (" + 3 + ", N'مدير مخزن', N'')", true);
            DB.Run("insert into employee values(" + 3 + ", N'مدير مخزن', N'ذكر', N'', N'', N'2020/01/01', N'', N'', N'مدير مخزن', N'0', N'', N'',1)", true);
            img(3);
            DB.Run("insert into jops ( jops_no, jops_name, jops_detail) values (" + 4 + ", N'دليفري', N'')", true);
            DB.Run("insert into employee values(" + 4 + ", N'دليفري', N'ذكر', N'', N'', N'2020/01/01', N'', N'', N'دليفري', N'0', N'', N'',1)", true);
            img(4);
            DB.Run("insert into jops ( jops_no, jops_name, jops_detail) values (" + 5 + ", N'كاشير', N'')", true);
            DB.Run("insert into employee values(" + 5 + ", N'كاشير', N'ذكر', N'', N'', N'2020/01/01', N'', N'', N'كاشير', N'0', N'', N'',1)", true);
            img(5);


            DB.Run("insert into item_color values (1, N'بدون' )", true);
            DB.Run("insert into item_size values (1, '0' )", true);
            // Item 1 gets item_color and item_size rows, inserted just before it under the same
            // code 1. Item 2 below repeats this pattern with code 2.
            DB.Run("insert into item (item_cod,item_barcod,item_name,item_categorey,item_had,item_unit,type_n,n1,n2,n3,item_w1,item_t12,item_t13,item_t14,item_t15,item_t16,item_w2,item_t18,item_t19,item_t20,item_t21,item_t22,item_w3,item_t24,item_t25,item_t26,item_t27,item_t28,hot,categorey2) values (1, N'1', N'خدمة ', N'خدمة', N'0', N'قطعة', N'هامش الربح بالنسبة المئوية', N'0', N'0', N'0', N'قطعة', N'1', N'0', N'0', N'0', N'0', N'', N'0', N'0', N'0', N'0', N'0', N'', N'0', N'0', N'0', N'0', N'0','False' ,'')", true);
            // DB.com.Parameters is shared with every earlier statement, including the @img left by
            // the last img call. Clearing it first makes @img the only parameter attached.
            DB.com.Parameters.Clear();
            // Re-encodes pictureBox1.Image as JPEG into a new stream. ToArray copies the whole
            // buffer regardless of Position, so no rewind is needed.
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            pictureBox1.Image.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
            DB.com.Parameters.AddWithValue("@img", ms.ToArray());
            DB.Run("insert into item_image values(1,@img)", true);

            DB.Run("insert into item_color values (2, N'بدون' )", true);
            DB.Run("insert into item_size values (2, '0' )", true);
            DB.Run("insert into item (item_cod,item_barcod,item_name,item_categorey,item_had,item_unit,type_n,n1,n2,n3,item_w1,item_t12,item_t13,item_t14,item_t15,item_t16,item_w2,item_t18,item_t19,item_t20,item_t21,item_t22,item_w3,item_t24,item_t25,item_t26,item_t27,item_t28,hot,categorey2) values (2, N'2', N'خدمة توصيل', N'خدمة', N'0', N'قطعة', N'هامش الربح بالنسبة المئوية', N'0', N'0', N'0', N'قطعة', N'1', N'0', N'0', N'0', N'0', N'', N'0', N'0', N'0', N'0', N'0', N'', N'0', N'0', N'0', N'0', N'0','False' ,'')", true);
            DB.com.Parameters.Clear();
             // A fresh stream keeps the second image's bytes from being appended after the
             // first's.
             ms = new System.IO.MemoryStream();
            pictureBox1.Image.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
            DB.com.Parameters.AddWithValue("@img", ms.ToArray());
            DB.Run("insert into item_image values(2,@img)", true);


            MessageBox.Show("تم مسح الداتا");
        }

        private void img(int cod)
        {
            DB.com.Parameters.Clear();
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            pictureBox1.Image.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
            DB.com.Parameters.AddWithValue("@img",ms.ToArray());
            DB.Run("insert into employee_image values(" + cod + ",@img)", true);
        }

        private void AddInvoiceParameters(DataRow row, string statement)
        {
            DB.com.Parameters.Clear();
            DB.com.Parameters.AddWithValue("@number", row[0]);
            // The date is added as its string form, so whatever row[1] holds is passed on as text.
            DB.com.Parameters.AddWithValue("@date", row[1].ToString());
            DB.com.Parameters.AddWithValue("@store", row[2]);
            DB.com.Parameters.AddWithValue("@partner", row[3]);
            DB.com.Parameters.AddWithValue("@delegate", row[4]);
            DB.com.Parameters.AddWithValue("@statement", statement + row[0].ToString());
            DB.com.Parameters.AddWithValue("@user", Form1.user_code);
        }

        /// <summary>
        /// Runs on every keystroke and enables four buttons only once the whole text equals the
        /// setting, using exact, case-sensitive string equality. Nothing disables them again if the
        /// text changes later. button3 and button4 are never disabled, so they are usable without
        /// the code.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // The code is a setting, so each installation can have its own.
            if (textBox1.Text == Properties.Settings.Default.ClearDataCode)
            {
                button1.Enabled = true;
                button2.Enabled = true;
                button5.Enabled = true;
                button6.Enabled = true;
            }
        }

        /// <summary>
        /// Back-fills invoice_sale headers for sale lines of the current branch whose
        /// invoice_number has no sale header in that branch. The subquery sums item_total as float
        /// over all sale lines of the number, so lines of 10 and 25.5 give 35.5. DISTINCT applies
        /// to the whole selected row, so lines of one number that differ in date, store, customer
        /// or delegate yield several rows, and so several headers.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // Any exception stops the loop at that row and shows its message. Headers inserted
            // before it stay, and the remaining rows are not attempted.
            try { 
            string query = "select distinct(invoice_number),invoice_date,store_cod,customer_cod,delegate_cod,(select sum(CONVERT(float,t.item_total)) from invoice t where t.invoice_number=invoice.invoice_number and t.invoice_type='sale') from invoice where invoice_type='sale' and branch_cod=" + frmlogin.branch + "   and  invoice_number not in (select  invoice_number  from invoice_sale  where invoice_type='sale' and branch_cod=" + frmlogin.branch + " )    ";

            DataTable tbl = DB.GetData(query);

            for (int i = 0; i < tbl.Rows.Count; i++)
            {
                
                string tot_price = tbl.Rows[i][5].ToString();
                // The next id is re-read on each pass because every insert raises max(invoice_id).
                // With ids up to 7, the first row gets 8 and the next gets 9; an empty table
                // yields 1 through IsNull.
                string invoice_id = DB.GetData("select IsNull( max(invoice_id)+1,1) from invoice_sale").Rows[0][0].ToString();
                AddInvoiceParameters(tbl.Rows[i], "  فاتورة بيع رقم  ");
                // No column list is given, so the values must follow invoice_sale's column order.
                // The summed total fills three columns, and the discount is '0'.
                DB.Run("insert into invoice_sale values(" + invoice_id + ",@number, @date,@store,'1',@partner,@delegate, N'" + tot_price + "' , '0', N'" + tot_price + "', N'" + tot_price + "', @statement ,'sale'," + frmlogin.branch + " ,'','',@user, '','')", true);
            }
            MessageBox.Show("تم  ضبط البيع", "حساباتى", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        /// <summary>
        /// Adds a nullable image column White_rectangle to mycompany and reports any failure, such
        /// as the column already existing. It then writes pictureBox1's JPEG into every mycompany
        /// row, since the update has no where clause. The update runs whether or not the ALTER
        /// worked, and it sits outside any try, so its own exceptions leave the handler.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            try
            {

                DB.Run("ALTER TABLE mycompany ADD  White_rectangle  image  NULL " , true);
                MessageBox.Show("صورة المستطيل الابيض");
            }
            catch
            {
                MessageBox.Show("ربما تكون الخانة موجوده من قبل");
            }

            DB.com.Parameters.Clear();
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            pictureBox1.Image.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
            DB.com.Parameters.AddWithValue("@img", ms.ToArray());
            DB.Run("update mycompany set White_rectangle = @img ", true);

            MessageBox.Show("تم اضافة المستطيل الابيض");
        }

        /// <summary>
        /// Runs four back-fills in order: sales and sale returns into invoice_sale, then buys and
        /// buy returns into invoice_buy. Each block has its own try, so one failure shows its
        /// message and the next block still runs.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            try
            {

                // Only this block limits the selected lines to frmlogin.branch. Its exclusion
                // subquery checks every invoice_sale number, whatever its type or branch.
                string query = @"select distinct(invoice_number),invoice_date,store_cod,customer_cod,delegate_cod,(select sum(CONVERT(float,t.item_total)) from invoice t where t.invoice_number=invoice.invoice_number and t.invoice_type='sale') from invoice where invoice_type='sale' and branch_cod="+frmlogin.branch+" and (invoice_number not in (select invoice_number from invoice_sale)) ";

                DataTable tbl = DB.GetData(query);

                for (int i = 0; i < tbl.Rows.Count; i++)
            {
                
                string tot_price = tbl.Rows[i][5].ToString();
                string invoice_id = DB.GetData("select IsNull( max(invoice_id)+1,1) from invoice_sale").Rows[0][0].ToString();
                AddInvoiceParameters(tbl.Rows[i], "  فاتورة بيع رقم  ");
                DB.Run("insert into invoice_sale values(" + invoice_id + ",@number, @date,@store,'1',@partner,@delegate, N'" + tot_price + "' , '0', N'" + tot_price + "', N'" + tot_price + "', @statement ,'sale'," + frmlogin.branch + " ,'','',@user,'1', @date,'True')", true);
            }
            MessageBox.Show("تم  ضبط البيع", "حساباتى", MessageBoxButtons.OK, MessageBoxIcon.Information);



            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }


            try
            {
                // Selects saleback lines from every branch, but each header below is stamped with
                // frmlogin.branch.
                DataTable tbl = DB.GetData(@"select distinct(invoice_number),invoice_date,store_cod,customer_cod,delegate_cod,(select sum(CONVERT(float,t.item_total)) from invoice t where t.invoice_number=invoice.invoice_number and t.invoice_type='saleback') from invoice where invoice_type='saleback'  and  invoice_number not in (select  invoice_number  from invoice_sale  where invoice_type='saleback' )");

                for (int i = 0; i < tbl.Rows.Count; i++)
                {

                    string tot_price = tbl.Rows[i][5].ToString();
                    string invoice_id = DB.GetData("select IsNull( max(invoice_id)+1,1) from invoice_sale").Rows[0][0].ToString();
                    AddInvoiceParameters(tbl.Rows[i], "  فاتورة مرتجع بيع رقم  ");
                    DB.Run("insert into invoice_sale values(" + invoice_id + ",@number, @date,@store,'1',@partner,@delegate, N'" + tot_price + "' , '0', N'" + tot_price + "', N'" + tot_price + "', @statement ,'saleback'," + frmlogin.branch + " ,'','',@user,'1', @date,'True')", true);
                }
                MessageBox.Show("تم  ضبط  م البيع", "حساباتى", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }

            try
            {

                // For buys the partner column is supplier_cod. Lines come from every branch, and
                // numbers already present as 'buy' in invoice_buy are skipped.
                DataTable tbl = DB.GetData("select distinct(invoice_number),invoice_date,store_cod,supplier_cod,delegate_cod,(select sum(CONVERT(float,t.item_total)) from invoice t where t.invoice_number=invoice.invoice_number and t.invoice_type='buy') from invoice where invoice_type='buy' and invoice_number not in (select  invoice_number  from invoice_buy  where invoice_type='buy') ");

                for (int i = 0; i < tbl.Rows.Count; i++)
                {
                    
                    string tot_price = tbl.Rows[i][5].ToString();
                    // The buy blocks take the next id from invoice_buy rather than invoice_sale,
                    // so the two header tables number independently.
                    string invoice_id = DB.GetData("select IsNull( max(invoice_id)+1,1) from invoice_buy").Rows[0][0].ToString();

                    AddInvoiceParameters(tbl.Rows[i], "  فاتورة شراء رقم  ");
                    // Of the parameters AddInvoiceParameters adds, only @number, @date, @partner,
                    // @statement and @user appear in this text. timeNow is pasted in as the final
                    // value.
                    DB.Run("insert into invoice_buy values(" + invoice_id + ",@number" +
                        ", @date,@partner,'" + tot_price + "',"
                        + "'0',            '" + tot_price + "','" + tot_price + "'  , @statement ,'buy'," + frmlogin.branch + " ,'',''" + ",@user,'1', " + timeNow + ")", true);
                    
                }

                MessageBox.Show("تم  ضبط الشراء", "حساباتى", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); }

            try
            {

                DataTable tbl = DB.GetData("select distinct(invoice_number),invoice_date,store_cod,supplier_cod,delegate_cod,(select sum(CONVERT(float,t.item_total)) from invoice t where t.invoice_number=invoice.invoice_number and t.invoice_type='buyback') from invoice where invoice_type='buyback'and  invoice_number not in (select  invoice_number  from invoice_buy where invoice_type='buyback' ) ");

                for (int i = 0; i < tbl.Rows.Count; i++)
                {
                    
                    string tot_price = tbl.Rows[i][5].ToString();
                    string invoice_id = DB.GetData("select IsNull( max(invoice_id)+1,1) from invoice_buy").Rows[0][0].ToString();

                    AddInvoiceParameters(tbl.Rows[i], "  فاتورة مرتجع شراء رقم  ");

                    DB.Run("insert into invoice_buy values(" + invoice_id + ",@number" +
                        ", @date,@partner,'" + tot_price + "',"
                        + "  '0',   '" + tot_price + "','" + tot_price + "'  , @statement ,'buyback'," + frmlogin.branch + " ,'',''" + ",@user,'1', " + timeNow + ")", true);

                }
                MessageBox.Show("تم  ضبط م الشراء", "حساباتى", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); }


        }

        /// <summary>
        /// Clears and reseeds the same invoice, partner, treasury, store, staff, color and size
        /// tables as button1_Click, with the same seed rows. It leaves list, item, item_image,
        /// item_barcod, item_color, item_size, categorey, unit, ket, cust_address and mokonat
        /// untouched, so items and their images survive. button7's Click is also bound here.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            DB.Run("delete from invoice", true);
            DB.Run("delete from invoice_buy", true);
            DB.Run("delete from invoice_sale", true);
            DB.Run("delete from customers ", true);
            DB.Run("delete from supplier ", true);
            DB.Run("delete from solf", true);
            DB.Run("delete from  kzna", true);
            DB.Run("delete from  kazna2", true);
            DB.Run("delete from  expenses", true);
            DB.Run("delete from  expenses2", true);
            DB.Run("delete from  store", true);
            DB.Run("delete from  kz_tahweel", true);

            DB.Run("delete from  jops", true);
            DB.Run("delete from  employee", true);
            DB.Run("delete from  employee_image", true);
            DB.Run("delete from  login_program where employee_cod<> 1", true);
            DB.Run("delete from  prmissions where user_cod<> 1", true);

            DB.Run("delete from  color", true);
            DB.Run("delete from  size", true);

            DB.Run("insert into kzna values(1, N'الخزنه الرئيسية', N'0',  1 ,  1)", true);
            DB.Run("insert into store values(1, N'المخزن الرئيسي', N'1', N'1', N'1',2,1)", true);
            DB.Run("insert into color values (N'بدون')", true);
            DB.Run("insert into size values (N'0')", true);
            DB.Run("insert into supplier values(1, N'رصيد اول المدة', N'', N'', N'', N'3', N'0', N'', N'' , 1)", true);
            DB.Run("insert into supplier values(2, N'مورد نقدي', N'', N'', N'', N'3', N'0', N'', N'' , 1)", true);
            DB.Run("insert into invoice_buy (supplier_cod,invoice_id,invoice_number,invoice_date,invoice_total,invoice_discount,debtor,Creditor,statement,branch_cod) values(1 ,'0','','', '0', '0', '0' , N'0',N'رصيد سابق',1 )", true);
            DB.Run("insert into invoice_buy (supplier_cod,invoice_id,invoice_number,invoice_date,invoice_total,invoice_discount,debtor,Creditor,statement,branch_cod) values(2 ,'1','','', '0', '0', '0' , N'0',N'رصيد سابق',1 )", true);
            DB.Run("insert into customers values(1, N'عميل نقدي', N'', N'', N'', N'3', N'0', N'', N'', 1)", true);
            DB.Run("insert into invoice_sale (customer_cod,invoice_id,invoice_number,invoice_date,invoice_total,invoice_discount,Creditor,debtor,status,branch_cod) values(1 ,'','','', '0', '0', '0' , N'0',N'رصيد سابق', 1)", true);


            DB.Run("insert into jops ( jops_no, jops_name, jops_detail) values (" + 1 + ", N'مدير فرع', N'')", true);
            DB.Run("insert into employee values(" + 1 + ", N'مدير فرع', N'ذكر', N'', N'', N'2020/01/01', N'', N'', N'مدير فرع', N'0', N'', N'',1)", true);
            img(1);
            DB.Run("insert into jops ( jops_no, jops_name, jops_detail) values (" + 2 + ", N'مندوب', N'')", true);
            DB.Run("insert into employee values(" + 2 + ", N'مندوب', N'ذكر', N'', N'', N'2020/01/01', N'', N'', N'مندوب', N'0', N'', N'',1)", true);
            img(2);
            DB.Run("insert into jops ( jops_no, jops_name, jops_detail) values (" + 3 + ", N'مدير مخزن', N'')", true);
            DB.Run("insert into employee values(" + 3 + ", N'مدير مخزن', N'ذكر', N'', N'', N'2020/01/01', N'', N'', N'مدير مخزن', N'0', N'', N'',1)", true);
            img(3);
            DB.Run("insert into jops ( jops_no, jops_name, jops_detail) values (" + 4 + ", N'دليفري', N'')", true);
            DB.Run("insert into employee values(" + 4 + ", N'دليفري', N'ذكر', N'', N'', N'2020/01/01', N'', N'', N'دليفري', N'0', N'', N'',1)", true);
            img(4);
            DB.Run("insert into jops ( jops_no, jops_name, jops_detail) values (" + 5 + ", N'كاشير', N'')", true);
            DB.Run("insert into employee values(" + 5 + ", N'كاشير', N'ذكر', N'', N'', N'2020/01/01', N'', N'', N'كاشير', N'0', N'', N'',1)", true);
            img(5);



            MessageBox.Show("تم مسح الداتا");
        }

        /// <summary>
        /// Writes 1 into columns kz and mk of every login_program row, because the update has no
        /// where clause; a second run changes nothing further.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            DB.Run("update login_program set kz =1,mk =1   ", true);
            MessageBox.Show("تم التعديل");
        }

        /// <summary>
        /// Disposes the designer's component container only on an explicit dispose, then lets the
        /// base Form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. button1, button2, button5, button6 and button7 start disabled,
        /// pictureBox1 starts hidden with its image loaded from the form's resources, and textBox1
        /// masks its input with '*'.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmclear_data));
            this.button1 = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Enabled = false;
            this.button1.Location = new System.Drawing.Point(13, 58);
            this.button1.Margin = new System.Windows.Forms.Padding(4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(113, 34);
            this.button1.TabIndex = 6;
            this.button1.Text = "مسح الداتا";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(13, 24);
            this.textBox1.Margin = new System.Windows.Forms.Padding(4);
            this.textBox1.Name = "textBox1";
            this.textBox1.PasswordChar = '*';
            this.textBox1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.textBox1.Size = new System.Drawing.Size(277, 26);
            this.textBox1.TabIndex = 5;
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // button2
            // 
            this.button2.Enabled = false;
            this.button2.Location = new System.Drawing.Point(188, 58);
            this.button2.Margin = new System.Windows.Forms.Padding(4);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(102, 34);
            this.button2.TabIndex = 6;
            this.button2.Text = "الفواتير";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(12, 99);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(278, 29);
            this.button3.TabIndex = 7;
            this.button3.Text = "صورة المستطيل الابيض";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(585, 58);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(132, 138);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 492;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(12, 134);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(278, 29);
            this.button4.TabIndex = 7;
            this.button4.Text = "صورة المستطيل الابيض";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button5
            // 
            this.button5.Enabled = false;
            this.button5.Location = new System.Drawing.Point(13, 190);
            this.button5.Margin = new System.Windows.Forms.Padding(4);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(277, 34);
            this.button5.TabIndex = 6;
            this.button5.Text = "مسح الداتا ما عدا الاصناف";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button6
            // 
            this.button6.Enabled = false;
            this.button6.Location = new System.Drawing.Point(13, 244);
            this.button6.Margin = new System.Windows.Forms.Padding(4);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(277, 34);
            this.button6.TabIndex = 6;
            this.button6.Text = "الخزنة والمخزن الافتراضي 1";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // button7
            // 
            this.button7.Enabled = false;
            this.button7.Location = new System.Drawing.Point(12, 316);
            this.button7.Margin = new System.Windows.Forms.Padding(4);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(277, 34);
            this.button7.TabIndex = 6;
            this.button7.Text = "مسح الفواتير";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button5_Click);
            // 
            // frmclear_data
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(303, 286);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.button7);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox1);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmclear_data";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "مسح الداتا";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
