namespace DorbeRio
{
    /// <summary>This shift's sale invoices with their number, order type, total and what was paid.</summary>
    public class fatora : GridForm
    {
        public fatora() : base("فواتير الوردية",
            "select invoice_number2 as [رقم الفاتورة], nots as [النوع], invoice_total as [الاجمالي], Creditor as [المدفوع] " +
            "from invoice_sale where shift = @shift and invoice_type = 'sale' and branch_cod = @branch order by invoice_number", ShiftAndBranch)
        {
        }
    }
}
