/*
 * Opens a work shift. On load it resets isUser to false and fills the cash-box list from kzna. The
 * button looks up the employee code for Form1.username in login_program and inserts a shift row
 * with the current time, the typed opening balance and the chosen box. It then sets isUser to true
 * and closes, so isUser is true after closing only when a shift row was written.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace DorbeRio
{
    /// <summary>
    /// Opens a shift for Form1.username with a cash box and an opening balance; frmlogin shows it
    /// when that user has no open shift.
    /// </summary>
    public class frm_shift2 : Form
    {
        public static bool isUser;

        private ComboBox kz;
        private TextBox balance;
        private Button button1;
        private Label label1;
        private Label label2;

        public frm_shift2()
        {
            InitializeComponent();
        }

        private void frm_shift2_Load(object sender, EventArgs e)
        {
            isUser = false;
            DB.fillcomp("select kz_cod,kz_name from kzna", kz, 1);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (balance.Text.Trim() == "")
            {
                MessageBox.Show("ادخل الرصيد الافتتاحي");
                return;
            }
            string cod = DB.GetData("select employee_cod from login_program where username = @username", new SqlParameter("@username", Form1.username)).Rows[0][0].ToString();
            DB.com.Parameters.Clear();
            DB.com.Parameters.AddWithValue("@cod", cod);
            // The start time is stored as text in a 12-hour form with AM/PM, so 9:05 in the
            // evening is written with 09:05 PM after the date.
            DB.com.Parameters.AddWithValue("@start", DateTime.Now.ToString("yyyy/MM/dd hh:mm tt"));
            DB.com.Parameters.AddWithValue("@kz", balance.Text.Trim());
            DB.com.Parameters.AddWithValue("@Kz_Code", kz.SelectedValue.ToString());
            DB.Run("insert into shift (cod,start,end_w,kz,Kz_Code) values (@cod, @start, '0', @kz, @Kz_Code)", false);
            isUser = true;
            Close();
        }

        private void InitializeComponent()
        {
            kz = new ComboBox();
            balance = new TextBox();
            button1 = new Button();
            label1 = new Label();
            label2 = new Label();
            SuspendLayout();
            label1.Location = new Point(230, 20);
            label1.Size = new Size(120, 23);
            label1.Text = "الخزنة";
            kz.DropDownStyle = ComboBoxStyle.DropDownList;
            kz.Location = new Point(20, 20);
            kz.Name = "kz";
            kz.Size = new Size(200, 23);
            label2.Location = new Point(230, 55);
            label2.Size = new Size(120, 23);
            label2.Text = "الرصيد الافتتاحي";
            balance.Location = new Point(20, 55);
            balance.Name = "balance";
            balance.Size = new Size(200, 23);
            button1.Location = new Point(20, 95);
            button1.Name = "button1";
            button1.Size = new Size(200, 30);
            button1.Text = "فتح وردية";
            button1.Click += new EventHandler(button1_Click);
            AcceptButton = button1;
            ClientSize = new Size(370, 140);
            Controls.Add(label1);
            Controls.Add(kz);
            Controls.Add(label2);
            Controls.Add(balance);
            Controls.Add(button1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "frm_shift2";
            RightToLeft = RightToLeft.Yes;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "فتح وردية";
            Load += new EventHandler(frm_shift2_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
