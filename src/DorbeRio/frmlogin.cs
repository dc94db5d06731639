/*
 * Runs the login dialog: it lists branches and user names, checks the chosen user, password and
 * branch against login_program, and on success fills the static session fields of Form1 before
 * closing. A user with no open shift is first told so and sent to frm_shift2 to open one, and the
 * login stops unless frm_shift2.isUser is then true. The static branch field keeps the chosen
 * branch code after the form closes. Leaving through the second button records the user and branch
 * and ends the application.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Security.AccessControl;
using System.Windows.Forms;
using DorbeRio.Properties;

namespace DorbeRio
{
	public class frmlogin : Form
	{
		/// <summary>
		/// Branch code taken from t4 when the user logs in or quits; it lives beyond this form.
		/// </summary>
		public static int branch;

		private Button button1;

		private Label label1;

		private Label label20;

		private Button button2;

		private Label label2;

		private ComboBox t4;

		private TextBox txt_Pass;

		private Button button3;

		private ComboBox cb_User;

		private PictureBox pictureBox1;

		private int xd = 1;

		private IContainer components = null;
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                // 512 is the Win32 CS_NOCLOSE class style, which disables the window's close
                // command; with ControlBox false the buttons are the intended way out.
                createParams.ClassStyle |= 512;
                return createParams;
            }
        }
        public frmlogin()
		{
			InitializeComponent();
		}

		private void button1_Click(object sender, EventArgs e)
		{
			// An empty password ends the attempt with no message.
			if (txt_Pass.Text == "")
			{
                return;
			}
			DB.open();
			// Needs a branch chosen in t4, since SelectedValue.ToString() is called on it
			// unchecked.
			DataTable users = DB.GetData("select * from login_program where username = N'" + cb_User.Text.Replace("'", "''") + "' and password= N'" + txt_Pass.Text.Replace("'", "''") + "' and branch_cod=" + t4.SelectedValue.ToString());
			if (users.Rows.Count > 0)
            {
                int num;
                if (users.Rows.Count > 0)
                {
                    // A user exempt from the check who has never had a shift opens one as well, and a
                    // user who may not log in is refused below before any shift is opened.
                    if ((users.Rows[0][3].ToString() != "1" || DB.GetData("select count(*) from shift where cod = @cod", new SqlParameter("@cod", users.Rows[0][0].ToString())).Rows[0][0].ToString() == "0")
                        && users.Rows[0][2].ToString() != "False")
                    {
                        // Looks for a shift of this employee whose end_w is '0'; the employee code
                        // comes from the username alone, not the branch.
                        DataTable dataTable = DB.GetData("select end_w from shift where end_w='0' and cod =(select employee_cod from login_program where username='" + cb_User.Text.Replace("'", "''") + "' )");
                        if (dataTable.Rows.Count == 0)
                        {
                            MessageBox.Show("لا توجد وردية مفتوحة لهذا المستخدم..افتح وردية اولاً");
                            // Set before the dialog so frm_shift2 can see which user the shift is
                            // for.
                            Form1.username = cb_User.Text;
                            new frm_shift2().ShowDialog();
                            if (!frm_shift2.isUser)
                            {
                                return;
                            }
                        }
                    }
                }
                if (users.Rows[0][2].ToString() == "False")
                {
                    MessageBox.Show("غير مسموح بدخول هذا الموظف");
                    return;
                }
                Form1.username = cb_User.Text;
                Settings.Default.LastUser = cb_User.Text;
                Settings.Default.Save();
                branch = int.Parse(t4.SelectedValue.ToString());
                num = int.Parse(DB.GetData("select employee_cod from login_program where username = '" + Form1.username.Replace("'", "''") + "' ").Rows[0][0].ToString());
                Form1.user_code = num;
                // The newest shift id is taken, so a shift just opened in frm_shift2 is used; for
                // shifts 4 and 9 of employee 7, shift becomes 9.
                Form1.shift = int.Parse(DB.GetData("select max(id) from shift where cod = '" + num + "' ").Rows[0][0].ToString());
                // The cash code comes from that same shift row.
                Form1.kzna_code = int.Parse(DB.GetData("select Kz_Code from shift where id = '" + Form1.shift + "' ").Rows[0][0].ToString());
                Close();
                return;
            }
            // Reached for any user, password and branch triple with no matching row.
            MessageBox.Show("كلمة المرور غير صحيحة");
        }

		private void button2_Click(object sender, EventArgs e)
		{
			Form1.username = cb_User.Text;
			branch = int.Parse(t4.SelectedValue.ToString());
			Application.Exit();
		}

		private void frmlogin_Load(object sender, EventArgs e)
		{
			try
			{
				// Any failure here, such as no database connection, falls to the catch below.
				DB.fillcomp("select branch_cod,branch_name from branch", t4, 1);
				DB.fillcomp("select employee_cod,username from login_program", cb_User, 1);
				if (Settings.Default.LastUser != null)
				{
					// FindString matches by prefix, so a saved "adm" selects the first item
					// starting with it, which may be "admin2".
					int num = cb_User.FindString(Settings.Default.LastUser);
					if (num >= 0)
					{
						cb_User.SelectedIndex = num;
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("لا يمكن الاتصال بقاعدة البيانات");
				// The application exits after DbLoginForm closes, whatever was done in it.
				new DbLoginForm().ShowDialog();
				Application.Exit();
				return;
			}
		}

		private void button3_Click(object sender, EventArgs e)
		{
		}

		private void textBox2_TextChanged(object sender, EventArgs e)
		{
			// From the first keystroke in the password box, Enter triggers the login button.
			AcceptButton = button1;
		}

		private void button3_MouseHover(object sender, EventArgs e)
		{
		}

		private void button3_MouseMove(object sender, MouseEventArgs e)
		{
		}

		private void textBox1_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				txt_Pass.Select();
			}
		}

		private void frmlogin_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Both combo boxes are DropDownList, so cb_User.Text is always one of the listed user
		/// names.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmlogin));
			button1 = new Button();
			label1 = new Label();
			label20 = new Label();
			button2 = new Button();
			label2 = new Label();
			t4 = new ComboBox();
			txt_Pass = new TextBox();
			button3 = new Button();
			cb_User = new ComboBox();
			pictureBox1 = new PictureBox();
			((ISupportInitialize)pictureBox1).BeginInit();
			SuspendLayout();
			resources.ApplyResources(button1, "button1");
			button1.BackColor = Color.SteelBlue;
			button1.ForeColor = Color.White;
			button1.Name = "button1";
			button1.UseVisualStyleBackColor = false;
			button1.Click += new EventHandler(button1_Click);
			resources.ApplyResources(label1, "label1");
			label1.BackColor = Color.Transparent;
			label1.Name = "label1";
			resources.ApplyResources(label20, "label20");
			label20.BackColor = Color.Transparent;
			label20.Name = "label20";
			resources.ApplyResources(button2, "button2");
			button2.BackColor = Color.Purple;
			button2.ForeColor = Color.White;
			button2.Name = "button2";
			button2.UseVisualStyleBackColor = false;
			button2.Click += new EventHandler(button2_Click);
			resources.ApplyResources(label2, "label2");
			label2.BackColor = Color.Transparent;
			label2.Name = "label2";
			resources.ApplyResources(t4, "t4");
			t4.DropDownStyle = ComboBoxStyle.DropDownList;
			t4.FormattingEnabled = true;
			t4.Name = "t4";
			resources.ApplyResources(txt_Pass, "txt_Pass");
			txt_Pass.Name = "txt_Pass";
			txt_Pass.TextChanged += new EventHandler(textBox2_TextChanged);
			resources.ApplyResources(button3, "button3");
			button3.ForeColor = Color.Red;
			button3.Name = "button3";
			button3.UseVisualStyleBackColor = true;
			button3.Click += new EventHandler(button3_Click);
			button3.MouseHover += new EventHandler(button3_MouseHover);
			button3.MouseMove += new MouseEventHandler(button3_MouseMove);
			resources.ApplyResources(cb_User, "cb_User");
			cb_User.BackColor = Color.White;
			cb_User.DropDownStyle = ComboBoxStyle.DropDownList;
			cb_User.FormattingEnabled = true;
			cb_User.Name = "cb_User";
			resources.ApplyResources(pictureBox1, "pictureBox1");
			pictureBox1.BackColor = SystemColors.Window;
			pictureBox1.Name = "pictureBox1";
			pictureBox1.TabStop = false;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ControlBox = false;
			Controls.Add(pictureBox1);
			Controls.Add(button3);
			Controls.Add(cb_User);
			Controls.Add(t4);
			Controls.Add(button2);
			Controls.Add(button1);
			Controls.Add(label2);
			Controls.Add(label1);
			Controls.Add(label20);
			Controls.Add(txt_Pass);
			DoubleBuffered = true;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Name = "frmlogin";
			ShowInTaskbar = false;
			FormClosing += new FormClosingEventHandler(frmlogin_FormClosing);
			Load += new EventHandler(frmlogin_Load);
			((ISupportInitialize)pictureBox1).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
