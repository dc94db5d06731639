/*
 * Shows one customer's account statement for a date range, and prints it or sends it to a report.
 * On load the range start is set to the first of the current month and the customer list is filled
 * for the logged-in branch. The view button rewrites the stored previous-balance rows to the
 * balance carried in before the start date and fills the grid with the customer's sales rows, plus
 * the purchase rows of a supplier with the same name when one exists. It then writes a running
 * balance into the first grid column and puts the stored opening balance back. Printing draws the
 * grid page by page, keeping its position in the fields i and ix between PrintPage calls.
 * Double-clicking a row opens the invoice form picked by that row's statement text.
 */
using Microsoft.Reporting.WinForms;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DorbeRio
{
    public partial class frmCustomerRreport : Form
    {
        public frmCustomerRreport()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Embedded report resource name, set by button6_Click just before it is loaded; it is
        /// static, so every instance of this form shares it.
        /// </summary>
        public static string rep;

        private void frmCustomerRreport_Load(object sender, EventArgs e)
        {
            // The start date's time is midnight, but only its date part matters, because every
            // query formats it as yyyy/MM/dd.
            from_date.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            // The query returns code and name for the customers of the logged-in branch; the
            // handlers below read customer_name.SelectedValue as the customer code.
            DB.fillcomp("select customers_cod,customers_name from customers  where branch_cod=" + frmlogin.branch + "", customer_name, 1);
        }

        private void customer_name_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Moves input focus to the combo box whenever the selection changes.
            if (customer_name.Focus())
            {
            }
        }

        /// <summary>
        /// Copies the grid's rows into a new DataTable and shows them in frmPrintCustomerReport
        /// through a local RDLC report, together with the date range and customer name.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {

            DataTable dataTable = new DataTable();

            // The table's columns get their own names; the loop fills each one from the grid
            // column named there.
            dataTable.Columns.Add("rsed");
            dataTable.Columns.Add("date");
            dataTable.Columns.Add("daen");
            dataTable.Columns.Add("mden");
            dataTable.Columns.Add("byan");
            dataTable.Columns.Add("qty");
            dataTable.Columns.Add("notes");



            foreach (DataGridViewRow row in dgv.Rows)
            {

                try
                {

                    // Rows whose first cell holds no running balance are left out, such as the
                    // grid's empty new-row placeholder at the end.
                    if (row.Cells[0].Value == null)
                        continue;
                    DataRow dataRow = dataTable.NewRow();

                    // Any other empty cell makes ToString throw; the catch shows the message and
                    // the row is dropped.
                    dataRow["rsed"] = row.Cells["rsed"].Value.ToString();
                    dataRow["date"] = row.Cells["invoice_date"].Value.ToString();
                    dataRow["daen"] = row.Cells["Creditor"].Value.ToString();
                    dataRow["mden"] = row.Cells["debtor"].Value.ToString();
                    dataRow["byan"] = row.Cells["status"].Value.ToString();
                    dataRow["qty"] = row.Cells["qty"].Value.ToString();
                    dataRow["notes"] = row.Cells["notes"].Value.ToString();


                    dataTable.Rows.Add(dataRow);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: " + ex.Message);
                }
            }


            // A "/" in a .NET format string prints the culture's date separator, so a culture that
            // uses "-" would give 2024-05-01; the Replace turns it back into 2024/05/01.
            ReportParameter dateParameter = new ReportParameter("DateFrom", from_date.Value.ToString("yyyy/MM/dd").Replace('-', '/'));
            ReportParameter dateParameterTo = new ReportParameter("DateTo", to_date.Value.ToString("yyyy/MM/dd").Replace('-', '/'));
            ReportParameter dateParameterCustomer = new ReportParameter("Customer", customer_name.Text);
            // The data source is registered under the name DataSet1, so the report has to read its
            // data from a dataset with that name.
            ReportDataSource reportDataSource = new ReportDataSource("DataSet1", dataTable);
            frmPrintCustomerReport frm = new frmPrintCustomerReport();
            rep = "DorbeRio.Report18.rdlc";
            // Reset drops any report definition the viewer already holds, so the embedded resource
            // set next is loaded fresh.
            frm.reportViewer1.Reset();
            frm.reportViewer1.LocalReport.ReportEmbeddedResource = rep;
            frm.reportViewer1.LocalReport.DataSources.Clear();
            frm.reportViewer1.LocalReport.DataSources.Add(reportDataSource);
            // Parameters go in after the data source and before Refresh, so the first render
            // already shows the range and customer.
            frm.reportViewer1.LocalReport.SetParameters(new ReportParameter[] { dateParameter, dateParameterTo, dateParameterCustomer });
            frm.reportViewer1.LocalReport.Refresh();
            // Shown without blocking, so this form stays usable while the report is open.
            frm.Show();



        }



        /// <summary>
        /// Index of the next grid row to print; it carries over from one PrintPage call to the next
        /// and is reset by button3_Click.
        /// </summary>
        int i = 0;
        /// <summary>
        /// Page counter; it goes up by one on every page printed and feeds the row arithmetic in
        /// PrintPage.
        /// </summary>
        int ix = 1;
        /// <summary>
        /// Draws one page: company name, title, date range and customer, then a table of up to 20
        /// grid rows starting at row i, then the period balance and a footer. Setting HasMorePages
        /// makes the print system call it again for the next page.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Stays false unless the row loop runs out of room and switches it on.
            e.HasMorePages = false;

            int count = 0;
            // y = 40 is both the margin and the line step: company name at 40, title at 80, dates
            // at 120, customer at 160 and the table top at 200.
            float y = 40;
            Font printFont = new Font("Arial", 18, FontStyle.Bold);



            // The company name is the first column of the first mycompany row; the logo, band and
            // footer below come from later columns of that row.
            string companyName = DB.GetData("select mycompany_name from mycompany").Rows[0][0].ToString();
            string reportTitle = "كشف حساب عميل";
            string customerName = "اسم العميل  :  " + customer_name.Text;
            string dateRange = "من يوم :  " + from_date.Value.ToString("yyyy/MM/dd").Replace('-', '/') + "      الى يوم:  " + to_date.Value.ToString("yyyy/MM/dd").Replace('-', '/');


            SizeF size2 = e.Graphics.MeasureString(reportTitle, printFont);
            SizeF size1 = e.Graphics.MeasureString(companyName, printFont);

            SizeF customerNameSize = e.Graphics.MeasureString(customerName, printFont);
            SizeF dateSize = e.Graphics.MeasureString(dateRange, printFont);


            // Centred: x = (page width − text width) / 2; on a page 850 wide, a name 250 wide
            // starts at 300.
            e.Graphics.DrawString(companyName, printFont, Brushes.Black, (e.PageBounds.Width - size1.Width) / 2, y);

            e.Graphics.DrawString(reportTitle, printFont, Brushes.Black, (e.PageBounds.Width - size2.Width) / 2, y * 2);

            // Right-aligned, ending one margin (40) from the right edge of the page.
            e.Graphics.DrawString(dateRange, printFont, Brushes.Black, e.PageBounds.Width - dateSize.Width - y, y * 3);
            e.Graphics.DrawString(customerName, printFont, Brushes.Black, e.PageBounds.Width - customerNameSize.Width - y, y * 4);



            float tableHeight = dgv.Rows.Count * 40;

            // The frame holds the header and the rows left from this page's first row, 20 at most.
            float rowsLeft = dgv.Rows.Count - i;
            // 840 = 21 × 40, the header row plus 20 data rows. Example with 45 grid rows, 44 of
            // them real: page 1 (i = 0) and page 2 (i = 20) get a full frame, and page 3 (i = 40)
            // has 5 left, giving a 200-high frame.
            if (rowsLeft > 21)
            {
                tableHeight = 840;
                rowsLeft -= ix * 21;
            }
            else tableHeight = rowsLeft * 40; ix += 1;

            // Top edge of the table, 200 points down the page.
            float tablegv = y * 5;

            DataTable dataTable = DB.GetData("select * from mycompany");

            // The logo comes from the image bytes in column 5 of mycompany and the band from
            // column 6; the band is drawn 40 high at the table top, behind the header labels.
            using (Image logo = Image.FromStream(new MemoryStream((byte[])dataTable.Rows[0][5])))
                e.Graphics.DrawImage(logo, y, y, y * 5, y * 3 + 30);
            using (Image band = Image.FromStream(new MemoryStream((byte[])dataTable.Rows[0][6])))
                e.Graphics.DrawImage(band, y, y * 5, e.PageBounds.Width - y * 2, 40);



            e.Graphics.DrawRectangle(Pens.Black, y, y * 5, e.PageBounds.Width - y * 2, tableHeight);


            e.Graphics.DrawString("التاريخ", printFont, Brushes.Black, 690, 205);
            e.Graphics.DrawString("دائن", printFont, Brushes.Black, 555, 205);
            e.Graphics.DrawString("مدين", printFont, Brushes.Black, 450, 205);
            e.Graphics.DrawString("بيان", printFont, Brushes.Black, 320, 205);
            e.Graphics.DrawString("عدد", printFont, Brushes.Black, 180, 205);
            e.Graphics.DrawString("رصيد", printFont, Brushes.Black, 70, 205);


            // Column dividers; each column's text below is right-aligned a little inside the
            // divider to its right.
            e.Graphics.DrawLine(Pens.Black, 630, tablegv, 630, tablegv + tableHeight);
            e.Graphics.DrawLine(Pens.Black, 530, tablegv, 530, tablegv + tableHeight);
            e.Graphics.DrawLine(Pens.Black, 420, tablegv, 420, tablegv + tableHeight);
            e.Graphics.DrawLine(Pens.Black, 250, tablegv, 250, tablegv + tableHeight);
            e.Graphics.DrawLine(Pens.Black, 150, tablegv, 150, tablegv + tableHeight);
            


            Font row = new Font("Arial", 14, FontStyle.Bold);


            // Offset below the table top; the first data row is drawn at 205 + 40 = 245, and its
            // separator line at 240.
            float yy = 40;
            // Starts at the row the previous page stopped on, and stops before the grid's last
            // row, the empty new-row placeholder.
            for (; i < dgv.Rows.Count - 1; i++)
            {

                // Cells are read by position: 0 balance, 1 date, 2 creditor, 3 debtor, 4
                // statement, and qty by name. Each value ends at a fixed x, so here it starts at
                // 780 minus its measured width.
                e.Graphics.DrawString(dgv.Rows[i].Cells[1].Value.ToString(),
                                      row, Brushes.Black,
                                     780 - e.Graphics.MeasureString(dgv.Rows[i].Cells[1].Value.ToString(), row).Width,
                                     205 + yy);

                e.Graphics.DrawString(dgv.Rows[i].Cells[2].Value.ToString(),
                                 row, Brushes.Black,
                                620 - e.Graphics.MeasureString(dgv.Rows[i].Cells[2].Value.ToString(), row).Width,
                                205 + yy);
                e.Graphics.DrawString(dgv.Rows[i].Cells[3].Value.ToString(),
                                      row, Brushes.Black,
                                     520 - e.Graphics.MeasureString(dgv.Rows[i].Cells[3].Value.ToString(), row).Width,
                                     205 + yy);
                e.Graphics.DrawString(dgv.Rows[i].Cells[4].Value.ToString(),
                                      row, Brushes.Black,
                                     420 - e.Graphics.MeasureString(dgv.Rows[i].Cells[4].Value.ToString(), row).Width,
                                     205 + yy);
                e.Graphics.DrawString(dgv.Rows[i].Cells["qty"].Value.ToString(),
                                      row, Brushes.Black,
                                     220 - e.Graphics.MeasureString(dgv.Rows[i].Cells["qty"].Value.ToString(), row).Width,
                                     205 + yy);
                e.Graphics.DrawString(dgv.Rows[i].Cells[0].Value.ToString(),
                                      row, Brushes.Black,
                                     125 - e.Graphics.MeasureString(dgv.Rows[i].Cells[0].Value.ToString(), row).Width,
                                     205 + yy);
              

                // Rule line above each row, spanning the page between the margins.
                e.Graphics.DrawLine(Pens.Black, y, tablegv + yy, e.PageBounds.Width - y, tablegv + yy);

                yy += 40;

                count += 1;
                // After 20 rows the next page goes on from the row after this one.
                if (count == 20 && i + 1 < dgv.Rows.Count - 1)
                {
                    e.HasMorePages = true;
                    i++;
                    break;
                }
            }
            // label2 holds the period balance set by button1_Click; it is drawn 60 below the frame
            // on every page, e.g. 840 + 200 + 60 = 1100 on a full page.
            string a = label2.Text;
            float y2 = tableHeight + tablegv + 60;

            e.Graphics.DrawString(a, printFont, Brushes.Black, 780 - (e.Graphics.MeasureString(a, printFont).Width), y2);

            DataTable b = DB.GetData("select * from mycompany");
            string c = b.Rows[0][1].ToString();
            string d = b.Rows[0][2].ToString();
            string f = b.Rows[0][3].ToString();
            string g = b.Rows[0][4].ToString();

            Font footerFont = new Font("Arial", 12, FontStyle.Bold);

            // Footer text is columns 1 to 4 of the first mycompany row, joined with " - " and
            // centred.
            string footer = c + " - " + d + " - " + f + " - " + g;
            SizeF footerSize = e.Graphics.MeasureString(footer, footerFont);

            // The rule sits 60 above the bottom edge of the page and the footer text 40 above it.
            e.Graphics.DrawLine(Pens.Black, y, e.PageBounds.Height - 60, e.PageBounds.Width - y, e.PageBounds.Height - 60);
            e.Graphics.DrawString(footer, footerFont, Brushes.Black, (e.PageBounds.Width - footerSize.Width) / 2, e.PageBounds.Height - 40);
            printFont.Dispose(); row.Dispose(); footerFont.Dispose();
        }

        private void printPreviewDialog1_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the invoice behind a row: the statement prefix picks the kind of invoice, and the
        /// row's full statement text is looked up to find its invoice number.
        /// </summary>
        private void dgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            string a = dgv.CurrentRow.Cells[4].Value.ToString().Trim();
            // The length checks keep Substring in range for short statements; the four prefixes
            // are checked in order and only the first match runs.
            if (a.Length >= 17 && a.Substring(0, 17).ToLower() == "فاتورة مرتجع شراء")
            {
                // Single quotes are doubled so the statement text stays inside the N'…' literal;
                // the first matching invoice_buy row supplies the number.
                string invNum = DB.GetData("select invoice_number   from invoice_buy  where statement = N'" + dgv.CurrentRow.Cells[4].Value.ToString().Replace("'", "''") + "'").Rows[0][0].ToString();
                // The number is handed over through a static field on the list form, and it is
                // cleared once the modal dialog closes.
                frmAllBuyBack.invoice_number_sender = invNum;
                new frmBuybackinvoice().ShowDialog();
                frmAllBuyBack.invoice_number_sender = null;
            }
            else if (a.Length >= 11 && a.Substring(0, 11).ToLower() == "فاتورة شراء")
            {
                string invNum = DB.GetData("select invoice_number   from invoice_buy  where statement = N'" + dgv.CurrentRow.Cells[4].Value.ToString().Replace("'", "''") + "'").Rows[0][0].ToString();
                frmAllBuy.invoice_number_sender = invNum;
                new frmBuyinvoice().ShowDialog();
                frmAllBuy.invoice_number_sender = null;
            }



            else if (a.Length >= 16 && a.Substring(0, 16).ToLower() == "فاتورة مرتجع بيع")
            {
                // Sales invoices keep their statement in the status column, while purchases use
                // the statement column.
                string invNum = DB.GetData("select invoice_number   from invoice_sale  where status = N'" + dgv.CurrentRow.Cells[4].Value.ToString().Replace("'", "''") + "'").Rows[0][0].ToString();

                frmAllSaleBack.invoice_number_sender = invNum;
                new frmSalebackinvoice().ShowDialog();
                frmAllSaleBack.invoice_number_sender = null;
            }
            else if (a.Length >= 10 && a.Substring(0, 10).ToLower() == "فاتورة بيع")
            {
                string invNum = DB.GetData("select invoice_number   from invoice_sale  where status = N'" + dgv.CurrentRow.Cells[4].Value.ToString().Replace("'", "''") + "'").Rows[0][0].ToString();
                frmAllSale.invoice_number_sender = invNum;
                new frmFiresSale().ShowDialog();
                frmAllSale.invoice_number_sender = null;
            }

        }

        private void to_date_ValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds the statement for the selected customer. A customer must be selected, since every
        /// query here calls SelectedValue.ToString().
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Resets the previous-balance sales row to the customer's stored opening balance, so
            // the sum below starts from that stored value and not from what an earlier run wrote
            // there.
            DB.Run("update invoice_sale set  debtor= (select customers_sabq from customers  where customers_cod= N'" + customer_name.SelectedValue.ToString() + "' )  where customer_cod= N'" + customer_name.SelectedValue.ToString() + "' and status = N'رصيد سابق' ", true);
            // Debtor minus creditor over the customer's sales rows dated before the start, plus
            // rows with an empty date; non-numeric values count as 0. Example: an opening 1000
            // included, 500 debtor and 300 creditor give 1200.
            string sumDebtor = @"SELECT     SUM(COALESCE(         CASE             WHEN ISNUMERIC(Debtor) = 1 THEN CONVERT(float, Debtor)             ELSE 0         END, 0     ))     -     SUM(COALESCE(         CASE             WHEN ISNUMERIC(Creditor) = 1 THEN CONVERT(float, Creditor)             ELSE 0         END, 0     )) AS Balance FROM invoice_sale WHERE customer_cod=" + customer_name.SelectedValue.ToString() + "  and  ( invoice_date <  N'" + from_date.Value.ToString("yyyy/MM/dd").Replace('-', '/') + "' or invoice_date='') and  branch_cod=" + frmlogin.branch + " ";
            string customerBalance = DB.GetData(sumDebtor).Rows[0][0].ToString();
            // The previous-balance row now carries the balance as of the start date, so it shows
            // as the first figure of the period.
            DB.Run("update invoice_sale set  debtor= N'" + customerBalance + "'  where customer_cod= N'" + customer_name.SelectedValue.ToString() + "' and status = N'رصيد سابق' ", true);

            string sNum = "0";
            try
            {
                // Looks for a supplier with the customer's exact name; if none exists, Rows[0]
                // throws and control goes to the sales-only query in the catch.
                sNum = DB.GetData("select supplier_cod from supplier where supplier_name=N'" + customer_name.Text.Replace("'", "''") + "'").Rows[0][0].ToString();
                DB.Run("update invoice_buy set  Creditor= (select supplier_sabq from supplier  where supplier_cod= N'" + sNum + "' )  where supplier_cod= N'" + sNum + "' and statement = N'رصيد سابق' ", true);
                // For purchases the balance is creditor minus debtor, again counting rows before
                // the start date or with an empty date.
                string supplierNum = DB.GetData("select (sum(CONVERT(float,Creditor))- sum(CONVERT(float,debtor))  ) from invoice_buy where supplier_cod=" + sNum + "  and  ( invoice_date <  N'" + from_date.Value.ToString("yyyy/MM/dd").Replace('-', '/') + "' or invoice_date=N'') and  branch_cod=" + frmlogin.branch + " ").Rows[0][0].ToString();
                DB.Run("update invoice_buy set  Creditor= N'" + supplierNum + "'  where supplier_cod= N'" + sNum + "' and statement = N'رصيد سابق' ", true);

                // Sales rows (quantity summed from the invoice lines) are merged with the
                // supplier's purchase rows, which have an empty time and NULL quantity, and sorted
                // by date; UNION also removes duplicate rows.
                DataTable dt = DB.GetData("select invoice_date,Creditor,debtor,status,time,(select SUM(CAST(invoice.item_quantity AS INT)) from invoice where invoice.invoice_number = invoice_sale.invoice_number) as qty from invoice_sale where customer_cod=" + customer_name.SelectedValue.ToString() + " and (invoice_date between '" + from_date.Value.ToString("yyyy/MM/dd").Replace('-', '/') + "' and  N'" + to_date.Value.ToString("yyyy/MM/dd").Replace('-', '/') + "'  or invoice_date='' ) and branch_cod=" + frmlogin.branch + "  UNION  select invoice_date,Creditor,debtor,statement,'',NULL  from invoice_buy where supplier_cod= N'" + sNum + "' and  (invoice_date between  N'" + from_date.Value.ToString("yyyy/MM/dd").Replace('-', '/') + "' and  N'" + to_date.Value.ToString("yyyy/MM/dd").Replace('-', '/') + "'  or invoice_date='' ) and  branch_cod=" + frmlogin.branch + "  order by invoice_date");
                dgv.DataSource = dt;
            }
            catch
            {
                // Sales-only fallback with parameters; it sorts newest first, so the running
                // balance below builds up in that order.
                string loadCustomerData = @"
SELECT 
    invoice_sale.invoice_date, 
    invoice_sale.Creditor, 
    invoice_sale.debtor, 
    invoice_sale.status,
    invoice_sale.time,
    SUM(CAST(invoice.item_quantity AS INT)) AS qty
FROM invoice_sale
left JOIN invoice ON invoice.invoice_number = invoice_sale.invoice_number
WHERE 
    invoice_sale.customer_cod = @customerCode
    AND invoice_sale.branch_cod = @branchCode
    AND (invoice_sale.invoice_date BETWEEN @fromDate AND @toDate OR invoice_sale.invoice_date = '')
GROUP BY 
    invoice_sale.invoice_date, 
    invoice_sale.Creditor, 
    invoice_sale.debtor, 
    invoice_sale.status,
    invoice_sale.time
ORDER BY invoice_sale.invoice_date DESC;
";
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(DB.connectionString))
                {
                    using (System.Data.SqlClient.SqlCommand commandCustomer = new System.Data.SqlClient.SqlCommand(loadCustomerData, conn))
                    {
                        commandCustomer.Parameters.AddWithValue("@customerCode", customer_name.SelectedValue.ToString());
                        commandCustomer.Parameters.AddWithValue("@branchCode", frmlogin.branch);
                        commandCustomer.Parameters.AddWithValue("@fromDate", from_date.Value.ToString("yyyy/MM/dd").Replace('-', '/'));
                        commandCustomer.Parameters.AddWithValue("@toDate", to_date.Value.ToString("yyyy/MM/dd").Replace('-', '/'));

                        System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(commandCustomer);
                        DataTable customerData = new DataTable();
                        adapter.Fill(customerData);
                        dgv.DataSource = customerData;
                    }
                }
            }

            // Running balance, written into each row's first cell: creditor 500 then debtor 200
            // gives 500, then 300. Rows with an empty or non-numeric amount are skipped and get no
            // balance.
            double d = 0;
            foreach (DataGridViewRow row in dgv.Rows)
            {
                try
                {
                    if (row.Cells[2].Value != null)
                    {
                        d += double.Parse(row.Cells[2].Value.ToString()) - double.Parse(row.Cells[3].Value.ToString());

                        row.Cells[0].Value = d.ToString();
                    }
                }
                catch
                {
                }
            }
            // The N0 format shows the final running total with group separators and no decimals.
            label2.Text = "الرصيد خلال هذه المدة   :  " + d.ToString("N0") + "";
            // Puts the customer's stored opening balance back into the previous-balance row, so
            // the carried-forward figure exists only while this view is built.
            DB.Run("update invoice_sale set  debtor=(select customers_sabq from customers where customers_cod= N'" + customer_name.SelectedValue.ToString() + "' )  where customer_cod= N'" + customer_name.SelectedValue.ToString() + "' and status = N'رصيد سابق' ", true);
            // Runs after the reset above, so the opening balance is what the previous-balance row
            // adds to the overall total.
            sum_total();
        }
        /// <summary>
        /// Sums creditor minus debtor over all of the customer's sales rows in the branch, with no
        /// date filter, and shows the result in label7.
        /// </summary>
        private void sum_total()
        {
            DataTable dt = DB.GetData("select invoice_date, Creditor, debtor, status from invoice_sale where customer_cod = " + customer_name.SelectedValue.ToString() + " and branch_cod = " + frmlogin.branch);

            if (dt != null && dt.Rows.Count > 0)
            {
                double d = 0;

                foreach (DataRow row in dt.Rows)
                {
                    try
                    {
                        // Rows with a NULL amount on either side are skipped; text that does not
                        // parse shows one message for that row and the loop goes on.
                        if (row["Creditor"] != DBNull.Value && row["debtor"] != DBNull.Value)
                        {
                            double creditorValue = double.Parse(row["Creditor"].ToString());
                            double debtorValue = double.Parse(row["debtor"].ToString());

                            d += creditorValue - debtorValue;
                            // Updated on each counted row, so after the loop it holds the full
                            // total.
                            label7.Text = "الرصيد النهائي   :  " + d.ToString("#,0") + "";
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error processing row: " + ex.Message);
                    }
                }
            }
            else
            {
                // With no rows, label7 keeps its previous text.
                MessageBox.Show("No data found in the table.");
            }
        }
        private void button2_Click(object sender, EventArgs e)
        {
            // Opens the customer payments form as a modal dialog.
            new frmCustomersPayment().ShowDialog();
        }

        /// <summary>
        /// Prints the grid on the printer named in the CasherPr setting.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            // i and ix keep the values left by the last print job, so both are reset before a new
            // job starts.
            i = 0;
            ix = 1;
            printDocument1.PrinterSettings.PrinterName = Properties.Settings.Default.CasherPr;
            printDocument1.Print();
        }
    }
}
