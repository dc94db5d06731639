/*
 * Shows one saved invoice: the base grid gets only a title, so it runs no query of its own, and
 * this class adds a header label and fills both on Load. The invoice number comes from a delegate,
 * read once on Load. Two queries use that number and a fixed invoice_type: one reads the header
 * from the given table, the other reads the lines from the invoice table. Each subclass fixes the
 * table, the type, and the static field that supplies the number.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace DorbeRio
{
    /// <summary>
    /// Shows one invoice read-only: its header from the sale or purchase invoices and its lines.
    /// </summary>
    public class InvoiceView : GridForm
    {
        private readonly Label header = new Label { Dock = DockStyle.Top, Height = 60, Name = "header" };
        private readonly string table;
        private readonly string type;
        private readonly Func<string> number;

        /// <param name="table">invoice_sale or invoice_buy</param>
        /// <param name="type">the invoice_type of the header and its lines</param>
        /// <param name="number">the invoice number, read when the window opens</param>
        public InvoiceView(string title, string table, string type, Func<string> number) : base(title)
        {
            this.table = table;
            this.type = type;
            this.number = number;
            // The header is added after the base's Fill-docked grid, so docking lays it out first
            // across the top and the grid fills the space below it.
            Controls.Add(header);
            Load += new EventHandler(InvoiceView_Load);
        }

        private void InvoiceView_Load(object sender, EventArgs e)
        {
            string n = number();
            // The table name is joined into the SQL text because a parameter cannot name a table;
            // the number and type go in as parameters.
            DataTable head = DB.GetData("select invoice_date, invoice_total, invoice_discount, Creditor, debtor from " + table + " where invoice_number = @n and invoice_type = @type",
                new SqlParameter("@n", n), new SqlParameter("@type", type));
            header.Text = "رقم الفاتورة: " + n;
            // When no header row matches, the label shows only the number, and the lines are still
            // queried.
            if (head.Rows.Count > 0)
                header.Text += "    التاريخ: " + head.Rows[0][0] + "\nالاجمالي: " + head.Rows[0][1] + "    الخصم: " + head.Rows[0][2] +
                    "    دائن: " + head.Rows[0][3] + "    مدين: " + head.Rows[0][4];
            dgv.DataSource = DB.GetData("select item_name as [الصنف], size as [الحجم], item_quantity as [الكمية], item_price as [السعر], item_total as [الاجمالي] from invoice where invoice_number = @n and invoice_type = @type order by invoice_id",
                new SqlParameter("@n", n), new SqlParameter("@type", type));
        }
    }

    /// <summary>
    /// Sale returns read their header from invoice_sale with the type 'saleback'; the purchase
    /// types below use invoice_buy.
    /// </summary>
    public class frmSalebackinvoice : InvoiceView
    {
        public frmSalebackinvoice() : base("فاتورة مرتجع بيع", "invoice_sale", "saleback", () => frmAllSaleBack.invoice_number_sender) { }
    }

    public class frmBuyinvoice : InvoiceView
    {
        public frmBuyinvoice() : base("فاتورة شراء", "invoice_buy", "buy", () => frmAllBuy.invoice_number_sender) { }
    }

    public class frmBuybackinvoice : InvoiceView
    {
        public frmBuybackinvoice() : base("فاتورة مرتجع شراء", "invoice_buy", "buyback", () => frmAllBuyBack.invoice_number_sender) { }
    }
}
