/*
 * Closes a user's open shift, shows the cash position, and prints the close. A shift is open while
 * its end_w is '0'. Picking a user in the combo, or typing a shift number and pressing Enter,
 * fills the start time, the opening amount kz, the invoice count and the expected total egmaly.
 * button1_Click then needs a typed wared amount and a Yes answer. It writes the close through
 * button3_Click and prints the summary page, which also stores its text in report. After that it
 * may email that text, record a transfer and a shortfall, print item and delivery reports, and
 * restart the application.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing.Printing;
using DorbeRio.PrintReports;
using System.Diagnostics;
using System.Globalization;
using DorbeRio.Properties;
using System.IO;
using System.Threading;

namespace DorbeRio
{
    public class frm_shift : Form
    {
        /// <summary>
        /// Holds the summary lines that printDocument1_PrintPage builds. It is null until a page
        /// has been printed, and button1_Click passes it to send_Email only after Print has run.
        /// </summary>
        private string report;
        private string printer_name;
        private ComboBox user;
        private TextBox ad;
        private TextBox egmaly;
        private TextBox end;
        private Label label10;
        private Label label8;
        private TextBox wared;
        private Label label4;
        private TextBox num;
        private Label label5;
        private TextBox start;
        private Label label6;
        private TextBox mkn3;
        private TextBox mkn2;
        private TextBox mkn1;
        private TextBox mkn;
        private TextBox kz;
        private Label label3;
        private Label label1;
        private Button button1;
        private Button button3;
        private Label label14;
        private Label label12;
        private Label label13;
        private Label label11;
        private Label label2;
        private Label label7;
        private TextBox eg;
        private Label label9;
        private PrintPreviewDialog printPreviewDialog1;
        private PrintDocument printDocument1;
        private CheckBox chk_PrintItems;
        private CheckBox chk_printDelivery;
        /// <summary>
        /// Dispose frees this only when it is not null; InitializeComponent never assigns it.
        /// </summary>
        private IContainer components = null;
        public frm_shift()
        {
            InitializeComponent();
        }
        /// <summary>
        /// A user_code of 1 lists every employee of branch '1' who has an open shift. Any other
        /// code lists only that code's own open shift. Clearing the selection afterwards leaves the
        /// fields empty, and the change handler ignores a null SelectedValue.
        /// </summary>
        private void frm_shift_Load(object sender, EventArgs e)
        {
            if (Form1.user_code == 1)
            {
                DB.fillcomp("select employee_cod,username from login_program where branch_cod='1' and employee_cod in (select cod from shift where end_w ='0')", user, 1);
            }
            else
            {
                DB.fillcomp("select employee_cod,username from login_program where branch_cod='1' and employee_cod in (select cod from shift where end_w ='0') and employee_cod = '" + Form1.user_code.ToString() + "' ", user, 1);
            }
            this.user.SelectedIndex = -1;
        }

        /// <summary>
        /// Parses the trimmed text as a long in the invariant culture and writes it back, so only a
        /// plain integer reaches the SQL text. " 0042 " becomes "42". Empty or non-numeric text
        /// throws FormatException, and a value beyond the range of long throws OverflowException.
        /// </summary>
        private static string ShiftNumber(string text)
        {
            return long.Parse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>The cash box of the shift on screen, which may be another user's.</summary>
        private string ShiftKzCode()
        {
            // Throws when no shift row has that id, because Rows[0] does not exist.
            return DB.GetData("select Kz_Code from shift where id = @id", new SqlParameter("@id", ShiftNumber(this.num.Text))).Rows[0][0].ToString();
        }

        /// <summary>
        /// Returns the shift's net cash as the sum of c minus the sum of d over six UNION ALL
        /// parts. Sales and the listed status rows add to c; sale returns, buys from the shift's
        /// cash box, expenses2 and solf add to d; buy returns add to c. The '0' literals are
        /// unioned with float columns, so each column comes back as float, which
        /// Field&lt;double&gt; needs. Example: sales 500, one return 50 and expenses 30 give 420.
        /// No rows give 0.
        /// </summary>
        private double shift_balance()
        {
            string shift = ShiftNumber(this.num.Text);
            string kzCode = ShiftKzCode();
            DataTable data = DB.GetData(@" select isnull(CONVERT(float,Creditor),0) as c,'0' as d from invoice_sale where shift = '"+shift+@"' and branch_cod="+frmlogin.branch+@" and (invoice_type='sale' or status ='سداد نقدي') UNION ALL  select '0' as c,isnull(CONVERT(float,debtor),0) as d from invoice_sale where shift = '"+shift+@"' and branch_cod="+frmlogin.branch+@" and invoice_type='saleback'  UNION ALL  select  '0' as c,isnull(CONVERT(float,debtor),0) as d from invoice_buy where kz='" + kzCode + "' and branch_cod="+frmlogin.branch+@" and (invoice_type='buy' or statement ='سداد نقدي' ) and Shift_Id= '"+shift+@"' UNION ALL  select  isnull(CONVERT(float,Creditor),0) as c,'0' as d from invoice_buy where kz='" + kzCode + "' and branch_cod="+frmlogin.branch+@" and invoice_type='buyback' and Shift_Id= '"+shift+@"' UNION ALL  select  '0' as c,isnull(CONVERT(float,expenses2_amount),0) as d from expenses2 where Shift_Id= '"+shift+@"'UNION ALL  select '0' as c,isnull(CONVERT(float,mplg),0) as d from solf where Shift_Id= '"+shift+@"' and branch_cod="+frmlogin.branch
                                        );
            var sum_c = data.AsEnumerable().Sum(row => row.Field<double>("c"));
            var sum_d = data.AsEnumerable().Sum(row => row.Field<double>("d"));
            return sum_c - sum_d;
        }
        private void user_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (user.SelectedValue != null)
            {
                // Skips change events raised while the list is bound and SelectedValue is still a
                // DataRowView, unless the user is on the combo. When num_KeyDown sets
                // SelectedValue and the selection changes, this handler runs too.
                if ((user.Focused || user.SelectedValue.GetType() != typeof(DataRowView)))
                {
                    // Takes the user's first open shift row. Column 0 fills num, column 2 the
                    // start and column 4 the opening amount kz; Rows[0] throws if no open row
                    // exists.
                    DataTable taq = DB.GetData("select * from shift where cod='" + user.SelectedValue.ToString() + "' and end_w='0'");
                    this.num.Text = taq.Rows[0][0].ToString();
                    this.start.Text = taq.Rows[0][2].ToString();
                    // Only shown here; button3_Click writes this text into end_w when the shift is
                    // closed.
                    this.end.Text = DateTime.Now.ToString("yyyy/MM/dd hh:mm tt");
                    this.kz.Text = taq.Rows[0][4].ToString();
                    // Cleared so the counted amount must be typed for this shift; button1_Click
                    // refuses an empty wared.
                    this.wared.Text = "";

                    // Must follow the assignment to num, because shift_balance and ShiftKzCode
                    // read num.Text.
                    double shift_balance_val = shift_balance();
                    // Example: kz "1000" and a balance of 420 show "1,420". N0 rounds to whole
                    // units and groups digits in the current culture.
                    this.egmaly.Text = (double.Parse(kz.Text) + shift_balance_val).ToString("N0");
                    this.ad.Text = DB.GetData("select count(invoice_id) from invoice_sale where shift='" + ShiftNumber(this.num.Text) + "'   ").Rows[0][0].ToString();
                }
            }
        }
        /// <summary>
        /// Storing the end text in end_w moves the shift out of the end_w = '0' set that Load and
        /// the selection handler search. The button is hidden, and button1_Click calls this handler
        /// with null arguments.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            // The grouped wared and egmaly texts go through ConvertToDouble, so "1,420" is stored
            // as 1420.
            DB.Run("update shift set end_w ='" + this.end.Text + "' , wared ='" + ConvertToDouble(this.wared.Text) + "', TotalBalance='" +
                ConvertToDouble(this.egmaly.Text) + "' where id = " + ShiftNumber(this.num.Text) + " ", false);
            MessageBox.Show("تم اغلاق الورديه بنجاح");

        }
        /// <summary>
        /// Strips commas and parses with NumberStyles.Any in the invariant culture, so "2,500.75"
        /// gives 2500.75. Empty or other text throws FormatException.
        /// </summary>
        double ConvertToDouble(string formattedText)
        {
            string unformattedText = formattedText.Replace(",", "");
            if (double.TryParse(unformattedText, NumberStyles.Any, CultureInfo.InvariantCulture, out double result))
            {
                return result;
            }
            throw new FormatException("The input string is not in a valid format.");
        }
        /// <summary>
        /// Draws the text in Arial 20 bold at (10, 80) on a white 500 by 600 bitmap and saves it as
        /// PNG. Only line breaks in the text start new lines, and whatever falls outside the bitmap
        /// is not shown.
        /// </summary>
        static void CreateImageWithText(string text, string imagePath)
        {
            int width = 500;  // Set the image width
            int height = 600;  // Set the image height

            using (Bitmap bmp = new Bitmap(width, height))
            using (Graphics gfx = Graphics.FromImage(bmp))
            using (Font font = new System.Drawing.Font("Arial", 20, FontStyle.Bold))
            using (Brush brush = new SolidBrush(Color.Black))
            {
                gfx.Clear(Color.White);
                gfx.DrawString(text, font, brush, new PointF(10, 80));
                bmp.Save(imagePath, System.Drawing.Imaging.ImageFormat.Png);
            }
        }
        /// <summary>
        /// Saves body as an image named after subject in Daily_Reports under the application
        /// folder, then selects it in Explorer. It then opens the default mail handler through a
        /// mailto link that carries only the recipient, the subject and a fixed body. The report
        /// therefore reaches the mail only if the user adds the image.
        /// </summary>
        private void send_Email(string recipient, string subject, string body)
        {

            // save a png file
            string documentsPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Daily_Reports");
           
                string imagePath = Path.Combine(documentsPath, subject + ".png");
                // Create the directory if it doesn't exist
                if (!Directory.Exists(documentsPath))
                {
                    Directory.CreateDirectory(documentsPath);
                }
                CreateImageWithText(body, imagePath);

            Process.Start("explorer.exe", $"/select,\"{imagePath}\"");
            // From here on, body is the fixed line for the mail; the report text went only into
            // the image.
            body = "يرجى مراجعة تقرير اقفال الوردية";
            // Blocks the UI thread for two seconds before the mail handler is started.
            Thread.Sleep(2000);
            string mailto = $"mailto:{recipient}?subject={Uri.EscapeDataString(subject)}&body={Uri.EscapeDataString(body)}";
            Process.Start(new ProcessStartInfo(mailto) { UseShellExecute = true });
        }
        /// <summary>
        /// Runs only with a user selected and wared filled. The shift is closed in the table first,
        /// then the summary is printed, and the remaining steps depend on the settings rows it
        /// reads.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (this.user.SelectedIndex >= 0)
            {
                if (this.wared.Text.Length > 0)
                {
                    if (MessageBox.Show("هل انت متأكد من اغلاق وطباعة الوردية", "تنبيه", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        button3_Click(null, null);
                        printer_name = DorbeRio.Properties.Settings.Default.CasherPr;
                        printDocument1.PrinterSettings.PrinterName = printer_name;
                        // Rendering the page runs printDocument1_PrintPage, which fills report
                        // before send_Email reads it below.
                        printDocument1.Print();
                        button3.Enabled = true;
                        // The transfer and the shortfall go to the closed shift, its user and its
                        // cash box, which may be another user's than the one logged in.
                        string shift = ShiftNumber(num.Text), kzCode = ShiftKzCode(), kzName = DB.GetKznaName(kzCode);
                        var notes = "مبلغ اغلاق وردية رقم "+shift+" للمستخدم "+user.Text+ " تم تحويله من الخزنة "+kzName;
                        // Throws if the setting row is missing or its value is not a number.
                        var min_balance = double.Parse(DB.GetData("select value from setting where name = 'Min_Kz_Balance' ").Rows[0][0].ToString());
                        // Example: wared "2,500" and a minimum of 500 give 2000 to move out of the
                        // shift's cash box. A result of 0 or less moves nothing.
                        var transfer_amount = double.Parse(wared.Text) - min_balance;
                        var ReportEmail = DB.GetData("select value from setting where name = 'ReportEmail' ").Rows[0][0].ToString();
                        string subject = $"اغلاق وردية رقم {shift} للمستخدم {user.Text}";
                        // The setting value must read True or False for bool.Parse, or the close
                        // stops here with an exception after the shift is already closed and
                        // printed.
                        if (bool.Parse(DB.GetData("select value from setting where name = 'IsSendEmail' ").Rows[0][0].ToString()))
                        {
                            send_Email(ReportEmail, subject, report);
                        }

                        // Transfers go to cash box "0", so a shift already on "0" gets neither a
                        // transfer nor a shortfall row.
                        if (kzCode != "0")
                        {
                            if(transfer_amount > 0)
                            kz_tahweel(transfer_amount, kzCode, "0", notes, shift);
                            // Counted minus expected. Example: wared 1,300 against egmaly 1,420
                            // gives -120, and a solf row of 120 is added for this user and shift.
                            var diff = double.Parse(wared.Text) - double.Parse(egmaly.Text);
                            if (diff < 0)
                            {
                                MessageBox.Show("الرصيد الحالي أقل من الرصيد المطلوب");
                                notes = $"خصم فرق مبلغ اغلاق وردية رقم {shift}للمستخدم {user.Text} تم تحويله من الخزنة  {kzName}";
                                DB.Run("insert into solf (name,mplg,dat,byan,branch_cod,kz,time,Shift_Id) values ('" + user.Text + "' ,'" + -diff + "' ,'" + DateTime.Now.ToString("yyyy/MM/dd").Replace('-', '/') + "' ,'" + notes + "' ," + frmlogin.branch.ToString() + ",'" + kzCode + "'," + this.timeNow + " , "+shift+")", true);
                            }
                        }
                        if (chk_PrintItems.Checked) {
                        // Uses num.Text as it is now, which for the combo path is the id of the
                        // shift just closed.
                        DataTable itemsTable = ItemSaleByShift(num.Text);
                            DorbeRio.PrintReports.ShiftReportPrinter printer = new DorbeRio.PrintReports.ShiftReportPrinter(itemsTable, false, DorbeRio.Properties.Settings.Default.CasherPr, num.Text, user.Text, "الصندوق الرئيسي", start.Text, end.Text);
                            printer.Print();
                        }


                        if (chk_printDelivery.Checked)
                        {
                            // Only the delivery invoices of branch 1.
                            var deliveryTable = GetDeliverySalesByShift(num.Text, true, 1);
                            var deliveryPrinter = new DorbeRio.PrintReports.DeliveryShiftReportPrinter(deliveryTable, false, Properties.Settings.Default.CasherPr, num.Text, user.Text, "الصندوق الرئيسي", start.Text, end.Text);
                            deliveryPrinter.Print();
                        }
                        // Restarts the application, so no later code in this form runs after it.
                        Application.Restart();
                    }
                }
                else
                {
                    // Reached when no counted amount was typed; focus moves to wared.
                    MessageBox.Show("يجب ادخال الرصيد الحالي");
                    this.wared.Focus();
                }
            }
        }
        public string timeNow
        {
            get
            {
                // Each read creates a new DB object and returns its timeNow.
                return new DB().timeNow;
            }
        }
        /// <summary>
        /// Adds one kz_tahweel row moving mplg from cash box men to ela, with today's date and the
        /// shift id. button1_Click calls it with the shift's cash box and "0".
        /// </summary>
        private void kz_tahweel(double mplg, string men, string ela, string byan, string shiftID)
        {
            DB.Run("INSERT INTO [dbo].[kz_tahweel] ([mplg] ,[men] ,[ela] ,[date] ,[time] ,[byan] ,[Shift_ID]) VALUES (" + mplg + ",'" + men + "' ,'" + ela + "','" + DateTime.Now.ToString("yyyy/MM/dd") + "' ," + this.timeNow + " ,'" + byan + "' ,'" + shiftID + "')", false);
        }
        /// <summary>
        /// Draws one page of summary lines and keeps the same lines in report for send_Email.
        /// HasMorePages is never set, so printing stops after this page.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {

            int chars = 0;
            float leftMargin = 5;
            Font printFont = new Font("Arial",  8, FontStyle.Bold);
            Font printFont3 = new Font("Arial", 12, FontStyle.Bold);
            Font printFont2 = new Font("Arial", 10, FontStyle.Bold);
            // The amount transferred: the counted balance less the cash box's minimum balance.
            double diff = double.Parse(wared.Text) - double.Parse(DB.GetData("select value from setting where name = 'Min_Kz_Balance' ").Rows[0][0].ToString());
            // A counted amount below the minimum moves nothing, so the printed transfer is 0, not
            // a negative number.
            if (diff < 0)
                diff = 0;
            string name_comp = DB.GetData("select mycompany_name from mycompany").Rows[0][0].ToString();
            string str1 = "حساب الوردية رقم:  " + num.Text;
            string str2 = "اسم المستخدم  :  " + user.Text;
            string str3 = "البداية: " + start.Text;
            string str4 = "الرصيد الافتتاحي:" + double.Parse(kz.Text).ToString("N2");
            string str5 = "النهاية: " + end.Text;
            string str6 = "الرصيد الفعلي: " + double.Parse(wared.Text).ToString("N2");
            string str7 = "وارد شحن: " + mkn2.Text;
            string str8 = "المبلغ المطلوب: " + double.Parse(egmaly.Text).ToString("N2");
            string str9 = "اجمالي المبلغ المنقول: " + diff.ToString("N2");
            string str10 = "عدد الفواتير: " + ad.Text;

            SizeF size1 = e.Graphics.MeasureString(name_comp, printFont3);
            SizeF size2 = e.Graphics.MeasureString(str1, printFont3);
            SizeF size3 = e.Graphics.MeasureString(str2, printFont);
            SizeF size4 = e.Graphics.MeasureString(str3, printFont);
            SizeF size5 = e.Graphics.MeasureString(str4, printFont);
            SizeF size6 = e.Graphics.MeasureString(str5, printFont);
            SizeF size7 = e.Graphics.MeasureString(str6, printFont);
            SizeF size8 = e.Graphics.MeasureString(str7, printFont);
            SizeF size9 = e.Graphics.MeasureString(str8, printFont);
            SizeF size10 = e.Graphics.MeasureString(str9, printFont);
            SizeF size11 = e.Graphics.MeasureString(str10, printFont);
            float size_right = 5;

            // (W - w + 120) / 2 places the text 60 points right of centre. With a page width of
            // 300 and a text width of 100, x is 160.
            e.Graphics.DrawString(name_comp, printFont3, Brushes.Black, (e.PageBounds.Width - size1.Width + 120) / 2, leftMargin * 4); //header
            e.Graphics.DrawString(str1, printFont3, Brushes.Black, (e.PageBounds.Width - size2.Width + 120) / 2, leftMargin * 8); //header

            // The lines below align to the right edge with a 5-point gap, and each sits 20 points
            // under the one before.
            e.Graphics.DrawString(str2, printFont, Brushes.Black, e.PageBounds.Width - size3.Width - size_right, leftMargin * 12); //header
            e.Graphics.DrawString(str3, printFont, Brushes.Black, e.PageBounds.Width - size4.Width - size_right, leftMargin * 16); //header
            e.Graphics.DrawString(str4, printFont, Brushes.Black, e.PageBounds.Width - size5.Width - size_right, leftMargin * 20); //header
            e.Graphics.DrawString(str5, printFont, Brushes.Black, e.PageBounds.Width - size6.Width - size_right, leftMargin * 24); //header
            e.Graphics.DrawString(str6, printFont, Brushes.Black, e.PageBounds.Width - size7.Width - size_right, leftMargin * 28); //header
            e.Graphics.DrawString(str8, printFont, Brushes.Black, e.PageBounds.Width - size9.Width - size_right, leftMargin * 32); //header
            e.Graphics.DrawString(str9, printFont, Brushes.Black, e.PageBounds.Width - size10.Width - size_right, leftMargin * 36); //header
            e.Graphics.DrawString(str10, printFont, Brushes.Black, e.PageBounds.Width - size11.Width - size_right, leftMargin * 40); //header

            // Holds the same lines drawn on the page, in the same order.
            report = name_comp + Environment.NewLine +
                str1 + Environment.NewLine +
                str2 + Environment.NewLine +
                str3 + Environment.NewLine +
                str4 + Environment.NewLine +
                str5 + Environment.NewLine +
                str6 + Environment.NewLine +
                str8 + Environment.NewLine +
                str9 + Environment.NewLine +
                str10;
            // The fonts are created on each page call and freed here once drawing is done.
            printFont.Dispose(); printFont3.Dispose(); printFont2.Dispose();
        }
        /// <summary>
        /// Enter loads any shift by id, open or closed. Non-numeric text makes ShiftNumber throw,
        /// and an unknown id returns without changes.
        /// </summary>
        private void num_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                string shift = ShiftNumber(this.num.Text);
                DataTable taq = DB.GetData("select * from shift where id= " + shift + " ");
                // A shift number that does not exist leaves the screen as it is.
                if (taq.Rows.Count == 0)
                    return;
                // May raise user_SelectedIndexChanged, which reloads from the user's open shift;
                // the lines below then overwrite those fields.
                this.user.SelectedValue = taq.Rows[0][1].ToString();
                this.start.Text = taq.Rows[0][2].ToString();
                this.end.Text = DateTime.Now.ToString("yyyy/MM/dd hh:mm tt");
                this.kz.Text = taq.Rows[0][4].ToString();
                // Prefills the counted amount with the shift's sale credits, and egmaly becomes kz
                // plus that sum. This differs from the combo path, which uses shift_balance.
                this.wared.Text = DB.GetData("select isnull(sum(CONVERT(float,Creditor)),0) from invoice_sale where shift='"+shift+@"'    ").Rows[0][0].ToString();
                // Matches invoices whose time column equals the shift number.
                this.eg.Text = DB.GetData("select isnull(sum(CONVERT(float,Creditor)),0) from invoice_sale where time='" + shift + @"'  ").Rows[0][0].ToString();
                this.egmaly.Text = (double.Parse(kz.Text) + double.Parse(wared.Text)).ToString();
                this.ad.Text = DB.GetData("select count(invoice_id) from invoice_sale where shift='" + shift + "'   ").Rows[0][0].ToString();
            }
        }
        /// <summary>
        /// Allows digits, one decimal point and comma grouping in the invariant culture, with no
        /// sign. "1,234.5" passes and "1.2.3" fails.
        /// </summary>
        private bool IsValidDouble(string input)
        {
            // allow empty as a valid input
            if (string.IsNullOrEmpty(input)) return true;

            NumberStyles styles = NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands;
            return double.TryParse(input, styles, CultureInfo.InvariantCulture, out double _);
        }
        /// <summary>
        /// Regroups wared as it is typed. Assigning Text runs this handler again with the grouped
        /// text, whose commas are stripped again, so it yields the same result.
        /// </summary>
        private void wared_TextChanged(object sender, EventArgs e)
        {
            TextBox textBox = sender as TextBox;
            string input = textBox.Text;

            if (string.IsNullOrEmpty(input))
            {
                textBox.Text = "";
                return;
            }

            // Remove existing commas before processing
            string cleanedInput = new string(input.Where(c => char.IsDigit(c) || c == '.').ToArray());

            // Ensure only one decimal point
            int decimalPointIndex = cleanedInput.IndexOf('.');
            if (decimalPointIndex != -1)
            {
                // Keeps the first point and drops any later ones, so "1.2.3" becomes "1.23".
                cleanedInput = cleanedInput.Substring(0, decimalPointIndex + 1) +
                                new string(cleanedInput.Substring(decimalPointIndex + 1).Where(char.IsDigit).ToArray());
            }

            // A lone "." is one input that reaches this branch: it does not parse, so the last
            // character is removed.
            if (!IsValidDouble(cleanedInput))
            {
                MessageBox.Show("Invalid input! Only numbers and a single decimal point are allowed.", "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBox.Text = cleanedInput.Remove(cleanedInput.Length - 1);
                textBox.SelectionStart = textBox.Text.Length;
                return;
            }

            // Format number for display
            if (double.TryParse(cleanedInput, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out double number))
            {
                // Check if the original input has a decimal point
                bool hasDecimalPoint = cleanedInput.Contains('.');

                // Format the number based on whether it has a decimal point
                string formattedText;
                if (hasDecimalPoint)
                {
                    // The whole part grouped, and the decimals as typed so far, so more can follow
                    formattedText = Math.Floor(number).ToString("N0", CultureInfo.InvariantCulture) + cleanedInput.Substring(decimalPointIndex);
                }
                else
                {
                    // Otherwise, display as an integer
                    formattedText = number.ToString("N0", CultureInfo.InvariantCulture);
                }

                textBox.Text = formattedText;
                textBox.SelectionStart = textBox.Text.Length;
            }
            else
                textBox.Text = cleanedInput;
        }
        /// <summary>
        /// Prints the item report of the shift in num to the printer named XP-80C, passing true
        /// where button1_Click passes false.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            DataTable itemsTable = ItemSaleByShift(num.Text);
            DorbeRio.PrintReports.ShiftReportPrinter printer = new DorbeRio.PrintReports.ShiftReportPrinter(itemsTable, true, "XP-80C", num.Text, user.Text, "صندوق 1", start.Text, end.Text);
            printer.Print();
        }
        /// <summary>
        /// Sums item_oute as ad and item_total as ser per item name over sale lines. It finds the
        /// lines by joining them to invoice_sale on invoice_number for the given shift, and rounds
        /// both sums to three decimals.
        /// </summary>
        DataTable ItemSaleByShift(string shift, bool TimeFilter = false)
        {
            string query = $@"
            SELECT 
                item_name, 
                ROUND(SUM(CONVERT(float, item_oute)), 3) AS ad, 
                ROUND(SUM(CONVERT(float, item_total)), 3) AS ser
            FROM invoice 
            INNER JOIN invoice_sale 
                ON invoice.invoice_number = invoice_sale.invoice_number
            WHERE invoice.invoice_type = 'sale'
              AND invoice_sale.shift = {ShiftNumber(shift)}
            GROUP BY item_name";
            return DB.GetData(query);
        }
        /// <summary>
        /// Groups the shift's sale invoices by the employee in delegate_cod, giving a count, the
        /// invoice totals and the delivery fees. An invoice_total that ISNUMERIC rejects adds 0,
        /// and commas are removed before the cast. deliveryOnly filters on nots, and a null branch
        /// drops the branch filter. The inner join leaves out invoices with no matching employee.
        /// </summary>
        public DataTable GetDeliverySalesByShift(string shift, bool deliveryOnly = true, int? branch = null)
        {
            string query = $@"
SELECT
    e.employee_name AS [الدليفري],
    COUNT(*)        AS [عدد الفواتير],
    ROUND(SUM(CASE WHEN ISNUMERIC(s.invoice_total)=1 
                   THEN CAST(REPLACE(s.invoice_total, ',', '') AS float) 
                   ELSE 0 END), 3) AS [اجمالي الفواتير],
    ROUND(SUM(ISNULL(s.DeliveryFee, 0)), 3) AS [اجمالي التوصيل]
FROM invoice_sale s
INNER JOIN employee e ON e.employee_cod = s.delegate_cod
WHERE s.shift = {ShiftNumber(shift)}
  AND s.invoice_type = 'sale'
{(deliveryOnly ? "  AND s.nots = 'دليفري' " : "")}{(branch.HasValue ? $"  AND s.branch_cod = {branch.Value} " : "")}
GROUP BY e.employee_name
ORDER BY e.employee_name;";
            return DB.GetData(query);
        }

        /// <summary>
        /// Prints the delivery report of branch 1 to XP-80C, passing true where button1_Click
        /// passes false.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            DataTable table = GetDeliverySalesByShift(num.Text, true, 1);

            var printer = new DeliveryShiftReportPrinter(
                table,
                true,
                "XP-80C",
                num.Text,
                user.Text,
                "الصندوق الرئيسي",
                start.Text,
                end.Text
            );

            printer.Print();
        }

   
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the layout and wires the events: user selection, wared typing, num Enter key,
        /// both buttons, page printing and Load. egmaly masks its text with '*'. button3 is hidden,
        /// and both print checkboxes start checked. The mkn boxes, eg and their labels sit beyond
        /// the 419-pixel client width.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frm_shift));
            user = new ComboBox();
            ad = new TextBox();
            egmaly = new TextBox();
            end = new TextBox();
            label10 = new Label();
            label8 = new Label();
            wared = new TextBox();
            label4 = new Label();
            num = new TextBox();
            label5 = new Label();
            start = new TextBox();
            label6 = new Label();
            mkn3 = new TextBox();
            mkn2 = new TextBox();
            mkn1 = new TextBox();
            mkn = new TextBox();
            kz = new TextBox();
            label3 = new Label();
            label1 = new Label();
            button1 = new Button();
            button3 = new Button();
            label14 = new Label();
            label12 = new Label();
            label13 = new Label();
            label11 = new Label();
            label2 = new Label();
            label7 = new Label();
            eg = new TextBox();
            label9 = new Label();
            printPreviewDialog1 = new PrintPreviewDialog();
            printDocument1 = new PrintDocument();
            chk_PrintItems = new CheckBox();
            chk_printDelivery = new CheckBox();
            SuspendLayout();
            // 
            // user
            // 
            user.DropDownStyle = ComboBoxStyle.DropDownList;
            user.FormattingEnabled = true;
            user.Location = new Point(223, 122);
            user.Name = "user";
            user.RightToLeft = RightToLeft.Yes;
            user.Size = new Size(187, 27);
            user.TabIndex = 82;
            user.TabStop = false;
            user.SelectedIndexChanged += user_SelectedIndexChanged;
            // 
            // ad
            // 
            ad.BackColor = Color.FromArgb(255, 224, 192);
            ad.Location = new Point(12, 313);
            ad.Name = "ad";
            ad.ReadOnly = true;
            ad.Size = new Size(185, 26);
            ad.TabIndex = 74;
            ad.TextAlign = HorizontalAlignment.Center;
            // 
            // egmaly
            // 
            egmaly.BackColor = Color.FromArgb(255, 255, 128);
            egmaly.Location = new Point(223, 313);
            egmaly.Name = "egmaly";
            egmaly.PasswordChar = '*';
            egmaly.ReadOnly = true;
            egmaly.Size = new Size(187, 26);
            egmaly.TabIndex = 73;
            egmaly.TextAlign = HorizontalAlignment.Center;
            // 
            // end
            // 
            end.BackColor = Color.White;
            end.Location = new Point(223, 246);
            end.Name = "end";
            end.ReadOnly = true;
            end.Size = new Size(187, 26);
            end.TabIndex = 72;
            end.TextAlign = HorizontalAlignment.Center;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.BackColor = Color.Transparent;
            label10.ForeColor = Color.FromArgb(255, 255, 192);
            label10.Location = new Point(126, 291);
            label10.Name = "label10";
            label10.Size = new Size(71, 19);
            label10.TabIndex = 81;
            label10.Text = "عدد الفواتير";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.BackColor = Color.Transparent;
            label8.ForeColor = Color.FromArgb(255, 255, 192);
            label8.Location = new Point(313, 291);
            label8.Name = "label8";
            label8.Size = new Size(93, 19);
            label8.TabIndex = 80;
            label8.Text = "اجمالي المطلوب";
            // 
            // wared
            // 
            wared.BackColor = Color.White;
            wared.Location = new Point(12, 246);
            wared.Name = "wared";
            wared.Size = new Size(185, 26);
            wared.TabIndex = 71;
            wared.TextAlign = HorizontalAlignment.Center;
            wared.TextChanged += wared_TextChanged;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.BackColor = Color.Transparent;
            label4.ForeColor = Color.FromArgb(255, 255, 192);
            label4.Location = new Point(331, 224);
            label4.Name = "label4";
            label4.Size = new Size(77, 19);
            label4.TabIndex = 79;
            label4.Text = "نهاية الوردية";
            // 
            // num
            // 
            num.BackColor = Color.White;
            num.Location = new Point(12, 122);
            num.Name = "num";
            num.RightToLeft = RightToLeft.Yes;
            num.Size = new Size(185, 26);
            num.TabIndex = 70;
            num.TextAlign = HorizontalAlignment.Center;
            num.KeyDown += num_KeyDown;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.BackColor = Color.Transparent;
            label5.ForeColor = Color.FromArgb(255, 255, 192);
            label5.Location = new Point(128, 100);
            label5.Name = "label5";
            label5.Size = new Size(69, 19);
            label5.TabIndex = 77;
            label5.Text = "رقم الوردية";
            // 
            // start
            // 
            start.BackColor = Color.White;
            start.Location = new Point(223, 181);
            start.Name = "start";
            start.ReadOnly = true;
            start.Size = new Size(187, 26);
            start.TabIndex = 69;
            start.TextAlign = HorizontalAlignment.Center;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.BackColor = Color.Transparent;
            label6.ForeColor = Color.FromArgb(255, 255, 192);
            label6.Location = new Point(329, 100);
            label6.Name = "label6";
            label6.Size = new Size(81, 19);
            label6.TabIndex = 76;
            label6.Text = "اسم المستخدم";
            // 
            // mkn3
            // 
            mkn3.BackColor = Color.White;
            mkn3.Location = new Point(519, 288);
            mkn3.Name = "mkn3";
            mkn3.ReadOnly = true;
            mkn3.RightToLeft = RightToLeft.Yes;
            mkn3.Size = new Size(75, 26);
            mkn3.TabIndex = 75;
            mkn3.Text = "0";
            mkn3.TextAlign = HorizontalAlignment.Center;
            // 
            // mkn2
            // 
            mkn2.BackColor = Color.White;
            mkn2.Location = new Point(603, 288);
            mkn2.Name = "mkn2";
            mkn2.ReadOnly = true;
            mkn2.RightToLeft = RightToLeft.Yes;
            mkn2.Size = new Size(75, 26);
            mkn2.TabIndex = 68;
            mkn2.Text = "0";
            mkn2.TextAlign = HorizontalAlignment.Center;
            // 
            // mkn1
            // 
            mkn1.BackColor = Color.White;
            mkn1.Location = new Point(519, 223);
            mkn1.Name = "mkn1";
            mkn1.ReadOnly = true;
            mkn1.RightToLeft = RightToLeft.Yes;
            mkn1.Size = new Size(75, 26);
            mkn1.TabIndex = 67;
            mkn1.Text = "0";
            mkn1.TextAlign = HorizontalAlignment.Center;
            // 
            // mkn
            // 
            mkn.BackColor = Color.White;
            mkn.Location = new Point(603, 223);
            mkn.Name = "mkn";
            mkn.ReadOnly = true;
            mkn.RightToLeft = RightToLeft.Yes;
            mkn.Size = new Size(75, 26);
            mkn.TabIndex = 66;
            mkn.Text = "0";
            mkn.TextAlign = HorizontalAlignment.Center;
            // 
            // kz
            // 
            kz.BackColor = Color.White;
            kz.Location = new Point(12, 181);
            kz.Name = "kz";
            kz.ReadOnly = true;
            kz.RightToLeft = RightToLeft.Yes;
            kz.Size = new Size(185, 26);
            kz.TabIndex = 65;
            kz.TextAlign = HorizontalAlignment.Center;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.BackColor = Color.Transparent;
            label3.ForeColor = Color.FromArgb(255, 255, 192);
            label3.Location = new Point(331, 159);
            label3.Name = "label3";
            label3.Size = new Size(75, 19);
            label3.TabIndex = 78;
            label3.Text = "بداية الوردية";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.BackColor = Color.Transparent;
            label1.ForeColor = Color.FromArgb(255, 255, 192);
            label1.Location = new Point(85, 224);
            label1.Name = "label1";
            label1.Size = new Size(111, 19);
            label1.TabIndex = 58;
            label1.Text = "رصيد الخزنة الفعلي";
            // 
            // button1
            // 
            button1.BackColor = Color.White;
            button1.ForeColor = Color.FromArgb(0, 64, 0);
            button1.Location = new Point(123, 345);
            button1.Name = "button1";
            button1.Size = new Size(183, 28);
            button1.TabIndex = 57;
            button1.TabStop = false;
            button1.Text = "إغلاق وطباعة الوردية";
            button1.UseVisualStyleBackColor = false;
            button1.Click += button1_Click;
            // 
            // button3
            // 
            button3.BackColor = Color.White;
            button3.ForeColor = Color.Maroon;
            button3.Location = new Point(407, 376);
            button3.Name = "button3";
            button3.Size = new Size(187, 28);
            button3.TabIndex = 56;
            button3.TabStop = false;
            button3.Text = "اغلاق الورديه";
            button3.UseVisualStyleBackColor = false;
            button3.Visible = false;
            button3.Click += button3_Click;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.BackColor = Color.Transparent;
            label14.ForeColor = Color.FromArgb(255, 255, 192);
            label14.Location = new Point(541, 266);
            label14.Name = "label14";
            label14.Size = new Size(36, 19);
            label14.TabIndex = 64;
            label14.Text = "014";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.BackColor = Color.Transparent;
            label12.ForeColor = Color.FromArgb(255, 255, 192);
            label12.Location = new Point(625, 266);
            label12.Name = "label12";
            label12.Size = new Size(36, 19);
            label12.TabIndex = 63;
            label12.Text = "013";
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.BackColor = Color.Transparent;
            label13.ForeColor = Color.FromArgb(255, 255, 192);
            label13.Location = new Point(541, 201);
            label13.Name = "label13";
            label13.Size = new Size(36, 19);
            label13.TabIndex = 62;
            label13.Text = "014";
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.BackColor = Color.Transparent;
            label11.ForeColor = Color.FromArgb(255, 255, 192);
            label11.Location = new Point(625, 201);
            label11.Name = "label11";
            label11.Size = new Size(36, 19);
            label11.TabIndex = 61;
            label11.Text = "013";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.BackColor = Color.Transparent;
            label2.Font = new Font("Microsoft Sans Serif", 20.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label2.ForeColor = Color.FromArgb(255, 255, 192);
            label2.Location = new Point(117, 27);
            label2.Name = "label2";
            label2.Size = new Size(198, 31);
            label2.TabIndex = 59;
            label2.Text = "اغلاق وردية مستخدم";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.BackColor = Color.Transparent;
            label7.ForeColor = Color.FromArgb(255, 255, 192);
            label7.Location = new Point(72, 159);
            label7.Name = "label7";
            label7.Size = new Size(125, 19);
            label7.TabIndex = 60;
            label7.Text = "رصيد الخزنة الافتتاحي";
            // 
            // eg
            // 
            eg.BackColor = Color.FromArgb(128, 255, 128);
            eg.Location = new Point(519, 365);
            eg.Name = "eg";
            eg.ReadOnly = true;
            eg.Size = new Size(112, 26);
            eg.TabIndex = 83;
            eg.Text = "0";
            eg.TextAlign = HorizontalAlignment.Center;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.BackColor = Color.Transparent;
            label9.ForeColor = Color.FromArgb(255, 255, 192);
            label9.Location = new Point(578, 343);
            label9.Name = "label9";
            label9.Size = new Size(53, 19);
            label9.TabIndex = 84;
            label9.Text = "الاجمالي";
            // 
            // printPreviewDialog1
            // 
            printPreviewDialog1.AutoScrollMargin = new Size(0, 0);
            printPreviewDialog1.AutoScrollMinSize = new Size(0, 0);
            printPreviewDialog1.ClientSize = new Size(400, 300);
            printPreviewDialog1.Document = printDocument1;
            printPreviewDialog1.Enabled = true;
            printPreviewDialog1.Icon = (Icon)resources.GetObject("printPreviewDialog1.Icon");
            printPreviewDialog1.Name = "printPreviewDialog1";
            printPreviewDialog1.Visible = false;
            // 
            // printDocument1
            // 
            printDocument1.PrintPage += printDocument1_PrintPage;
            // 
            // chk_PrintItems
            // 
            chk_PrintItems.AutoSize = true;
            chk_PrintItems.Checked = true;
            chk_PrintItems.CheckState = CheckState.Checked;
            chk_PrintItems.Location = new Point(263, 381);
            chk_PrintItems.Name = "chk_PrintItems";
            chk_PrintItems.RightToLeft = RightToLeft.Yes;
            chk_PrintItems.Size = new Size(147, 23);
            chk_PrintItems.TabIndex = 85;
            chk_PrintItems.Text = "طباعة مبيعات الأصناف";
            chk_PrintItems.UseVisualStyleBackColor = true;
            // 
            // chk_printDelivery
            // 
            chk_printDelivery.AutoSize = true;
            chk_printDelivery.Checked = true;
            chk_printDelivery.CheckState = CheckState.Checked;
            chk_printDelivery.Location = new Point(50, 381);
            chk_printDelivery.Name = "chk_printDelivery";
            chk_printDelivery.RightToLeft = RightToLeft.Yes;
            chk_printDelivery.Size = new Size(146, 23);
            chk_printDelivery.TabIndex = 88;
            chk_printDelivery.Text = "طباعة مبيعات الدليفري";
            chk_printDelivery.UseVisualStyleBackColor = true;
            // 
            // frm_shift
            // 
            AutoScaleDimensions = new SizeF(10F, 19F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.SteelBlue;
            ClientSize = new Size(419, 411);
            Controls.Add(chk_printDelivery);
            Controls.Add(chk_PrintItems);
            Controls.Add(eg);
            Controls.Add(label9);
            Controls.Add(user);
            Controls.Add(ad);
            Controls.Add(egmaly);
            Controls.Add(end);
            Controls.Add(label10);
            Controls.Add(label8);
            Controls.Add(wared);
            Controls.Add(label4);
            Controls.Add(num);
            Controls.Add(label5);
            Controls.Add(start);
            Controls.Add(label6);
            Controls.Add(mkn3);
            Controls.Add(mkn2);
            Controls.Add(mkn1);
            Controls.Add(mkn);
            Controls.Add(kz);
            Controls.Add(label3);
            Controls.Add(label1);
            Controls.Add(button1);
            Controls.Add(button3);
            Controls.Add(label14);
            Controls.Add(label12);
            Controls.Add(label13);
            Controls.Add(label11);
            Controls.Add(label2);
            Controls.Add(label7);
            Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Margin = new Padding(5, 4, 5, 4);
            MaximizeBox = false;
            Name = "frm_shift";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "اغلاق وردية";
            Load += frm_shift_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
