/*
 * Runs one invoice on the point-of-sale screen. It adds the chosen item to the open invoice,
 * recomputes tax, service fee and total, prints receipt pages, and pays or closes the invoice.
 * Choosing an item in snf_Choose fills the price, buying price and size that button15_Click reads
 * before calling InsertItem. hsab derives the total that q_ksm_TextChanged and btn_Pay_Click write
 * to invoice_sale. The receipt page handler reads its rows from the field i and counts them in x,
 * so the pay and print buttons reset x between print jobs. Paying sends copies to the call-center,
 * cashier, delivery and kitchen printers by order type and Settings, then starts a fresh invoice
 * with newfatora.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Management;
using System.Data.SqlClient;
using CrystalDecisions.CrystalReports.Engine;
using DorbeRio.Properties;
using System.Drawing.Text;
using Microsoft.Reporting.WinForms;

namespace DorbeRio
{
    public partial class frmFiresSale : Form
    {
        /// <summary>
        /// Lays out one receipt page. The header holds the shop name, invoice number, date and
        /// time, customer or table, address, phone and a staff line; a boxed item table follows.
        /// Rows continue from the field i, which this method does not reset, so a page that fills
        /// up sets HasMorePages and the next call resumes at the next row.
        /// </summary>
        private void printDocument4_PrintPage(object sender, PrintPageEventArgs e)
        {
            // z pads text inside a row, plues is the offset of the next row below the table top
            // (starting one 20-unit header row down), and x counts the rows drawn on this page.
            z = 5;
            plues = 20;
            x = 0;
            Font f1 = new Font("Arial", 9, FontStyle.Bold);
            Font f2 = new Font("Arial", 12, FontStyle.Bold);
            Font f3 = new Font("Arial", 10, FontStyle.Bold);
            // The shop name is taken from the first row of mycompany; an empty table throws here.
            string mycompany = DB.GetData("select mycompany_name from mycompany").Rows[0][0].ToString();
            string myinvoice = " رقم الفاتورة : " + invoice_number2.Text;
            string cus = "اسم العميل : " + customer_cod.Text;
            string cashier = " الكاشير:  " + Form1.username;
            string invoice2 = invoice_date.Value.ToString("ddd   yyyy/MM/dd") + " _ " + lbltime.Text;
            string myType = "";
            // lbl carries the order type code. "0" is takeaway and drops the customer line, "1" is
            // delivery and keeps it, and "2" is the hall, where the table number takes its place.
            // Any other value leaves the type empty and the customer line unchanged.
            if (lbl.Text == "0") { myType = "تيك اواى"; cus = ""; }
            else if (lbl.Text == "1") { myType = "دليفيري"; }
            else if (lbl.Text == "2") { myType = "صالة"; cus = "رقم الطاولة : " + lbl_Table_no.Text; }


            string address = t5.Text;
            // Reset on every page so that a second page does not append to the first page's
            // address text.
            stradress = "";
            stradress1 = "";
            countWord = 0;

            // Address lines are built only when the address has more than one character. An
            // address longer than 30 characters is split at spaces: the first ten words go on line
            // one and the rest on line two. For example, a 12-word, 60-character address puts
            // words 1 to 10 on line one and words 11 and 12 on line two. Shorter addresses go
            // whole on line one.
            if (address.ToList().Count > 1)
            {

                if (address.ToList().Count > 30)
                {
                    this.stradress2 = address.Split(' ');
                    foreach (string s in this.stradress2)
                    {

                        if (countWord < 10)
                        { stradress += s; stradress += " "; }
                        else
                        { stradress1 += s; stradress1 += " "; }
                        countWord++;

                    }
                }
                else { stradress = t5.Text; }
            }

            string phone = "";

            // The phone line is printed only when an address is present.
            if (address.ToList().Count > 1) phone = "هاتف العميل : " + txtFon.Text;

            SizeF sizeFcompany = e.Graphics.MeasureString(mycompany, f1);
            SizeF sizeFmyinvoice = e.Graphics.MeasureString(myinvoice, f1);
            SizeF sizeFmyType = e.Graphics.MeasureString(myType, f1);
            SizeF sizeFcus = e.Graphics.MeasureString(cus, f1);
            SizeF sizeFtxt_add = e.Graphics.MeasureString(stradress, f1);
            SizeF sizeFtxt_add1 = e.Graphics.MeasureString(stradress1, f1);
            SizeF sizeFphone = e.Graphics.MeasureString(phone, f1);
            SizeF sizeFinvoice_date = e.Graphics.MeasureString(invoice2, f1);

            // The name and invoice number are centred with a 90-unit shift: x = (page width - text
            // width + 90) / 2. The lines below are right-aligned xp units from the right edge,
            // which suits the right-to-left text, and are spaced at multiples of margin.
            e.Graphics.DrawString(mycompany, f1, Brushes.Black, (e.PageBounds.Width - sizeFcompany.Width + 90) / 2, margin * 4);
            e.Graphics.DrawString(myinvoice, f1, Brushes.Black, (e.PageBounds.Width - sizeFmyinvoice.Width + 90) / 2, margin * 8);
            e.Graphics.DrawString(invoice2, f1, Brushes.Black, e.PageBounds.Width - sizeFinvoice_date.Width - xp, margin * 12);
            e.Graphics.DrawString(cus, f1, Brushes.Black, e.PageBounds.Width - sizeFcus.Width - xp, margin * 16);
            e.Graphics.DrawString(stradress, f1, Brushes.Black, e.PageBounds.Width - sizeFtxt_add.Width - xp, margin * 20);
            e.Graphics.DrawString(stradress1, f1, Brushes.Black, e.PageBounds.Width - sizeFtxt_add1.Width - xp, margin * 24);
            e.Graphics.DrawString(phone, f1, Brushes.Black, e.PageBounds.Width - sizeFphone.Width - xp, margin * 28);

            // The box height covers a header row plus at most 41 item rows, 20 units each. For
            // example, with 10 rows left from i, h = (10 + 1) * 20 = 220.
            float h = (Math.Min(dgv.Rows.Count - i, 41) + 1) * 20;
            string s1 = "";
            SizeF sizeFs1 = e.Graphics.MeasureString(s1, f1);
            float y = margin * 25;

            // A delivery order with a driver name longer than one character shows the driver and
            // the cashier and starts the table at margin*36. A delivery order without a driver
            // prints an empty line and starts the table higher, at margin*32. Every other type
            // shows the cashier and uses margin*36.
            if (lbl.Text == "1")
            {
                if (cb_Delivery.Text.ToList().Count > 1)
                {
                    s1 = "الديلفري :" + cb_Delivery.Text + "     " + cashier; y = margin * 36;
                }
                else { s1 = ""; y = margin * 32; }
            }
            else
            {
                s1 = cashier;
                y = margin * 36;
            }
            sizeFs1 = e.Graphics.MeasureString(s1, f1);
            // The staff line is drawn at margin*32 whatever y was chosen above.
            e.Graphics.DrawString(s1, f1, Brushes.Black, e.PageBounds.Width - sizeFs1.Width - xp, margin * 32);

            // Column 6 of the mycompany row is read as image bytes and stretched across a 20-unit
            // strip at the top of the table; a database null there fails the cast to byte[].
            DataTable data3 = DB.GetData("select * from mycompany");

            using (MemoryStream band = new MemoryStream((byte[])data3.Rows[0][6]))
            using (Image image = Image.FromStream(band))
                e.Graphics.DrawImage(image, margin, y, e.PageBounds.Width - margin * 2, 20);
            // The outline spans the header and the rows. The vertical lines at 93 and 60 split off
            // the two narrow columns on the left from the wide name column.
            e.Graphics.DrawRectangle(Pens.Black, margin, y, e.PageBounds.Width - margin * 2, h);
            e.Graphics.DrawString("اسم الصنف", f1, Brushes.Black, 205, y + z);
            e.Graphics.DrawString("الكمية", f1, Brushes.Black, 65, y + z);
            e.Graphics.DrawString("الحجم", f1, Brushes.Black, 28, y + z);
            e.Graphics.DrawLine(Pens.Black, 93, y, 93, y + h);
            e.Graphics.DrawLine(Pens.Black, 60, y, 60, y + h);
            while (i < dgv.Rows.Count)
            {


                // The name text joins cells 2 and 8 of the row and is right-aligned to end at x =
                // 275. Cells 4 and 3 are roughly centred in the narrow columns: a value 20 wide in
                // cell 4 starts at 93 - (20 + 33) / 2 = 66.5. A null cell value throws on
                // ToString.
                SizeF sizeFname = e.Graphics.MeasureString(dgv.Rows[i].Cells[2].Value.ToString() + " " + dgv.Rows[i].Cells[8].Value.ToString(), f1);
                SizeF sizeFquantity = e.Graphics.MeasureString(dgv.Rows[i].Cells[3].Value.ToString(), f1);
                SizeF sizeFprice = e.Graphics.MeasureString(dgv.Rows[i].Cells[4].Value.ToString(), f1);

                e.Graphics.DrawString(dgv.Rows[i].Cells[2].Value.ToString() + " " + dgv.Rows[i].Cells[8].Value.ToString(), f1, Brushes.Black, 275 - sizeFname.Width, y + z + plues);
                e.Graphics.DrawString(dgv.Rows[i].Cells[4].Value.ToString(), f1, Brushes.Black, 93 - (sizeFprice.Width + 33) / 2, y + z + plues);
                e.Graphics.DrawString(dgv.Rows[i].Cells[3].Value.ToString(), f1, Brushes.Black, 45 - (sizeFquantity.Width + 25) / 2, y + z + plues);
                // Each row gets a separator line at its own top offset, so the line sits under the
                // row above it.
                e.Graphics.DrawLine(Pens.Black, margin, y + plues, e.PageBounds.Width - margin, y + plues);

                plues += 20;
                x++;
                // After the 41st row on a page the loop breaks. ++i moves past the row just drawn,
                // because the i++ below is skipped, and HasMorePages stays true only if rows
                // remain.
                if (x > 40)
                {
                    e.HasMorePages = ++i < dgv.Rows.Count;
                    break;
                }
                i++;
            }

            // totalheader marks 10 units under the table box. A box reaching within 35 units of
            // the page bottom forces another page.
            float totalheader = h + y + 10;
            if (totalheader > e.PageBounds.Height - 35) e.HasMorePages = true;
            // The note and the delivery time are each placed 10 units lower, with a separator
            // line, then the text another 10 below, right-aligned to end at x = 250.
            if (txt_Note.Text != "")
            {

                totalheader += 10;
                e.Graphics.DrawLine(Pens.Black, margin, totalheader, e.PageBounds.Width - margin, totalheader);
                totalheader += 10;
                e.Graphics.DrawString("ملاحظة: " + txt_Note.Text, f1, Brushes.Black, 250 - e.Graphics.MeasureString("ملاحظة: " + txt_Note.Text, f1).Width, totalheader);

            }
            if (txt_DeliverTime.Text != "")
            {

                totalheader += 10;
                e.Graphics.DrawLine(Pens.Black, margin, totalheader, e.PageBounds.Width - margin, totalheader);
                totalheader += 10;
                e.Graphics.DrawString("التسليم: " + txt_DeliverTime.Text, f1, Brushes.Black, 250 - e.Graphics.MeasureString("التسليم: " + txt_DeliverTime.Text, f1).Width, totalheader);

            }
            // The fonts created for this page are released when it ends.
            f1.Dispose(); f2.Dispose(); f3.Dispose();
        }

        private void button11_Click(object sender, EventArgs e)
        {

            delevary frm = new delevary();
            frm.ShowDialog();
        }

        private void button12_Click(object sender, EventArgs e)
        {
            fatora frm = new fatora();
            frm.ShowDialog();
        }

        /// <summary>
        /// After the list dialog closes, the category tabs are rebuilt from categorey. The
        /// raw-material and service category names are left out, and the rest are sorted by name
        /// before createbutton_Items fills the tabs.
        /// </summary>
        private void button13_Click(object sender, EventArgs e)
        {

            frmlist frm = new frmlist();
            frm.ShowDialog();


            tabControl1.TabPages.Clear();
            DataTable data = DB.GetData("select categorey_name from categorey where categorey_name<>'مواد اولية' and categorey_name<>'خدمة' and categorey_name<>'خدمات' order by categorey_name");

            foreach (DataRow item in data.Rows)
            {

                tabControl1.TabPages.Add(item[0].ToString());

            }
            createbutton_Items();

        }

        /// <summary>
        /// An empty discount becomes "0", which raises this event again. Recalculation runs for a
        /// new invoice (no invoice_number_sender) or while the user types in the discount box. hsab
        /// recomputes, the paid amount mirrors the total, and the invoice row is updated. Change is
        /// the amount tendered minus the total, falling back to "0" when either is not a number.
        /// </summary>
        private void q_ksm_TextChanged(object sender, EventArgs e)
        {
            if ((sender as TextBox).Text == "") (sender as TextBox).Text = "0";

            if (frmAllSale.invoice_number_sender == null || (q_ksm.Focused ))
            {
                  hsab();
                mdfo3.Text = invoice_total.Text;
                DB.Run("update invoice_sale set  Creditor= '" + mdfo3.Text + "',invoice_total= N'" + invoice_total.Text + "' ,debtor= '" + invoice_total.Text + "',invoice_discount='" + q_ksm.Text + "', DeliveryFee='"+ txt_delivery_service.Text + "'  where  invoice_number=" + invoice_number.Text + " and invoice_type='sale' and branch_cod=" + frmlogin.branch + "  ", true);
                try { motabqy.Text = (double.Parse(mplg.Text) - double.Parse(invoice_total.Text)).ToString(); } catch { motabqy.Text = "0"; }
             
            }
        }
      
        private void textBox2_TextChanged_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A blank fee becomes "0" so that the float.Parse calls in hsab get a number.
        /// </summary>
        private void txtDel_Leave(object sender, EventArgs e)
        {
            if (txt_delivery_service.Text =="")txt_delivery_service.Text = "0"; 

        }

        /// <summary>
        /// Closing is cancelled while a new invoice still has grid rows; an invoice opened with
        /// invoice_number_sender set closes freely.
        /// </summary>
        private void frmFiresSale_FormClosing(object sender, FormClosingEventArgs e)
        {

            if (dgv.Rows.Count > 0 && frmAllSale.invoice_number_sender == null)
            {
                MessageBox.Show("لايمكن اغلاق الشاشه قبل انهاء الفاتورة !"); e.Cancel = true;
            }
        }

        private void customer_cod_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void button14_Click(object sender, EventArgs e)
        {

            // The check dialog opens only for user code 1.
            if (Form1.user_code == 1)
                new frm_chekd().ShowDialog();

        }



        private void customer_cod_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void cooode_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter selects the customer whose value is the typed code, then runs the selection
            // handler directly with null sender and arguments.
            if (e.KeyCode == Keys.Return)
            {
                customer_cod.SelectedValue = cooode.Text;
                customer_cod_SelectedIndexChanged(null,null);
            }

        }

        private void item_barcod_KeyDown(object sender, KeyEventArgs e)
        {
        }



        private void inter_in_invoice()
        {
            


                // The same price check as button15_Click. Profit is the sale price minus the
                // buying price, kept as text, and float.Parse throws if either price is not
                // numeric.
                if (price == null || price_buy == null)
            {
                MessageBox.Show("تأكد من وجود السعر"); 
                    return;
            }

            Profit = (float.Parse(price) - float.Parse(price_buy)).ToString();
            float total = float.Parse(price) * float.Parse(frmSize.item_add);

        }

        /// <summary>
        /// Tax is (subtotal - discount) * Tax / 100, rounded to 2 places. The fee is 0 for
        /// takeaway, the fixed service amount for delivery, and service percent of (subtotal -
        /// discount) for the hall; other types keep the current fee. Total = subtotal + tax + fee -
        /// discount. For a hall order with subtotal 100, discount 10, Tax 14 and service 12: tax =
        /// 12.6, fee = 10.8, total = 100 + 12.6 + 10.8 - 10 = 113.4.
        /// </summary>
        private void hsab()
        {

            drebh.Text = Math.Round((float.Parse(total1.Text)-float.Parse(q_ksm.Text)) * float.Parse(Tax) / 100, 2).ToString();
            if (noa_fatora == "تيك اواي") txt_delivery_service.Text = "0";
            if (noa_fatora == "دليفري") txt_delivery_service.Text = service.ToString();
            else if (noa_fatora == "صالة") txt_delivery_service.Text = Math.Round((float.Parse(total1.Text)-float.Parse(q_ksm.Text)) * service / 100, 2).ToString();
            invoice_total.Text = Math.Round(float.Parse(total1.Text) + float.Parse(drebh.Text) + float.Parse(txt_delivery_service.Text) - float.Parse(q_ksm.Text),2).ToString();
           
        }

        private void button15_Click(object sender, EventArgs e)
        {
            // Items cannot be added to an invoice opened with invoice_number_sender set, and a
            // hall order needs a table first.
            if (frmAllSale.invoice_number_sender != null)
            {
                MessageBox.Show("الفاتورة مغلقة, لا يمكن التعديل على الفاتورة"); return;
            }

            if (noa_fatora == "صالة" && lbl_Table_no.Text == "0")
            {
                MessageBox.Show("يرجى اختيار طاولة"); return;
            }

            // The n1 column of the selected item is its size; an empty result means the item was
            // not found.
            DataTable data = DB.GetData("select n1 from list where list_cod='" + snf.SelectedValue + "'");


            if (data == null)
            {
                MessageBox.Show("تأكد من اسم الصنف"); return;
            }
            // The quantity may not be empty or "0".
            if (string.IsNullOrEmpty(ad.Text) || ad.Text=="0")
            {
                MessageBox.Show("تأكد من العدد"); return;
            }
            if (data.Rows.Count > 0)
            {
                item_co = snf.SelectedValue.ToString();
                item_name = snf.Text;
                // The frmSize static fields carry the size (an empty size is replaced by "عادي"),
                // the quantity, the notes and item_noa "1" to InsertItem.
                frmSize.item_siz = data.Rows[0][0].ToString();
                if (frmSize.item_siz == "") frmSize.item_siz = "عادي";
                frmSize.item_add = ad.Text;
                frmSize.item_nots = txt_item_notes.Text;
                frmSize.item_noa = "1";

                // price and price_buy are set only by snf_Choose, so an item must be chosen from
                // the list before it is added.
                if (price == null || price_buy == null)
                {
                    MessageBox.Show("تأكد من وجود السعر");
                    return;
                }

                Profit = (float.Parse(price) - float.Parse(price_buy)).ToString();
                // The line total is the unit price times the quantity, for example 25 * 3 = 75,
                // and is passed to InsertItem.
                float total = float.Parse(price) * float.Parse(frmSize.item_add);
                InsertItem(total);
                txt_item_notes.Text = "";
            }
            else
            {
                MessageBox.Show("تأكد من اسم الصنف"); return;
            }
        }

        private void snf_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only changes made while the combo box has focus trigger the lookup, so changes made
            // while it lacks focus do not query the database.
            if (snf.Focused)
                snf_Choose();
        }

        /// <summary>The chosen item's price for this order type, its buying price and size, and a quantity of one.</summary>
        private void snf_Choose()
        {
            {
                item_co = snf.SelectedValue.ToString();
                item_name = snf.Text;
                // The sale price depends on SaleTypeID; an item with no price row for that type
                // throws at Rows[0].
                price = DB.GetData("SELECT Price.PriceS FROM Price WHERE ItemID = N'" + item_co + "' AND Price.SaleTypeID =" + SaleTypeID + " ").Rows[0][0].ToString();
                price_buy = DB.GetData("select list_tk  from list where  list_cod= N'" + item_co + "'").Rows[0][0].ToString();
                frmSize.item_siz = DB.GetData("select n1  from list where  list_cod= N'" + item_co + "'").Rows[0][0].ToString();
                frmSize.item_add = "1";
                ad.Text = "1";
                ser.Text = price;
                // The line total starts at the quantity of 1 times the unit price.
                eg.Text = (float.Parse(ad.Text) * float.Parse(ser.Text)).ToString();
            }
        }
       
        private void ad_TextChanged(object sender, EventArgs e)
        {
            // An empty quantity becomes "1". The line total and frmSize.item_add are updated only
            // while ad has focus, for example 3 * 25 = 75.
            if ((sender as TextBox).Text == "") (sender as TextBox).Text = "1";
            if (ad.Focused && ad.Text.Length > 0 && ser.Text.Length > 0)
            {
                eg.Text = (float.Parse(ad.Text) * float.Parse(ser.Text)).ToString();
                frmSize.item_add = ad.Text;
            }
        }

        private void ad_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Only the digits 0 to 9 and Backspace get through, so typed quantities are whole
            // numbers.
            if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == (char)Keys.Back)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        

        private void q_ksm_Leave(object sender, EventArgs e)
        {
            // A discount above MaxDisc is replaced by the limit: 50 with a limit of 20 becomes 20.
            // Non-numeric text makes float.Parse throw.
            if (float.Parse(q_ksm.Text) > MaxDisc)
            {
                MessageBox.Show("لا تستطيع تجاوز حد الخصم المسموح "+ MaxDisc);
                q_ksm.Text = MaxDisc.ToString();
            }
        }

        /// <summary>
        /// Pays the invoice. It checks the licence, the invoice row and the user's job, handles
        /// credit, prints by order type, saves the totals, closes the hall table, then resets the
        /// screen for a new invoice.
        /// </summary>
        private void btn_Pay_Click(object sender, EventArgs e)
        {
            if (!Form1.checkLiscens())
            {
                return;
            }

            try
            {
                // Rows[0] on an empty result throws, so reaching the catch means no invoice_sale
                // row matches this number, and the screen restarts with newfatora.
                string d = DB.GetData("select invoice_number from invoice_sale where invoice_number=" + invoice_number.Text + " ").Rows[0][0].ToString();
            }
            catch
            {
                MessageBox.Show("خطأ في بيانات الفاتورة..برجاء اعادة الفاتورة");
                newfatora(); return;
            }
            x = 0;
            // The user's job comes from employee; only the branch manager and cashier jobs listed
            // below may pay.
            string userJop = DB.GetData("select jop from employee where employee_cod = " + Form1.user_code.ToString()).Rows[0][0].ToString();

            List<string> jopList = new List<string>();
            jopList.Add("مدير فرع");
            jopList.Add("كاشير");


            if (!jopList.Contains(userJop))
            {
                MessageBox.Show("لا يمكنك دفع الفاتورة, الرجاء مراجعة الكاشير أو مدير الفرع"); return;
            }

            string sale_type = "sale";

            // Credit needs confirmation, and an empty tendered amount becomes "0" so that it can
            // be written to Creditor later.
            if (chk_credit.Checked)
            {
                sale_type = "credit";
                var Result = MessageBox.Show("هل أنت متأكد من دفع الفاتورة بالآجل", "تنبيه", MessageBoxButtons.YesNo);
                if (Result == DialogResult.No) {return; }
                if (string.IsNullOrEmpty(mplg.Text)) { mplg.Text = "0";}
                
            }
          

            // Non-hall orders print now. The call-center copy loads into dgv only the invoice
            // lines whose category has main category ID 0 and prints them if there are any.
            // fill_dgv then restores the grid. The cashier receipt, a delivery copy and the
            // kitchen copy follow as Settings allow, with x reset between jobs because it counts
            // rows per page.
            if (noa_fatora != "صالة")
            {
                if (Settings.Default.IsPrint_CallC)
                {
                    DataTable data11 = DB.GetData("select item_cod,item_name,item_unit,item_quantity,item_price,item_total,invoice_id,size,wazn from categorey INNER JOIN categorey_Main ON categorey.Main_Cat_ID = categorey_Main.Cat_ID INNER JOIN invoice ON categorey.categorey_name = invoice.item_categorey where invoice_number=" + invoice_number.Text + " and  invoice_type='sale' and categorey_Main.Cat_ID = 0  and branch_cod=" + frmlogin.branch + " ");
                    dgv.DataSource = data11;
                    if (dgv.Rows.Count > 0)
                    {
                        CallcenterPrinter.PrinterSettings.PrinterName = callcenter;
                        CallcenterPrinter.Print();
                    }
                    fill_dgv();
                    this.BringToFront();
                }

                if (Settings.Default.IsPrint_Cash)
                {
                    printStyle2.PrinterSettings.PrinterName = kashear;
                    printStyle2.Print();
                    x = 0;

                    if (noa_fatora == "دليفري")
                    {
                        if (Settings.Default.IsPrint_Delivery)
                        {
                            printStyle2.PrinterSettings.PrinterName = Settings.Default.DeliveryPr;
                            printStyle2.Print();
                        }
                    }
                }
                x = 0;
                if (Settings.Default.IsPrint_Kit) BtnKitchen_Click(null,null);
                x = 0;
            }
            // DB.com is shared, so old parameters are cleared before @time carries the note. The
            // totals and invoice_number2 are then saved.
            DB.com.Parameters.Clear();
            DB.com.Parameters.AddWithValue("@time", txt_Note.Text);
            DB.Run("update invoice_sale set time=@time  where invoice_number=" + invoice_number.Text + " ", true);
            DB.Run("update invoice_sale set  Creditor= '" + mdfo3.Text + "',invoice_total= N'" + invoice_total.Text + "' ,debtor= '" + invoice_total.Text + "' ,invoice_number2='" + invoice_number2.Text + "', DeliveryFee='" + txt_delivery_service.Text + "'  where  invoice_number=" + invoice_number.Text + " and invoice_type='sale' and branch_cod=" + frmlogin.branch + "  ", true);
           
            // Hall orders need a table whose stat is true, meaning it has an open invoice. Lookup
            // errors are rethrown.
            if (noa_fatora == "صالة")
            {
                if(lbl_Table_no.Text == "0")
                {
                    MessageBox.Show("الرجاء اختيار الطاولة"); return;
                }

                bool stat = false;
                try
                {
                    stat = bool.Parse(DB.GetData("select stat,fatora from tawelh where num=" + lbl_Table_no.Text + " ").Rows[0][0].ToString());
                }
                catch (Exception)
                {

                    throw;
                }
               
                if (!stat)
                {
                    MessageBox.Show("هذه الطاولة مغلقة، لا يوجد فاتورة للدفع"); return;
                }
                // The table is freed (stat False, no invoice) and the table colours are refreshed.
                DB.Run("update tawelh set stat='False ', fatora ='' where num=" + lbl_Table_no.Text, true); button_color();
                // PrKitchenCpy is created with the value "false" if missing, so the Parse below
                // finds a row.
                frmPrint.check_Setting_exist("PrKitchenCpy", "false");
                if (bool.Parse(DB.GetData("select value from setting where name = 'PrKitchenCpy' ").Rows[0][0].ToString()))
                {
                    // The kitchen copy holds only lines with wazn = 0; the grid colouring and the
                    // receipt check treat 0 as not yet sent to the kitchen.
                    DataTable data3 = DB.GetData("select item_cod,item_name,item_unit,item_quantity,item_price,item_total,invoice_id,size,wazn from categorey INNER JOIN categorey_Main ON categorey.Main_Cat_ID = categorey_Main.Cat_ID INNER JOIN invoice ON categorey.categorey_name = invoice.item_categorey where invoice_number=" + invoice_number.Text + " and  invoice_type='sale' and categorey_Main.Cat_ID = 0 and wazn = 0 and branch_cod=" + frmlogin.branch + " ");
                    dgv.DataSource = data3;
                    if (dgv.Rows.Count > 0)
                    {
                        KitchenPrinter.PrinterSettings.PrinterName = Settings.Default.KitchenPr;
                        KitchenPrinter.Print();
                    }
                }


                if (Settings.Default.IsPrint_CallC)
                {
                    // The call-center copy uses KitchenPrinter pointed at the call-center printer,
                    // and fill_dgv then restores the full grid before the cashier receipt.
                    DataTable data11 = DB.GetData("select item_cod,item_name,item_unit,item_quantity,item_price,item_total,invoice_id,size,wazn from categorey INNER JOIN categorey_Main ON categorey.Main_Cat_ID = categorey_Main.Cat_ID INNER JOIN invoice ON categorey.categorey_name = invoice.item_categorey where invoice_number=" + invoice_number.Text + " and  invoice_type='sale' and categorey_Main.Cat_ID = 0 and branch_cod=" + frmlogin.branch + " ");
                    dgv.DataSource = data11;
                    if (dgv.Rows.Count > 0)
                    {
                        KitchenPrinter.PrinterSettings.PrinterName = callcenter;
                        KitchenPrinter.Print();
                    }
                }

                fill_dgv();
                this.BringToFront();
                if (Settings.Default.IsPrint_Cash)
                {
                    printStyle2.PrinterSettings.PrinterName = kashear;
                    printStyle2.Print();
                }

            }

            // On credit, Creditor is overwritten with the tendered amount and sale_type becomes
            // credit, replacing the Creditor value saved above.
            if (chk_credit.Checked)
            {
                sale_type = "credit";
                DB.Run("update invoice_sale set Creditor= N'" + mplg.Text + "', sale_type = '"+ sale_type + "'  where invoice_number=" + invoice_number.Text + " and invoice_number2=" + invoice_number2.Text + " and invoice_type='sale'  and branch_cod="+ frmlogin.branch + "  ", true);
            }
          
            // The new invoice starts with no table, empty tendered and change boxes and, for
            // delivery or takeaway, customer 1.
            newfatora();
            this.BringToFront();


            t2.Enabled = true;
            t3.Enabled = true;
            t1.Enabled = true;
            lbl_Table_no.Text = "0";
            mplg.Text = "";
            motabqy.Text = "";


            if (noa_fatora == "دليفري" || noa_fatora == "تيك اواي")
            {

                customer_cod.Enabled = true;

                customer_cod.SelectedValue = 1;
            }
            // The fee is reset from the DeliveryFee setting when the button shows the delivery
            // service caption; otherwise it comes from item_t14 of the item named "خدمة".
            if (btn_delivery_service.Text == "خدمة توصيل")
            {
                service = float.Parse(DB.GetData("select value from setting where name = 'DeliveryFee' ").Rows[0][0].ToString());
                txt_delivery_service.Text = service.ToString();
            }
            else
            {
                txt_delivery_service.Text = DB.GetData("select item_t14 from item where item_name ='خدمة'").Rows[0][0].ToString();
            }
        }


        /// <summary>
        /// Prints a receipt only for hall orders or for invoices opened with invoice_number_sender
        /// set; other orders do nothing here.
        /// </summary>
        private void btn_PrintRcpt_Click(object sender, EventArgs e)
        {
            try
            {
                string d = DB.GetData("select invoice_number from invoice_sale where invoice_number=" + invoice_number.Text + " ").Rows[0][0].ToString();
            }
            catch
            {
                MessageBox.Show("خطأ في بيانات الفاتورة..برجاء اعادة الفاتورة");
                return;
            }
            x = 0;
            if (noa_fatora == "صالة" || frmAllSale.invoice_number_sender != null)
            {
                if (noa_fatora == "صالة" && lbl_Table_no.Text == "0")
                {
                    MessageBox.Show("الرجاء اختيار الطاولة"); return;
                }

                // Every grid row must have wazn other than "0", that is, it must have been sent to
                // the kitchen; a null wazn cell throws.
                for (int i =0;i< dgv.Rows.Count; i++)
                {
                    if (dgv.Rows[i].Cells["wazn"].Value.ToString() == "0")
                    {
                        MessageBox.Show("لا يمكن طباعة الوصل قبل ارسال الطلب للمطبخ!");
                        return;
                    }
                }



                // Nothing prints when cashier printing is off or the grid is empty.
                if (Settings.Default.IsPrint_Cash && dgv.Rows.Count > 0)
                {
                    printStyle2.PrinterSettings.PrinterName = kashear;
                    printStyle2.Print();
                    x = 0;
                }
            }
        }

        private void dgv_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Lines with wazn "1" turn light green and all others white, so lines already sent
            // stand out.
            if (dgv.Columns[e.ColumnIndex].Name == "wazn")
            {
                var z = e.Value?.ToString();
                if (z == "1")
                {
                    dgv.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.LightGreen;
                   
                }
                else
                {
                    dgv.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.White;
                }
            }
        }

        private void button3_MouseHover(object sender, EventArgs e)
        {

            try
            {
                // Hovering over an item button shows its price for the current SaleTypeID in
                // button14. Lookup failures are swallowed, leaving the previous text.
                button14.Text = DB.GetData($"SELECT Price.PriceS FROM Price INNER JOIN list ON Price.ItemID = list.list_cod WHERE list.list_cod = N'" + (sender as Button).Tag + "' AND Price.SaleTypeID =" + SaleTypeID + " ").Rows[0][0].ToString();
            }
            catch
            {
            }

        }

        private void button3_MouseLeave(object sender, EventArgs e)
        {
            button14.Text = "$";
        }

        private void tim_tbl_Tick(object sender, EventArgs e)
        {
            // Shows how long each open table has been running. Tables are read in num order, and
            // each one's label is found by its position in that order, not by its num.
            DataTable data = DB.GetData("select stat,num,fatora from tawelh order by num");

            // استعلام عن بيانات الوقت المقابلة لرقم الفاتورة
            DataTable data2 = DB.GetData("select invoice_number,invoice_date,CONVERT(VARCHAR(8), CAST(Replace(Replace(tim2,'ص','AM'),'م','PM') AS datetime),108) AS Time24Hour,num from invoice_sale inner join tawelh on invoice_number = fatora order by invoice_date desc");

            for (int i = 0; i < data.Rows.Count; i++)
            {
              
                bool stat = bool.Parse(data.Rows[i]["stat"].ToString());

                Label lbl = this.panl1.Controls["tl" + (i + 1).ToString()] as Label;
                if (stat)
                {
                    if (lbl != null)
                    {
                        // The first match is the newest invoice linked to this table's num.
                        DataRow[] invoiceRows = data2.Select("num=" + data.Rows[i]["num"].ToString());
                        if (invoiceRows.Length > 0) 
                        {
                            // The invoice's own date with its time, so an order from before midnight counts on.
                            DateTime invoiceDateTime = DateTime.Parse(invoiceRows[0]["invoice_date"] + " " + invoiceRows[0]["Time24Hour"]);
                            TimeSpan elapsed = DateTime.Now - invoiceDateTime;
                            // The minutes are total minutes and do not wrap at 60: 1 hour 5
                            // minutes 30 seconds shows as "65:30".
                            string formattedTime = string.Format("{0:D2}:{1:D2}", (int)elapsed.TotalMinutes, elapsed.Seconds);
                            lbl.Text = formattedTime;
                        }
                        else
                        {
                            lbl.Text = "";
                        }
                    }
                 
                }
                else
                {
                    if (lbl != null)
                    {
                        lbl.Text = "";
                    }
                }
            }
        }

        private void Gb_Delivery_Click(object sender, EventArgs e)
        {
            frm_DeliveryStat frm = new frm_DeliveryStat();
            frm.ShowDialog();
            // After the dialog closes, the combo box takes the driver ID left in
            // frm_DeliveryStat.selectDeliveryID.
            cb_Delivery.SelectedValue = frm_DeliveryStat.selectDeliveryID;
        }

        /// <summary>
        /// Tabs are owner-drawn as black text centred in each tab's rectangle; LineLimit draws only
        /// lines that fit whole.
        /// </summary>
        private void tabControl1_DrawItem(object sender, DrawItemEventArgs e)
        {
            Graphics g = e.Graphics;
            string tabName = tabControl1.TabPages[e.Index].Text;
            Rectangle tabRect = tabControl1.GetTabRect(e.Index);

            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            sf.FormatFlags = StringFormatFlags.LineLimit;

            Font tabFont = tabControl1.Font;
            Brush brushName = new SolidBrush(Color.Black);
            g.DrawString(tabName, tabFont, brushName, tabRect, sf);
            brushName.Dispose(); sf.Dispose();
            e.DrawFocusRectangle();
        }

        private void panl1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Releasing the left button clears isDraggingTable.
                isDraggingTable = false;
            }
        }

        private void printAndroidCash_PrintPage(object sender, PrintPageEventArgs e)
        {

        }

        private void printAndroidKitch_PrintPage(object sender, PrintPageEventArgs e)
        {

        }
    }
}
