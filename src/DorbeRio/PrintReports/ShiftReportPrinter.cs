using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Management;

namespace DorbeRio.PrintReports

{
    /// <summary>
    /// Lays out a flowing receipt page for a shift's item sales, going on to another page when its
    /// rows do not fit on one. Widths come from millimetres converted at the printer's real DPI, so
    /// the layout is the same at any printer resolution.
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

        // The row that the next page starts from, and the totals of the rows printed so far.
        private int _nextRow;
        private decimal[] _totals;

        /// <summary>
        /// A column of the report's table: its heading, its share of the printable width, and the
        /// data columns it reads, the first of those names that the table has, else column 0.
        /// The first column is the row's text; the others are numbers, totalled at the bottom.
        /// </summary>
        protected class ReportColumn
        {
            public string Heading;
            public float Share;
            public string[] Names;

            public ReportColumn(string heading, float share, params string[] names)
            {
                Heading = heading;
                Share = share;
                Names = names;
            }
        }

        protected virtual string Title => "تقرير مبيعات أصناف الوردية رقم ";

        protected virtual ReportColumn[] Columns => new[]
        {
            new ReportColumn("الصنف", 0.58f, "item_name", "الصنف"),
            new ReportColumn("الكمية", 0.2f, "ad", "الكمية"),
            new ReportColumn("القيمة", 0.22f, "ser", "القيمة")
        };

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
            // Each print, and each print from the preview, starts from the first row.
            pd.BeginPrint += (s, e) => { _nextRow = 0; _totals = null; };

            if (_preview)
            {
                var preview = new PrintPreviewDialog
                {
                    Document = pd,
                    Width = 1000,
                    Height = 800
                };
                preview.ShowDialog();
                preview.Dispose();
            }
            else
            {
                pd.Print();
            }
            pd.Dispose();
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
            g.DrawString(Title + _shiftNumber, titleFont, Brushes.Black, left + printableWidth / 2f, y, rtlCenter);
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
            var columns = Columns;
            float[] widths = columns.Select(c => printableWidth * c.Share).ToArray();
            float[] xs = widths.Select((w, i) => left + widths.Take(i).Sum()).ToArray();
            StringFormat Align(int i) => i == 0 ? rtlLeft : i == columns.Length - 1 ? rtlRight : rtlCenter;

            // رأس الجدول
            float headerH = Math.Max(infoFont.GetHeight(g) + 6f, 22f);
            for (int c = 0; c < columns.Length; c++)
            {
                g.DrawRectangle(Pens.Black, xs[c], y, widths[c], headerH);
                g.DrawString(columns[c].Heading, infoFont, Brushes.Black,
                    new RectangleF(xs[c] + (c == 0 ? 4f : 2f), y, widths[c] - (c == 0 ? 8f : 4f), headerH), Align(c));
            }

            y += headerH;

            // صفوف الجدول
            float rowGap = 3f;

            decimal[] totals = _totals = _totals ?? new decimal[columns.Length];

            for (int i = _nextRow; i < _data.Rows.Count; i++)
            {
                var r = _data.Rows[i];

                // The text column is looked up by its names in order, then falls back to the
                // first column.
                string name = columns[0].Names.Where(n => _data.Columns.Contains(n)).Select(n => Convert.ToString(r[n])).DefaultIfEmpty(Convert.ToString(r[0])).First();

                // نحاول أسماء الأعمدة الظاهرة في الاستعلام
                decimal[] values = columns.Select(c => TryDec(r, c.Names)).ToArray();

                // The measurement uses the same width as the drawing rectangle (column minus 8 px
                // padding), so a wrapped name gets enough row height.
                var nameSize = g.MeasureString(name ?? "", cellFont, (int)widths[0] - 8, rtlLeft);
                float rowH = Math.Max(nameSize.Height + 6f, cellFont.GetHeight(g) + 6f);

                // Space for the totals line plus 24 px is reserved below each row. When the next
                // row would cut into it, drawing stops and another page goes on from this row. The
                // page's bottom, in hundredths of an inch, is turned into pixels first.
                if (y + rowH + totalFont.GetHeight(g) + 24f > e.MarginBounds.Bottom / 100f * g.DpiY)
                {
                    _nextRow = i;
                    e.HasMorePages = true;
                    return;
                }

                for (int c = 0; c < columns.Length; c++)
                {
                    g.DrawRectangle(Pens.Black, xs[c], y, widths[c], rowH);
                    // The "0.###" format shows at most three decimals and drops trailing zeros,
                    // so 2.500 prints as "2.5" and 3 as "3".
                    g.DrawString(c == 0 ? name ?? "" : values[c].ToString("0.###"), cellFont, Brushes.Black,
                        new RectangleF(xs[c] + (c == 0 ? 4f : 2f), y + 2f, widths[c] - (c == 0 ? 8f : 4f), rowH - 4f), Align(c));
                }

                for (int c = 1; c < columns.Length; c++)
                    totals[c] += values[c];
                y += rowH + rowGap;
            }

            // الإجمالي
            y += 8f;
            for (int c = 0; c < columns.Length; c++)
                g.DrawString(c == 0 ? "الإجمالي" : totals[c].ToString("0.###"), totalFont, Brushes.Black,
                    new RectangleF(xs[c] + (c == 0 ? 4f : 2f), y, widths[c] - (c == 0 ? 8f : 4f), totalFont.GetHeight(g) + 4f), Align(c));

            // آخر صفحة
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
        /// Returns the value of the first of the named columns that parses, else 0. Parsing
        /// follows the current culture.
        /// </summary>
        private static decimal TryDec(DataRow r, string[] names)
        {
            decimal d;
            foreach (string n in names)
                if (r.Table.Columns.Contains(n) && decimal.TryParse(Convert.ToString(r[n]), out d)) return d;
            return 0m;
        }
    }
}
