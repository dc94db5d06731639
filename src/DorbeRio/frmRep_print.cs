using System;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace DorbeRio
{
    /// <summary>
    /// Shows the report named by Form1.rep with the data sources that its caller added.
    /// </summary>
    public class frmRep_print : Form
    {
        public ReportViewer reportViewer1;

        public frmRep_print()
        {
            InitializeComponent();
        }

        private void frmRep_print_Load(object sender, EventArgs e)
        {
            reportViewer1.LocalReport.ReportEmbeddedResource = Form1.rep;
            reportViewer1.RefreshReport();
        }

        private void InitializeComponent()
        {
            reportViewer1 = new ReportViewer();
            SuspendLayout();
            reportViewer1.Dock = DockStyle.Fill;
            reportViewer1.Name = "reportViewer1";
            ClientSize = new System.Drawing.Size(900, 600);
            Controls.Add(reportViewer1);
            Name = "frmRep_print";
            RightToLeft = RightToLeft.Yes;
            Text = "التقرير";
            Load += new EventHandler(frmRep_print_Load);
            ResumeLayout(false);
        }
    }
}
