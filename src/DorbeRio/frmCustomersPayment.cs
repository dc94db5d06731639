/*
 * Records a customer payment. Load fills the customer list for the logged-in branch. The save
 * button checks its input, sets parameters on the shared DB.com command, then inserts one
 * invoice_sale row with the amount as Creditor and '0' as debtor. The form closes only after the
 * insert when DB.prm is true.
 */
using System;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace DorbeRio
{
    /// <summary>
    /// Records a customer's cash payment in the current shift: a sale-invoice row with the status
    /// 'سداد نقدي' that the shift's balance counts as cash in and the statement lists.
    /// </summary>
    public class frmCustomersPayment : Form
    {
        private ComboBox customer_name;
        private TextBox mplg;
        private DateTimePicker dat;
        private Button button1;

        public frmCustomersPayment()
        {
            InitializeComponent();
        }

        private void frmCustomersPayment_Load(object sender, EventArgs e)
        {
            // Only customers of the current branch are offered; the code goes in as the value and
            // the name is shown.
            customer_name.DataSource = DB.GetData("select customers_cod,customers_name from customers where branch_cod = @branch", new SqlParameter("@branch", frmlogin.branch));
            customer_name.DisplayMember = "customers_name";
            customer_name.ValueMember = "customers_cod";
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // An empty amount and a missing customer get the same message; the amount's text is
            // not checked as a number here.
            if (mplg.Text.Trim() == "" || customer_name.SelectedValue == null)
            {
                MessageBox.Show("ادخل المبلغ");
                return;
            }
            // DB.com is shared, so parameters left by an earlier statement are cleared before
            // these are added.
            DB.com.Parameters.Clear();
            DB.com.Parameters.AddWithValue("@customer", customer_name.SelectedValue.ToString());
            // The "/" in the format is the culture's date separator, so Replace turns a '-'
            // separator into '/' and the stored date is always written with slashes.
            DB.com.Parameters.AddWithValue("@date", dat.Value.ToString("yyyy/MM/dd").Replace('-', '/'));
            DB.com.Parameters.AddWithValue("@amount", mplg.Text.Trim());
            DB.com.Parameters.AddWithValue("@branch", frmlogin.branch);
            DB.com.Parameters.AddWithValue("@shift", Form1.shift);
            DB.Run("insert into invoice_sale (customer_cod, invoice_date, Creditor, debtor, status, branch_cod, shift) values (@customer, @date, @amount, '0', N'سداد نقدي', @branch, @shift)");
            // When DB.prm is false, the form stays open without the saved message, so the entry
            // can be tried again.
            if (!DB.prm)
                return;
            MessageBox.Show("تم حفظ السداد");
            Close();
        }

        private void InitializeComponent()
        {
            customer_name = new ComboBox();
            mplg = new TextBox();
            dat = new DateTimePicker();
            button1 = new Button();
            SuspendLayout();
            var captions = new[] { "العميل", "المبلغ", "التاريخ" };
            var boxes = new Control[] { customer_name, mplg, dat };
            for (int i = 0; i < boxes.Length; i++)
            {
                Controls.Add(new Label { Text = captions[i], Location = new Point(240, 15 + i * 35), Size = new Size(80, 23) });
                boxes[i].Location = new Point(15, 15 + i * 35);
                boxes[i].Size = new Size(215, 23);
                Controls.Add(boxes[i]);
            }
            customer_name.DropDownStyle = ComboBoxStyle.DropDownList;
            customer_name.Name = "customer_name";
            mplg.Name = "mplg";
            dat.Format = DateTimePickerFormat.Short;
            dat.Name = "dat";
            button1.Location = new Point(15, 125);
            button1.Name = "button1";
            button1.Size = new Size(215, 32);
            button1.Text = "حفظ السداد";
            button1.Click += new EventHandler(button1_Click);
            AcceptButton = button1;
            ClientSize = new Size(335, 170);
            Controls.Add(button1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "frmCustomersPayment";
            RightToLeft = RightToLeft.Yes;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "سداد عميل";
            Load += new EventHandler(frmCustomersPayment_Load);
            ResumeLayout(false);
        }
    }
}
