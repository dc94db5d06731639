using System;
using System.Data.SqlClient;

namespace DorbeRio
{
    /// <summary>This shift's sale invoices with their number, order type, total and what was paid.</summary>
    public class fatora : GridForm
    {
        public fatora() : base("فواتير الوردية")
        {
            Load += new EventHandler(fatora_Load);
        }

        private void fatora_Load(object sender, EventArgs e)
        {
            dgv.DataSource = DB.GetData("select invoice_number2 as [رقم الفاتورة], nots as [النوع], invoice_total as [الاجمالي], Creditor as [المدفوع] " +
                "from invoice_sale where shift = @shift and invoice_type = 'sale' and branch_cod = @branch order by invoice_number",
                new SqlParameter("@shift", Form1.shift), new SqlParameter("@branch", frmlogin.branch));
        }
    }
}
