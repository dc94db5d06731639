using System.Data;

namespace DorbeRio.PrintReports
{
    /// <summary>
    /// The shift's delivery sales in the receipt format of the item report: one row per delivery
    /// person with the columns of frm_shift.GetDeliverySalesByShift, and their totals.
    /// </summary>
    public class DeliveryShiftReportPrinter : ShiftReportPrinter
    {
        public DeliveryShiftReportPrinter(DataTable data, bool preview = true, string printerName = null,
            string shiftNumber = "", string cashierName = "", string cashAccount = "", string shiftStart = "", string shiftEnd = "")
            : base(data, preview, printerName, shiftNumber, cashierName, cashAccount, shiftStart, shiftEnd)
        {
        }

        protected override string Title => "تقرير مبيعات الدليفري للوردية رقم ";

        protected override ReportColumn[] Columns => new[]
        {
            new ReportColumn("الدليفري", 0.34f, "الدليفري"),
            new ReportColumn("عدد الفواتير", 0.18f, "عدد الفواتير"),
            new ReportColumn("اجمالي الفواتير", 0.24f, "اجمالي الفواتير"),
            new ReportColumn("اجمالي التوصيل", 0.24f, "اجمالي التوصيل")
        };
    }
}
