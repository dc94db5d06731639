using System;
using System.Windows.Forms;
using DorbeRio.Properties;

namespace DorbeRio
{
    /// <summary>
    /// The main MDI window. DB.addAction, DB.prmission and DB2 find it by the name "Form1" and log
    /// the caption of its active child; it holds the logged-in session's values.
    /// </summary>
    public class Form1 : Form
    {
        public static string username;
        public static int user_code;
        public static int shift;
        public static int kzna_code;
        public static string kzna_name;
        public static string rep;

        private MenuStrip menuStrip1;
        private frmlogin login;

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The login comes once the window is shown, so that it is open (Application.OpenForms["Form1"])
        /// while the login writes through DB, which logs each statement with the window's active child.
        /// </summary>
        private void Form1_Shown(object sender, EventArgs e)
        {
            login = new frmlogin();
            login.ShowDialog();
            login = null;
            // A login closed without a user, or by its exit button, ends the program; the window
            // closes once the message loop runs, as Mono can't close it while it is being shown.
            // After the connection dialog the login has ended the program itself (Application.Exit),
            // which leaves no window to close.
            if (username == null || shift == 0)
            {
                if (IsHandleCreated)
                    BeginInvoke(new Action(Close));
                return;
            }
            kzna_name = DB.GetKznaName(kzna_code.ToString());
            DB.Do_DB_Changes("v2.3");
            Text = "DorbeRio - " + username;
        }

        /// <summary>
        /// The login's exit button (Application.Exit) closes the login, and the login this window:
        /// under Mono, a main window that Application.Exit disposes of inside the login's message
        /// loop leaves the program's loop waiting.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (login != null && e.CloseReason == CloseReason.ApplicationExitCall)
            {
                e.Cancel = true;
                login.Close();
            }
        }

        private void OpenChild(Form frm)
        {
            frm.MdiParent = this;
            frm.Show();
        }

        /// <summary>
        /// The licence check in front of paying an invoice: the key saved in the settings must be
        /// the hash of this machine's board serial.
        /// </summary>
        public static bool checkLiscens()
        {
            try
            {
                string serial = Class1.GetMotherboardSerialNumber();
                string key = Settings.Default.LicenseKey;
                if (!string.IsNullOrEmpty(key) && serial != string.Empty && Class1.MacAddress() != string.Empty
                    && key == Class1.HashPassword(serial))
                    return true;
            }
            catch
            {
            }
            MessageBox.Show("البرنامج غير مرخص على هذا الجهاز");
            return false;
        }

        private void InitializeComponent()
        {
            menuStrip1 = new MenuStrip();
            menuStrip1.SuspendLayout();
            SuspendLayout();
            menuStrip1.Items.Add("المبيعات", null, (s, e) => OpenChild(new frmFiresSale()));
            menuStrip1.Items.Add("اغلاق وردية", null, (s, e) => OpenChild(new frm_shift()));
            menuStrip1.Items.Add("كشف حساب عميل", null, (s, e) => OpenChild(new frmCustomerRreport()));
            menuStrip1.Items.Add("حسابات الموظفين", null, (s, e) => OpenChild(new frmMortb()));
            menuStrip1.Items.Add("التصنيفات", null, (s, e) => OpenChild(new frmcategory()));
            menuStrip1.Items.Add("مسح الداتا", null, (s, e) => OpenChild(new frmclear_data()));
            menuStrip1.Name = "menuStrip1";
            menuStrip1.RightToLeft = RightToLeft.Yes;
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1024, 700);
            Controls.Add(menuStrip1);
            IsMdiContainer = true;
            MainMenuStrip = menuStrip1;
            Name = "Form1";
            RightToLeft = RightToLeft.Yes;
            Text = "DorbeRio";
            WindowState = FormWindowState.Maximized;
            Shown += new EventHandler(Form1_Shown);
            FormClosing += new FormClosingEventHandler(Form1_FormClosing);
            menuStrip1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
