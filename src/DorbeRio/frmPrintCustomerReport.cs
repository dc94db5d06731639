using System;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace DorbeRio
{
    /// <summary>
    /// A window holding a report viewer that its caller fills; it shows the report when it opens.
    /// frmCustomerRreport opens it for the customer statement.
    /// </summary>
    public class frmPrintCustomerReport : Form
    {
        public ReportViewer reportViewer1;

        public frmPrintCustomerReport() : this("كشف حساب عميل")
        {
        }

        protected frmPrintCustomerReport(string title)
        {
            reportViewer1 = new ReportViewer();
            SuspendLayout();
            reportViewer1.Dock = DockStyle.Fill;
            reportViewer1.Name = "reportViewer1";
            ClientSize = new System.Drawing.Size(900, 600);
            Controls.Add(reportViewer1);
            Name = GetType().Name;
            RightToLeft = RightToLeft.Yes;
            Text = title;
            Load += (sender, e) => ShowReport();
            ResumeLayout(false);
        }

        protected virtual void ShowReport()
        {
            reportViewer1.RefreshReport();
        }
    }
}
