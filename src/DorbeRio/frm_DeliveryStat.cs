using System;
using System.Windows.Forms;

namespace DorbeRio
{
    /// <summary>
    /// The delivery staff with how many delivery invoices each has in this shift; a double-click
    /// chooses one and keeps the employee code in selectDeliveryID.
    /// </summary>
    public class frm_DeliveryStat : GridForm
    {
        public static object selectDeliveryID;

        public frm_DeliveryStat() : base("الدليفري",
            "select e.employee_cod as [الكود], e.employee_name as [الدليفري], " +
            "(select count(*) from invoice_sale s where s.delegate_cod = e.employee_cod and s.shift = @shift and s.invoice_type = 'sale' and s.nots = N'دليفري') as [عدد الفواتير] " +
            "from employee e where e.jop = N'دليفري' and e.branch_cod = @branch order by e.employee_name", ShiftAndBranch)
        {
            dgv.CellDoubleClick += new DataGridViewCellEventHandler(dgv_CellDoubleClick);
        }

        private void dgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgv.CurrentRow == null)
                return;
            selectDeliveryID = dgv.CurrentRow.Cells[0].Value;
            DialogResult = DialogResult.OK;
        }
    }
}
