using System;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace DorbeRio
{
    /// <summary>Shows the customer statement's report that frmCustomerRreport sets up.</summary>
    public class frmPrintCustomerReport : Form
    {
        public ReportViewer reportViewer1;

        public frmPrintCustomerReport()
        {
            reportViewer1 = new ReportViewer();
            SuspendLayout();
            reportViewer1.Dock = DockStyle.Fill;
            reportViewer1.Name = "reportViewer1";
            ClientSize = new System.Drawing.Size(900, 600);
            Controls.Add(reportViewer1);
            Name = "frmPrintCustomerReport";
            RightToLeft = RightToLeft.Yes;
            Text = "كشف حساب عميل";
            Load += (sender, e) => reportViewer1.RefreshReport();
            ResumeLayout(false);
        }
    }
}
