namespace DorbeRio
{
    /// <summary>
    /// Shows the report named by Form1.rep with the data sources that its caller added.
    /// </summary>
    public class frmRep_print : frmPrintCustomerReport
    {
        public frmRep_print() : base("التقرير")
        {
        }

        protected override void ShowReport()
        {
            reportViewer1.LocalReport.ReportEmbeddedResource = Form1.rep;
            base.ShowReport();
        }
    }
}
