/*
 * Draws the sale screen's two printed documents, the customer receipt and the kitchen ticket, and
 * lets the hall tables' panel scroll by dragging with the left mouse button. Both page handlers
 * build the same header from the order controls and the mycompany table, then draw the order
 * grid's rows as a three-column table of at most 41 rows per page. Only the receipt adds the money
 * totals; both end with the note and delivery time. The form fields i, x, z and plues carry the
 * position on the page, and i also carries the next row from one page to the next. The drag
 * handlers share isDraggingTable, dragStartPointTable and scrollStartOffsetTable, set on mouse
 * down and read on mouse move.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Media;
using System.Windows.Forms;
using System.Drawing.Printing;


namespace DorbeRio
{
    /// <summary>
    /// The sale screen's receipt and kitchen ticket, and the dragging of the hall tables' panel.
    /// </summary>
    public partial class frmFiresSale : Form
    {
        /// <summary>
        /// Each print of a receipt or a kitchen ticket starts from the first line; its pages then go
        /// on from line to line.
        /// </summary>
        private void Print_BeginPrint(object sender, PrintEventArgs e)
        {
            // Without this, a second print from the same form would start where the last one ended
            // and draw no item rows.
            i = 0;
        }

        /// <summary>
        /// Prints the customer receipt for the current order. z, plues and x, the lines on the page,
        /// are fields shared with the kitchen ticket, so they are reset here on every page call; i,
        /// the next line, goes on from the page before.
        /// </summary>
        private void CallcenterPrinter_PrintPage(object sender, PrintPageEventArgs e)
        {
            // z is the text's drop inside a row, and plues is the current row's distance from the
            // table top, starting at 20 so the first item sits under the header row; x counts the
            // rows drawn on this page.
            z = 5;
            plues = 20;
            x = 0;
            Font normal = new Font("Arial", 9, FontStyle.Bold);
            Font title = new Font("Arial", 12, FontStyle.Bold);
            Font color = new Font("Arial", 10, FontStyle.Bold);
            // The company name is the first column of the first row returned, so Rows[0] needs at
            // least one row in mycompany.
            string company = DB.GetData("select mycompany_name from mycompany").Rows[0][0].ToString();
            string invoice = " رقم الفاتورة : " + invoice_number2.Text;
            string customer = "اسم العميل : " + customer_cod.Text;
            string cashier = " الكاشير:  " + Form1.username;
            string date = invoice_date.Value.ToString("ddd   yyyy/MM/dd") + " _ " + lbltime.Text;

            // lbl.Text picks the order kind: "0" prints no customer line, "2" swaps the customer
            // name for the table number, and any value other than "0", "1" or "2" leaves the kind
            // line empty and keeps the customer name.
            string orderType = "";
            if (lbl.Text == "0")
            {
                orderType = "فاتورة: سفري";
                customer = "";
            }
            else if (lbl.Text == "1")
            {
                orderType = "فاتورة: دليفيري";
            }
            else if (lbl.Text == "2")
            {
                orderType = "فاتورة: صالة";
                customer = "رقم الطاولة : " + lbl_Table_no.Text;
            }

            // The address is counted in characters: one character or none prints no address, and 2
            // to 30 go whole on the first line. Anything longer is split on single spaces, the
            // first 10 words going to stradress and the rest to stradress1, each followed by a
            // space. For example, a 12-word, 60-character address puts words 1 to 10 on the first
            // line and 11 and 12 on the second.
            string address = t5.Text;
            stradress = "";
            stradress1 = "";
            countWord = 0;
            if (address.ToList().Count > 1)
            {
                if (address.ToList().Count > 30)
                {
                    stradress2 = address.Split(' ');
                    foreach (string word in stradress2)
                    {
                        if (countWord < 10)
                        {
                            stradress += word;
                            stradress += " ";
                        }
                        else
                        {
                            stradress1 += word;
                            stradress1 += " ";
                        }
                        countWord++;
                    }
                }
                else
                {
                    stradress = t5.Text;
                }
            }

            // The phone line depends on the address length, not on txtFon, so an order without an
            // address prints no phone.
            string phone = "";
            if (address.ToList().Count > 1)
            {
                phone = "هاتف العميل : " + txtFon.Text;
            }

            SizeF textSize = e.Graphics.MeasureString(company, normal);
            SizeF textSize2 = e.Graphics.MeasureString(invoice, normal);
            SizeF textSize3 = e.Graphics.MeasureString(orderType, normal);
            SizeF textSize4 = e.Graphics.MeasureString(customer, normal);
            SizeF textSize5 = e.Graphics.MeasureString(stradress, normal);
            SizeF textSize6 = e.Graphics.MeasureString(stradress1, normal);
            SizeF textSize7 = e.Graphics.MeasureString(phone, normal);
            SizeF textSize8 = e.Graphics.MeasureString(date, normal);

            // The company name and invoice number are centred on the page width plus 90, which
            // puts them 45 units right of the true centre. The other lines end xp units from the
            // right edge, and the lines sit 4 margins apart, from 4 to 32 margins down. Empty
            // strings are still drawn, so a missing line leaves a gap rather than closing up.
            e.Graphics.DrawString(company, normal, Brushes.Black, (e.PageBounds.Width - textSize.Width + 90) / 2, margin * 4);
            e.Graphics.DrawString(invoice, normal, Brushes.Black, (e.PageBounds.Width - textSize2.Width + 90) / 2, margin * 8);
            e.Graphics.DrawString(date, normal, Brushes.Black, e.PageBounds.Width - textSize8.Width - xp, margin * 12);
            e.Graphics.DrawString(customer, normal, Brushes.Black, e.PageBounds.Width - textSize4.Width - xp, margin * 16);
            e.Graphics.DrawString(stradress, normal, Brushes.Black, e.PageBounds.Width - textSize5.Width - xp, margin * 20);
            e.Graphics.DrawString(stradress1, normal, Brushes.Black, e.PageBounds.Width - textSize6.Width - xp, margin * 24);
            e.Graphics.DrawString(phone, normal, Brushes.Black, e.PageBounds.Width - textSize7.Width - xp, margin * 28);
            e.Graphics.DrawString(orderType, normal, Brushes.Black, e.PageBounds.Width - textSize3.Width - xp, margin * 32);

            #region Table
            // The item table is 20 units per row on this page, 41 at most, plus one row for the
            // header. For example, 3 items give a height of 80.
            float tableHeight = (Math.Min(dgv.Rows.Count - i, 41) + 1) * 20;
            string text;
            SizeF textSize11;
            float tableTop;
            // Only a delivery order with a driver name of more than one character shows the driver
            // beside the cashier. A delivery order without one prints an empty line and moves the
            // table up from 40 to 36 margins, into that line's place. Every other kind prints the
            // cashier alone.
            if (lbl.Text == "1")
            {
                if (cb_Delivery.Text.ToList().Count > 1)
                {
                    text = "الديلفري: " + cb_Delivery.Text + "    " + cashier;
                    tableTop = margin * 40;
                }
                else
                {
                    text = "";
                    tableTop = 36 * margin;
                }
            }
            else
            {
                text = cashier;
                tableTop = margin * 40;
            }
            textSize11 = e.Graphics.MeasureString(text, normal);
            e.Graphics.DrawString(text, normal, Brushes.Black, e.PageBounds.Width - textSize11.Width - xp, margin * 36); 

            // Column 6 of the first mycompany row holds image bytes, stretched into a 20-unit band
            // over the header row. The stream stays open until the image is drawn, which
            // Image.FromStream needs, and both are disposed afterwards.
            DataTable dt = DB.GetData("select * from mycompany");
            using (MemoryStream band = new MemoryStream((byte[])dt.Rows[0][6]))
            using (Image image = Image.FromStream(band))
                e.Graphics.DrawImage(image, margin, tableTop, e.PageBounds.Width - margin * 2, 20);
            // The outline and the vertical lines at x 93 and 60 split the table into three
            // columns: the item name right of 93, column 4 between 60 and 93, and column 3 left of
            // 60, with the header captions at fixed x values.
            e.Graphics.DrawRectangle(Pens.Black, margin, tableTop, e.PageBounds.Width - margin * 2, tableHeight);
            e.Graphics.DrawString("اسم الصنف", normal, Brushes.Black, 205, tableTop + z);
            e.Graphics.DrawString("الكمية", normal, Brushes.Black, 65, tableTop + z);
            e.Graphics.DrawString("الحجم", normal, Brushes.Black, 28, tableTop + z);

            e.Graphics.DrawLine(Pens.Black, 93, tableTop, 93, tableTop + tableHeight);
            e.Graphics.DrawLine(Pens.Black, 60, tableTop, 60, tableTop + tableHeight);

            // The loop picks up at i, the first row not yet printed. Columns 2 and 8 are joined by
            // a space and right-aligned at x 275. Column 4 is centred at x 76.5, midway between 60
            // and 93, and column 3 at x 32.5. A rule is drawn above each row at plues.
            for (; i < dgv.Rows.Count; i++)
            {
                SizeF textSize1 = e.Graphics.MeasureString(dgv.Rows[i].Cells[2].Value.ToString() + " " + dgv.Rows[i].Cells[8].Value.ToString(), normal);
                SizeF textSize22 = e.Graphics.MeasureString(dgv.Rows[i].Cells[3].Value.ToString(), normal);
                SizeF textSize33 = e.Graphics.MeasureString(dgv.Rows[i].Cells[4].Value.ToString(), normal);

                e.Graphics.DrawString(dgv.Rows[i].Cells[2].Value.ToString() + " " + dgv.Rows[i].Cells[8].Value.ToString(), normal, Brushes.Black, 275 - textSize1.Width, tableTop + z + plues);
                e.Graphics.DrawString(dgv.Rows[i].Cells[4].Value.ToString(), normal, Brushes.Black, 93 - (textSize33.Width + 33) / 2, tableTop + z + plues);
                e.Graphics.DrawString(dgv.Rows[i].Cells[3].Value.ToString(), normal, Brushes.Black, 45 - (textSize22.Width + 25) / 2, tableTop + z + plues);
                e.Graphics.DrawLine(Pens.Black, margin, tableTop + plues, e.PageBounds.Width - margin, tableTop + plues);
                plues += 20;
                // After 41 rows the loop stops, and another page goes on from the next row if
                // there is one.
                x++;
                if (x > 40)
                {
                    // The break skips the loop's own i++, so ++i moves past the row just drawn.
                    // With 50 rows, the first page draws rows 0 to 40, leaves i at 41 and asks for
                    // a page whose table is (9 + 1) * 20 = 200 high.
                    e.HasMorePages = ++i < dgv.Rows.Count;
                    break;
                }
            }
            #endregion

            #region Calc
            // With Tax other than "0" the totals take three lines: total, discount and delivery;
            // tax and amount due; paid and remaining. float.Parse throws if total1 or
            // invoice_total does not hold a number in the current culture, and both sums are
            // rounded to two decimals.
            string price = "الاجمالي : " + Math.Round(float.Parse(total1.Text), 2).ToString() + "      الخصم  :  " + q_ksm.Text + "      دليفري  :  " + txt_delivery_service.Text;
            string taxprice = "الضريبة :  " + drebh.Text + "      المطلوب : " + Math.Round(float.Parse(invoice_total.Text), 2).ToString();
            string taxprice1 = "المدفوع :  " + mplg.Text + "      المتبقي : " + motabqy.Text;
            // With Tax "0" the tax is left out, and amount due, paid and remaining share the
            // second line, so taxprice1 is not drawn.
            if (Tax == "0")
            {
                price = "الاجمالي : " + Math.Round(float.Parse(total1.Text), 2).ToString() + "      الخصم  :  " + q_ksm.Text + "      دليفري  :  " + txt_delivery_service.Text;
                taxprice = "المطلوب : " + Math.Round(float.Parse(invoice_total.Text), 2).ToString() + "      المدفوع :  " + mplg.Text + "      المتبقي : " + motabqy.Text;
            }
            // y starts 10 below the table's full height, which was fixed from the rows left at the
            // start of the page. A y within 35 units of the page bottom asks for another page even
            // when every row is printed, and that page starts from i as it now stands.
            float y = tableHeight + tableTop + 10;
            if (y > e.PageBounds.Height - 35)
                e.HasMorePages = true;

            // The totals end at x 275, the same right edge as the item names, at y - 5 and y + 15,
            // with the third line at y + 30.
            e.Graphics.DrawString(price, normal, Brushes.Black, 275 - e.Graphics.MeasureString(price, normal).Width, y + -5);
            e.Graphics.DrawString(taxprice, normal, Brushes.Black, 275 - e.Graphics.MeasureString(taxprice, normal).Width, y + 15);
            if (Tax != "0")
            {
                e.Graphics.DrawString(taxprice1, normal, Brushes.Black, 275 - e.Graphics.MeasureString(taxprice1, normal).Width, y + 30);
            }

            // The note and the delivery time each add a rule 10 below y and their text 10 below
            // that, ending at x 250. With both set, the rules fall at y + 10 and y + 30 and the
            // texts at y + 20 and y + 40.
            if (txt_Note.Text != "")
            {
                y += 10;
                e.Graphics.DrawLine(Pens.Black, margin, y, e.PageBounds.Width - margin, y);
                y += 10;
                e.Graphics.DrawString("ملاحظة: " + txt_Note.Text, normal, Brushes.Black, 250 - e.Graphics.MeasureString(("ملاحظة: " + txt_Note.Text), normal).Width, y);
            }
            if (txt_DeliverTime.Text != "")
            {
                y += 10;
                e.Graphics.DrawLine(Pens.Black, margin, y, e.PageBounds.Width - margin, y);
                y += 10;
                e.Graphics.DrawString("التسليم: " + txt_DeliverTime.Text, normal, Brushes.Black, 250 - e.Graphics.MeasureString(("التسليم: " + txt_DeliverTime.Text), normal).Width, y);
            }
            #endregion
            // The fonts are created on every page call, so they are disposed at the end of each
            // one.
            normal.Dispose(); title.Dispose(); color.Dispose();
        }

        private void lbl_refresh_Click(object sender, EventArgs e)
        {
            fill_dgv();
            button_color();
        }

        /// <summary>
        /// Prints the kitchen ticket. It uses the same header, order kind, address split and item
        /// table as the receipt, drawn from the same controls and shared fields, then only the note
        /// and delivery time, with no money lines. It reads i as the page's first row, so i must be
        /// zero before a print's first page.
        /// </summary>
        private void KitchenPrinter_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Both handlers write z, plues and x, so they are reset here for this page exactly as
            // on the receipt.
            z = 5;
            plues = 20;
            x = 0;
            Font normal = new Font("Arial", 9, FontStyle.Bold);
            Font title = new Font("Arial", 12, FontStyle.Bold);
            Font color = new Font("Arial", 10, FontStyle.Bold);
            string company = DB.GetData("select mycompany_name from mycompany").Rows[0][0].ToString();
            string invoice = " رقم الفاتورة : " + invoice_number2.Text;
            string customer = "اسم العميل : " + customer_cod.Text;
            string cashier = " الكاشير:  " + Form1.username;
            string date = invoice_date.Value.ToString("ddd   yyyy/MM/dd") + " _ " + lbltime.Text;

            string orderType = "";
            if (lbl.Text == "0")
            {
                orderType = "فاتورة: سفري";
                customer = "";
            }
            else if (lbl.Text == "1")
            {
                orderType = "فاتورة: دليفيري";
            }
            else if (lbl.Text == "2")
            {
                orderType = "فاتورة: صالة";
                customer = "رقم الطاولة : " + lbl_Table_no.Text;
            }

            // Same rule as on the receipt: more than 30 characters splits at the tenth word, and 2
            // to 30 print whole on the first line.
            string address = t5.Text;
            stradress = "";
            stradress1 = "";
            countWord = 0;
            if (address.ToList().Count > 1)
            {
                if (address.ToList().Count > 30)
                {
                    stradress2 = address.Split(' ');
                    foreach (string word in stradress2)
                    {
                        if (countWord < 10)
                        {
                            stradress += word;
                            stradress += " ";
                        }
                        else
                        {
                            stradress1 += word;
                            stradress1 += " ";
                        }
                        countWord++;
                    }
                }
                else
                {
                    stradress = t5.Text;
                }
            }

            string phone = "";
            if (address.ToList().Count > 1)
            {
                phone = "هاتف العميل : " + txtFon.Text;
            }

            SizeF textSize = e.Graphics.MeasureString(company, normal);
            SizeF textSize2 = e.Graphics.MeasureString(invoice, normal);
            SizeF textSize3 = e.Graphics.MeasureString(orderType, normal);
            SizeF textSize4 = e.Graphics.MeasureString(customer, normal);
            SizeF textSize5 = e.Graphics.MeasureString(stradress, normal);
            SizeF textSize6 = e.Graphics.MeasureString(stradress1, normal);
            SizeF textSize7 = e.Graphics.MeasureString(phone, normal);
            SizeF textSize8 = e.Graphics.MeasureString(date, normal);

            e.Graphics.DrawString(company, normal, Brushes.Black, (e.PageBounds.Width - textSize.Width + 90) / 2, margin * 4);
            e.Graphics.DrawString(invoice, normal, Brushes.Black, (e.PageBounds.Width - textSize2.Width + 90) / 2, margin * 8);
            e.Graphics.DrawString(date, normal, Brushes.Black, e.PageBounds.Width - textSize8.Width - xp, margin * 12);
            e.Graphics.DrawString(customer, normal, Brushes.Black, e.PageBounds.Width - textSize4.Width - xp, margin * 16);
            e.Graphics.DrawString(stradress, normal, Brushes.Black, e.PageBounds.Width - textSize5.Width - xp, margin * 20);
            e.Graphics.DrawString(stradress1, normal, Brushes.Black, e.PageBounds.Width - textSize6.Width - xp, margin * 24);
            e.Graphics.DrawString(phone, normal, Brushes.Black, e.PageBounds.Width - textSize7.Width - xp, margin * 28);
            e.Graphics.DrawString(orderType, normal, Brushes.Black, e.PageBounds.Width - textSize3.Width - xp, margin * 32); 

            #region Table
            // The height counts the rows left from i, at most 41, plus the header row, so 45 rows
            // left give (41 + 1) * 20 = 840.
            float tableHeight = (Math.Min(dgv.Rows.Count - i, 41) + 1) * 20;
            string text;
            SizeF textSize11;
            float tableTop;
            // As on the receipt, a delivery order without a driver name of more than one character
            // moves the table up to 36 margins.
            if (lbl.Text == "1")
            {
                if (cb_Delivery.Text.ToList().Count > 1)
                {
                    text = "الديلفري: " + cb_Delivery.Text + "     " + cashier;
                    tableTop = margin * 40;
                }
                else
                {
                    text = "";
                    tableTop = 36 * margin;
                }
            }
            else
            {
                text = cashier;
                tableTop = margin * 40;
            }
            textSize11 = e.Graphics.MeasureString(text, normal);
            e.Graphics.DrawString(text, normal, Brushes.Black, e.PageBounds.Width - textSize11.Width - xp, margin * 36); 

            // The same 20-unit image band from column 6 of the first mycompany row heads the
            // table.
            DataTable dt = DB.GetData("select * from mycompany");
            using (MemoryStream band = new MemoryStream((byte[])dt.Rows[0][6]))
            using (Image image = Image.FromStream(band))
                e.Graphics.DrawImage(image, margin, tableTop, e.PageBounds.Width - margin * 2, 20);
            e.Graphics.DrawRectangle(Pens.Black, margin, tableTop, e.PageBounds.Width - margin * 2, tableHeight);
            e.Graphics.DrawString("اسم الصنف", normal, Brushes.Black, 205, tableTop + z);
            e.Graphics.DrawString("الكمية", normal, Brushes.Black, 65, tableTop + z);
            e.Graphics.DrawString("الحجم", normal, Brushes.Black, 28, tableTop + z);

            e.Graphics.DrawLine(Pens.Black, 93, tableTop, 93, tableTop + tableHeight);
            e.Graphics.DrawLine(Pens.Black, 60, tableTop, 60, tableTop + tableHeight);

            // Each row advances by 20 units. After 41 rows the loop stops, and another page goes
            // on from the next row if there is one.
            for (; i < dgv.Rows.Count; i++)
            {
                SizeF textSize1 = e.Graphics.MeasureString(dgv.Rows[i].Cells[2].Value.ToString() + " " + dgv.Rows[i].Cells[8].Value.ToString(), normal);
                SizeF textSize22 = e.Graphics.MeasureString(dgv.Rows[i].Cells[3].Value.ToString(), normal);
                SizeF textSize33 = e.Graphics.MeasureString(dgv.Rows[i].Cells[4].Value.ToString(), normal);

                e.Graphics.DrawString(dgv.Rows[i].Cells[2].Value.ToString() + " " + dgv.Rows[i].Cells[8].Value.ToString(), normal, Brushes.Black, 275 - textSize1.Width, tableTop + z + plues);
                e.Graphics.DrawString(dgv.Rows[i].Cells[4].Value.ToString(), normal, Brushes.Black, 93 - (textSize33.Width + 33) / 2, tableTop + z + plues);
                e.Graphics.DrawString(dgv.Rows[i].Cells[3].Value.ToString(), normal, Brushes.Black, 45 - (textSize22.Width + 25) / 2, tableTop + z + plues);
                e.Graphics.DrawLine(Pens.Black, margin, tableTop + plues, e.PageBounds.Width - margin, tableTop + plues);
                plues += 20;
                x++;
                if (x > 40)
                {
                    // ++i steps past the row the break left, and another page is asked for only
                    // when rows remain.
                    e.HasMorePages = ++i < dgv.Rows.Count;
                    break;
                }
            }
            #endregion

            #region Calc
            // With no totals, the note starts 10 below the table. The same check against the last
            // 35 units of the page can ask for another page.
            float y = tableHeight + tableTop + 10;
            if (y > e.PageBounds.Height - 35)
                e.HasMorePages = true;

            if (txt_Note.Text != "")
            {
                y += 10;
                e.Graphics.DrawLine(Pens.Black, margin, y, e.PageBounds.Width - margin, y);
                y += 10;
                e.Graphics.DrawString("ملاحظة: " + txt_Note.Text, normal, Brushes.Black, 250 - e.Graphics.MeasureString(("ملاحظة: " + txt_Note.Text), normal).Width, y);
            }
            if (txt_DeliverTime.Text != "")
            {
                y += 10;
                e.Graphics.DrawLine(Pens.Black, margin, y, e.PageBounds.Width - margin, y);
                y += 10;
                e.Graphics.DrawString("التسليم: " + txt_DeliverTime.Text, normal, Brushes.Black, 250 - e.Graphics.MeasureString(("التسليم: " + txt_DeliverTime.Text), normal).Width, y);
            }
            #endregion
            normal.Dispose(); title.Dispose(); color.Dispose();
        }

        private void panl1_MouseMove(object sender, MouseEventArgs e)
        {
            // The scroll moves only while a left-button press has started a drag.
            if (isDraggingTable)
            {
                // Moving the mouse down scrolls up, because the new value is the start value minus
                // the mouse's movement. For example, a press at y 50 with scroll 100, then a move
                // to y 80, gives 100 - 30 = 70. The result is kept between 0 and the scroll
                // Maximum.
                int offset = e.Y - dragStartPointTable.Y;
                int newOffset = scrollStartOffsetTable - offset;
                newOffset = Math.Max(0, Math.Min(newOffset, panl1.VerticalScroll.Maximum));
                panl1.VerticalScroll.Value = newOffset;
                // The panel is laid out again after its new scroll value is set.
                panl1.PerformLayout();
            }
        }

        private void panl1_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag. The press point and the scroll value at that
            // moment are the base that every move is measured from.
            if (e.Button == MouseButtons.Left)
            {
                isDraggingTable = true;
                dragStartPointTable = e.Location;
                scrollStartOffsetTable = panl1.VerticalScroll.Value;
            }
        }

        /// <summary>
        /// Hooks one control to the three drag handlers, so pressing and dragging on that control
        /// also scrolls panl1. e.Location in the handlers is then in that control's own
        /// coordinates.
        /// </summary>
        private void AddMouseEventsTopanl1(Control control)
        {
            control.MouseDown += panl1_MouseDown;
            control.MouseMove += panl1_MouseMove;
            control.MouseUp += panl1_MouseUp;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true, not from a finalizer, and
            // base.Dispose runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
