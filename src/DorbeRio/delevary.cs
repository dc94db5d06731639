/*
 * Shift-filtered grid of delivery invoices, built on GridForm with the current shift and branch as
 * parameters.
 */
namespace DorbeRio
{
    /// <summary>This shift's delivery invoices with their customer, address, delivery person and total.</summary>
    public class delevary : GridForm
    {
        /// <summary>
        /// Left joins keep an invoice even when its customer or delivery person has no matching
        /// row, leaving those cells empty; only rows whose nots is 'دليفري' are listed.
        /// </summary>
        public delevary() : base("فواتير الدليفري",
            "select s.invoice_number2 as [رقم الفاتورة], c.customers_name as [العميل], c.customers_address as [العنوان], d.employee_name as [الدليفري], s.invoice_total as [الاجمالي] " +
            "from invoice_sale s left join customers c on c.customers_cod = s.customer_cod left join employee d on d.employee_cod = s.delegate_cod " +
            "where s.shift = @shift and s.invoice_type = 'sale' and s.nots = N'دليفري' and s.branch_cod = @branch order by s.invoice_number", ShiftAndBranch)
        {
        }
    }
}
