/*
 * Form filled by a docked Crystal Reports viewer; loading it constructs a frmBuyinvoice instance.
 */
using System;
using System.Windows.Forms;

using CrystalDecisions.CrystalReports.Engine;
namespace DorbeRio
{
    public partial class crestal_print : Form
    {
        public crestal_print()
        {
            InitializeComponent();
        }



        private void crestal_print_Load(object sender, EventArgs e)
        {
            frmBuyinvoice buy = new frmBuyinvoice();
        }
    }
}
