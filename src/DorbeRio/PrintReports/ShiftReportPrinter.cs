using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Drawing.Printing;
using System.Management;

namespace DorbeRio.PrintReports

{
    /// <summary>
    /// Lays out one flowing receipt page for a shift's item sales. Widths come from millimetres
    /// converted at the printer's real DPI, so the layout is the same at any printer resolution.
    /// </summary>
    public class ShiftReportPrinter
    {
        // عرض الورق الفعلي 70mm
        private const float PaperWidthMm = 70f;
        private const int PageHeightHi = 2000; // ارتفاع عالٍ لصفحة متدفقة

        // هوامش داخلية صغيرة
        private const float LeftMarginMm = 1f;
        private const float RightMarginMm = 1f;
        private const float TopMarginMm = 3f;

        private readonly System.Data.DataTable _data;
        private readonly bool _preview;
        private readonly string _printerName;

        private readonly string _shiftNumber;
        private readonly string _cashierName;
        private readonly string _cashAccount;
        private readonly string _shiftStart;
        private readonly string _shiftEnd;

        public ShiftReportPrinter(DataTable data, bool preview = true, string printerName = null,
            string shiftNumber = "", string cashierName = "", string cashAccount = "", string shiftStart = "", string shiftEnd = "")
        {
            // Only the table is required. Header strings default to empty so string concatenation
            // never sees null.
            _data = data ?? throw new ArgumentNullException(nameof(data));
            _preview = preview;
            _printerName = printerName;

            _shiftNumber = shiftNumber ?? "";
            _cashierName = cashierName ?? "";
            _cashAccount = cashAccount ?? "";
            _shiftStart = shiftStart ?? "";
            _shiftEnd = shiftEnd ?? "";
        }

        public void Print()
        {
            var pd = new PrintDocument();
            if (!string.IsNullOrEmpty(_printerName))
                pd.PrinterSettings.PrinterName = _printerName;

            // PaperSize يعتمد على 1/100 إنش
            int paperHundredths = (int)Math.Round((PaperWidthMm / 25.4f) * 100f);

            // PaperSize takes hundredths of an inch: 70 / 25.4 * 100 = 275.59, rounded to 276. The
            // height of 2000 gives a 20-inch page, long enough for most shifts on one page.
            pd.DefaultPageSettings.PaperSize = new PaperSize("Thermal72mm", paperHundredths, PageHeightHi);
            pd.DefaultPageSettings.Landscape = false;
            pd.PrinterSettings.DefaultPageSettings.Landscape = false;

            pd.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
            // With all margins at zero and OriginAtMargins set, drawing starts at the physical
            // page corner. The small margin constants are then applied by hand.
            pd.OriginAtMargins = true;

            // StandardPrintController prints without the progress dialog that the default
            // controller shows.
            if (!_preview)
                pd.PrintController = new StandardPrintController();

            pd.PrintPage += OnPrintPage;

            if (_preview)
            {
                var preview = new PrintPreviewDialog
                {
                    Document = pd,
                    Width = 1000,
                    Height = 800
                };
                preview.ShowDialog();
            }
            else
            {
                pd.Print();
            }
        }

        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            var g = e.Graphics;
            // Pixel units make the mm-to-pixel conversions below use DpiX directly. For example,
            // at 203 DPI, 70 mm is about 559 px and 1 mm is about 8 px.
            g.PageUnit = GraphicsUnit.Pixel;

            // تحويل مم إلى بكسل باستخدام دقة الطابعة الفعلية
            float dpiX = g.DpiX;
            float paperWidthPx = (PaperWidthMm / 25.4f) * dpiX;

            float left = (LeftMarginMm / 25.4f) * dpiX;
            float right = (RightMarginMm / 25.4f) * dpiX;
            float top = (TopMarginMm / 25.4f) * dpiX;
            // Clamped to at least 1 so column widths and wrap widths never go zero or negative.
            float printableWidth = Math.Max(1f, paperWidthPx - left - right);

            // خطوط
            var titleFont = new Font("Tahoma", 10f, FontStyle.Bold);
            var infoFont = new Font("Tahoma", 9f, FontStyle.Bold);
            var cellFont = new Font("Tahoma", 8f, FontStyle.Regular);
            var totalFont = new Font("Tahoma", 11f, FontStyle.Bold);
            var rtlFontSm = new Font("Tahoma", 8f, FontStyle.Regular);

            var rtlLeft = new StringFormat(StringFormatFlags.DirectionRightToLeft)
            {
                Alignment = StringAlignment.Near,
                LineAlignment = StringAlignment.Center
            };
            var rtlCenter = new StringFormat(StringFormatFlags.DirectionRightToLeft)
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };
            var rtlRight = new StringFormat(StringFormatFlags.DirectionRightToLeft)
            {
                Alignment = StringAlignment.Far,
                LineAlignment = StringAlignment.Center
            };

            // The same flag is added to all three formats so every column renders text the same
            // way.
            rtlLeft.FormatFlags |= StringFormatFlags.DisplayFormatControl;
            rtlCenter.FormatFlags |= StringFormatFlags.DisplayFormatControl;
            rtlRight.FormatFlags |= StringFormatFlags.DisplayFormatControl;

            float y = top;

            // عنوان التقرير مع رقم الوردية
            g.DrawString("تقرير مبيعات أصناف الوردية رقم " + _shiftNumber, titleFont, Brushes.Black, left + printableWidth / 2f, y, rtlCenter);
            y += titleFont.GetHeight(g) + 3f;

            // خط فاصل
            g.DrawLine(Pens.Black, left, y, left + printableWidth, y);
            y += 4f;

            // معلومات الوردية
            DrawInfoLine(g, "اسم الكاشير:", _cashierName, left, ref y, printableWidth, rtlFontSm, rtlLeft);
            DrawInfoLine(g, "اسم الحساب:", _cashAccount, left, ref y, printableWidth, rtlFontSm, rtlLeft);
            DrawInfoLine(g, "بداية الوردية:", _shiftStart, left, ref y, printableWidth, rtlFontSm, rtlLeft);
            DrawInfoLine(g, "نهاية الوردية:", _shiftEnd, left, ref y, printableWidth, rtlFontSm, rtlLeft);

            y += 3f;
            g.DrawLine(Pens.Black, left, y, left + printableWidth, y);
            y += 6f;

            // عرض الأعمدة
            float colItem = printableWidth * 0.58f;
            float colQty = printableWidth * 0.2f;
            float colVal = printableWidth - colItem - colQty;

            // رأس الجدول
            float headerH = Math.Max(infoFont.GetHeight(g) + 6f, 22f);
            g.DrawRectangle(Pens.Black, left, y, colItem, headerH);
            g.DrawRectangle(Pens.Black, left + colItem, y, colQty, headerH);
            g.DrawRectangle(Pens.Black, left + colItem + colQty, y, colVal, headerH);

            g.DrawString("الصنف", infoFont, Brushes.Black,
                new RectangleF(left + 4f, y, colItem - 8f, headerH), rtlLeft);
            g.DrawString("الكمية", infoFont, Brushes.Black,
                new RectangleF(left + colItem + 2f, y, colQty - 4f, headerH), rtlCenter);
            g.DrawString("القيمة", infoFont, Brushes.Black,
                new RectangleF(left + colItem + colQty + 2f, y, colVal - 4f, headerH), rtlRight);

            y += headerH;

            // صفوف الجدول
            float rowGap = 3f;

            decimal totalQty = 0m;
            decimal totalVal = 0m;

            for (int i = 0; i < _data.Rows.Count; i++)
            {
                var r = _data.Rows[i];

                // The name column is looked up by name in this order: "item_name", then "الصنف",
                // then the first column.
                string itemName = _data.Columns.Contains("item_name")
                    ? Convert.ToString(r["item_name"])
                    : (_data.Columns.Contains("الصنف") ? Convert.ToString(r["الصنف"]) : Convert.ToString(r[0]));

                // نحاول أسماء الأعمدة الظاهرة في الاستعلام
                decimal qty = TryDec(r, "ad", "الكمية");
                decimal val = TryDec(r, "ser", "القيمة");

                totalQty += qty;
                totalVal += val;

                // The measurement uses the same width as the drawing rectangle (column minus 8 px
                // padding), so a wrapped name gets enough row height.
                var nameSize = g.MeasureString(itemName ?? "", cellFont, (int)colItem - 8, rtlLeft);
                float rowH = Math.Max(nameSize.Height + 6f, cellFont.GetHeight(g) + 6f);

                // Space for the totals line plus 24 px is reserved below each row. When the next
                // row would cut into it, drawing stops and another page is requested.
                if (y + rowH + totalFont.GetHeight(g) + 24f > e.MarginBounds.Bottom)
                {
                    e.HasMorePages = true;
                    return;
                }

                g.DrawRectangle(Pens.Black, left, y, colItem, rowH);
                g.DrawRectangle(Pens.Black, left + colItem, y, colQty, rowH);
                g.DrawRectangle(Pens.Black, left + colItem + colQty, y, colVal, rowH);

                g.DrawString(itemName ?? "", cellFont, Brushes.Black,
                    new RectangleF(left + 4f, y + 2f, colItem - 8f, rowH - 4f), rtlLeft);
                // The "0.###" format shows at most three decimals and drops trailing zeros, so
                // 2.500 prints as "2.5" and 3 as "3".
                g.DrawString(qty.ToString("0.###"), cellFont, Brushes.Black,
                    new RectangleF(left + colItem + 2f, y + 2f, colQty - 4f, rowH - 4f), rtlCenter);
                g.DrawString(val.ToString("0.###"), cellFont, Brushes.Black,
                    new RectangleF(left + colItem + colQty + 2f, y + 2f, colVal - 4f, rowH - 4f), rtlRight);

                y += rowH + rowGap;
            }

            // الإجمالي
            y += 8f;
            g.DrawString("الإجمالي", totalFont, Brushes.Black,
                new RectangleF(left + 4f, y, colItem - 8f, totalFont.GetHeight(g) + 4f), rtlLeft);
            g.DrawString(totalQty.ToString("0.###"), totalFont, Brushes.Black,
                new RectangleF(left + colItem + 2f, y, colQty - 4f, totalFont.GetHeight(g) + 4f), rtlCenter);
            g.DrawString(totalVal.ToString("0.###"), totalFont, Brushes.Black,
                new RectangleF(left + colItem + colQty + 2f, y, colVal - 4f, totalFont.GetHeight(g) + 4f), rtlRight);

            // صفحة واحدة
            e.HasMorePages = false;
        }

        /// <summary>
        /// Draws the label and value as one right-to-left line and moves y down by the font height
        /// plus 2 px.
        /// </summary>
        private static void DrawInfoLine(Graphics g, string label, string value, float x, ref float y, float width, Font f, StringFormat fmt)
        {
            g.DrawString(label + " " + value, f, Brushes.Black,
                new RectangleF(x + 4f, y, width - 8f, f.GetHeight(g) + 2f), fmt);
            y += f.GetHeight(g) + 2f;
        }

        /// <summary>
        /// Returns column a's value if it parses, else column b's, else 0. Parsing follows the
        /// current culture.
        /// </summary>
        private static decimal TryDec(DataRow r, string a, string b)
        {
            decimal d;
            if (r.Table.Columns.Contains(a) && decimal.TryParse(Convert.ToString(r[a]), out d)) return d;
            if (r.Table.Columns.Contains(b) && decimal.TryParse(Convert.ToString(r[b]), out d)) return d;
            return 0m;
        }
    }
}
