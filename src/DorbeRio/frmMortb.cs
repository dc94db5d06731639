/*
 * Records salary advances for employees of the logged-in branch in the solf table, and pays out
 * what is left of a month's salary. Load fills both combos. Picking an employee puts the salary in
 * t1 and calls fill. fill loads that employee's rows for the month in dat, puts their sum in t2
 * and salary minus sum in t3. Every insert and delete calls fill again, so the grid and both
 * totals show the stored rows.
 */
using Microsoft.Reporting.WinForms;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace DorbeRio
{
  public class frmMortb : Form
  {
    private IContainer components = null;
    private PictureBox pictureBox5;
    private DataGridView dgv;
    private Label label5;
    private Label label20;
    private TextBox byan;
    private TextBox mplg;
    private ComboBox cb_Employee;
    private TextBox t2;
    private TextBox t3;
    private TextBox t1;
    private DateTimePicker dat;
    private Label label2;
    private Label label4;
    private Label label3;
    private Label label7;
    private Label label1;
    private Button button12;
    private Button button1;
    private ContextMenuStrip contextMenuStrip3;
    private ToolStripMenuItem حذفToolStripMenuItem;
    private Label label6;
    private DateTimePicker yom;
    private Label label17;
    private Label label40;
    private ComboBox kz;
    private Button button2;
    private PictureBox pictureBox2;
    private DataGridViewTextBoxColumn Column1;
    private DataGridViewTextBoxColumn Column2;
    private DataGridViewTextBoxColumn Column5;
    private DataGridViewTextBoxColumn Column3;
    private DataGridViewTextBoxColumn Column4;

    public frmMortb()
    {
      this.InitializeComponent();
    }

    /// <summary>
    /// A new DB object is built on each read. The value is put into the insert statements without
    /// quotes.
    /// </summary>
    public string timeNow => new DB().timeNow;

    /// <summary>
    /// Doubles single quotes so that text can sit inside the N'...' literals. A null value gives
    /// null, which string concatenation treats as empty.
    /// </summary>
    private static string Esc(string value) => value?.Replace("'", "''");

    private void frmMortb_Load(object sender, EventArgs e)
    {
      DB.fillcomp("select kz_cod,kz_name from kzna", this.kz, 1);
      DB.fillcomp("select employee_cod,employee_name from employee where branch_cod= " + frmlogin.branch + "  ", this.cb_Employee, 1);
    }

    private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Only a change made while the combo has focus reloads the salary, so changes made by code,
      // such as filling the list, do not run the query.
      if (!this.cb_Employee.Focused)
        return;
      this.t1.Text = DB.GetData("select mortp from employee where employee_cod=" + this.cb_Employee.SelectedValue?.ToString() + " and branch_cod= " + frmlogin.branch + "").Rows[0][0].ToString();
      this.fill();
    }

    private void button12_Click(object sender, EventArgs e)
    {
      if (this.mplg.Text == "")
        MessageBox.Show("ادخل المبلغ");
      else if (this.cb_Employee.SelectedIndex < 0 || this.cb_Employee.Text == "")
      {
        MessageBox.Show("تأكد من اسم الموظف");
      }
      else
      {
        // The row stores the employee's name, not the code. ToString puts the culture's date
        // separator where the format has '/', so Replace turns a '-' separator back into '/'.
        // fill's month match depends on that.
        DB.Run("insert into solf (name,mplg,dat,byan,branch_cod,kz,time,Shift_Id) values (N'" + Esc(this.cb_Employee.Text) + "' ,'" + Esc(this.mplg.Text) + "' ,'" + this.yom.Value.ToString("yyyy/MM/dd").Replace('-', '/') + "' ,N'" + Esc(this.byan.Text) + "' ," + frmlogin.branch + ",'" + Form1.kzna_code + "'," + this.timeNow + " , " + Form1.shift + ")", true);
        this.fill();
      }
    }

    private void button1_Click(object sender, EventArgs e)
    {
      // Both totals go through float.Parse, so an empty or non-numeric t2 or t3 throws here; t3
      // is empty when fill could not parse the salary.
      if (float.Parse(this.t2.Text) > float.Parse(this.t3.Text))
        MessageBox.Show("لايمكن ان تكون السلفة اكبر من الباقي من المرتب");
      else if (DateTime.Now.Year * 12 + DateTime.Now.Month < this.dat.Value.Year * 12 + this.dat.Value.Month)
      {
        // Months are counted as year*12+month, so December of year Y (Y*12+12) still comes before
        // January of Y+1 (Y*12+13).
        MessageBox.Show("لا يمكن صرف مرتب شهر قبل الدخول فيه");
      }
      else
      {
        // A zero or negative balance writes no row, but the message and the reset below still run.
        // The row is dated by yom, not dat. For example, month 3's balance paid on a day in month
        // 4 is added to month 4's advances.
        if (float.Parse(this.t3.Text) > 0)
          DB.Run("insert into solf (name,mplg,dat,byan,branch_cod,kz,time,Shift_Id) values (N'" + Esc(this.cb_Employee.Text) + "' ,'" + Esc(this.t3.Text) + "' ,'" + this.yom.Value.ToString("yyyy/MM/dd").Replace('-', '/') + "' ,N'باقي مرتب شهر  " + this.dat.Value.ToString("yyyy/MM") + "'," + frmlogin.branch + ",'" + Form1.kzna_code + "'," + this.timeNow + ", " + Form1.shift + ")", true);
        MessageBox.Show("تم صرف باقي مرتب شهر " + this.dat.Value.ToString("yyyy/MM") + " في حساب شهر " + this.yom.Value.ToString("yyyy/MM"));
        // Setting dat raises ValueChanged, which runs fill when the value really changes. The
        // explicit call below covers the case where it does not.
        this.dat.Value = DateTime.Now;
        this.fill();
      }
    }

    private void حذفToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // The delete goes ahead only when confirmed, the grid still has focus and a saved row is
      // current: CurrentRow is null, or the empty new row, when the grid has no rows.
      if (MessageBox.Show("هل انت متاكد؟ ?", "تحذير !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes || !this.dgv.Focused || this.dgv.CurrentRow?.Cells["Column4"].Value == null)
        return;
      // Column4 is the hidden id column.
      string str = this.dgv.Rows[this.dgv.CurrentRow.Index].Cells["Column4"].Value.ToString();
      DB.Run("delete from solf where id=" + str + " ", true);
      MessageBox.Show("تم حذف المبلغ");
      this.fill();
    }

    /// <summary>
    /// Opens the delete menu only while the grid has focus, the same check the delete handler
    /// makes.
    /// </summary>
    private void dgv_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button != MouseButtons.Right || !this.dgv.Focused)
        return;
      this.contextMenuStrip3.Show(Control.MousePosition);
    }

    private void fill()
    {
      // The LIKE on 'yyyy/MM' finds rows whose stored date text contains that month, for example
      // 'Y/03/15' for month 03 of year Y.
      DataTable data = DB.GetData("select mplg,dat,time,byan,id from solf where name=N'" + Esc(this.cb_Employee.Text) + "' and dat like'%" + this.dat.Value.ToString("yyyy/MM") + "%' and branch_cod=" + frmlogin.branch + " ");
      this.dgv.DataSource = data;
      // sumDGV runs over column index 0, the amount column, and t2 takes its total from Class1.x.
      Class1.sumDGV(this.dgv, 0);
      this.t2.Text = Class1.x.ToString();
      try
      {
        // An empty salary counts as 0, as the month report's SQL takes it; decimals are kept.
        this.t3.Text = (double.Parse(this.t1.Text == "" ? "0" : this.t1.Text) - double.Parse(this.t2.Text)).ToString();
      }
      catch
      {
        // No balance is left from the employee shown before.
        this.t3.Text = "";
      }
    }

    /// <summary>
    /// Each change of month reloads the grid and the totals for the shown employee.
    /// </summary>
    private void dat_ValueChanged(object sender, EventArgs e) => this.fill();

    private void mplg_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Digits, control keys such as backspace, and punctuation get through. Punctuation includes
      // the decimal point, but also characters such as '-' and ','.
      if (char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar) || char.IsPunctuation(e.KeyChar))
        return;
      e.Handled = true;
    }

    private void dgv_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
    {
      if (e.Button != MouseButtons.Right || !this.dgv.Focused)
        return;
      this.contextMenuStrip3.Show(Control.MousePosition);
    }

    private void button2_Click(object sender, EventArgs e)
    {
      // One row per employee name for the month. The salary is found by matching employee_name to
      // solf.name, and baqy is that salary minus the month's advances.
      DataTable data = DB.GetData("select  name,(select mortp from employee where employee_name=solf.name)as mortp ,sum(mplg)as mplg ,((select mortp from employee where employee_name=solf.name) - sum(mplg)) as baqy,'" + this.dat.Value.ToString("yyyy/MM") + "' as dat from solf where  dat like'%" + this.dat.Value.ToString("yyyy/MM") + "%' and branch_cod=" + frmlogin.branch + " group by name");
      ReportDataSource dataSource = new ReportDataSource("DataSet1", data);
      frmRep_print frmRepPrint = new frmRep_print();
      frmRepPrint.reportViewer1.LocalReport.DataSources.Clear();
      frmRepPrint.reportViewer1.LocalReport.DataSources.Add(dataSource);
      frmRepPrint.reportViewer1.LocalReport.Refresh();
      // The report resource name is put in Form1.rep before the print form is shown.
      Form1.rep = "DorbeRio.Report20.rdlc";
      frmRepPrint.Show();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Column4 is bound to id and hidden, and the delete handler reads it. The event handlers are
    /// wired here.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (frmMortb));
      this.dgv = new DataGridView();
      this.label5 = new Label();
      this.label20 = new Label();
      this.byan = new TextBox();
      this.mplg = new TextBox();
      this.cb_Employee = new ComboBox();
      this.t2 = new TextBox();
      this.t3 = new TextBox();
      this.t1 = new TextBox();
      this.dat = new DateTimePicker();
      this.label2 = new Label();
      this.label4 = new Label();
      this.label3 = new Label();
      this.label7 = new Label();
      this.label1 = new Label();
      this.pictureBox5 = new PictureBox();
      this.button12 = new Button();
      this.button1 = new Button();
      this.contextMenuStrip3 = new ContextMenuStrip(this.components);
      this.حذفToolStripMenuItem = new ToolStripMenuItem();
      this.label6 = new Label();
      this.yom = new DateTimePicker();
      this.label17 = new Label();
      this.label40 = new Label();
      this.kz = new ComboBox();
      this.button2 = new Button();
      this.pictureBox2 = new PictureBox();
      this.Column1 = new DataGridViewTextBoxColumn();
      this.Column2 = new DataGridViewTextBoxColumn();
      this.Column5 = new DataGridViewTextBoxColumn();
      this.Column3 = new DataGridViewTextBoxColumn();
      this.Column4 = new DataGridViewTextBoxColumn();
      ((ISupportInitialize) this.dgv).BeginInit();
      ((ISupportInitialize) this.pictureBox5).BeginInit();
      this.contextMenuStrip3.SuspendLayout();
      ((ISupportInitialize) this.pictureBox2).BeginInit();
      this.SuspendLayout();
      this.dgv.BackgroundColor = Color.LightSteelBlue;
      this.dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgv.Columns.AddRange(this.Column1, this.Column2, this.Column5, this.Column3, this.Column4);
      this.dgv.Location = new Point(12, 135);
      this.dgv.Name = nameof (dgv);
      this.dgv.RightToLeft = RightToLeft.Yes;
      this.dgv.Size = new Size(468, 364);
      this.dgv.TabIndex = 426;
      this.dgv.CellMouseDown += new DataGridViewCellMouseEventHandler(this.dgv_CellMouseDown);
      this.dgv.MouseDown += new MouseEventHandler(this.dgv_MouseDown);
      this.label5.AutoSize = true;
      this.label5.BackColor = Color.Transparent;
      this.label5.Location = new Point(518, 102);
      this.label5.Name = "label5";
      this.label5.Size = new Size(30, 19);
      this.label5.TabIndex = 423;
      this.label5.Text = "بيان";
      this.label20.AutoSize = true;
      this.label20.BackColor = Color.Transparent;
      this.label20.Location = new Point(274, 106);
      this.label20.Name = "label20";
      this.label20.Size = new Size(40, 19);
      this.label20.TabIndex = 422;
      this.label20.Text = "المبلغ";
      this.byan.Location = new Point(320, 100);
      this.byan.Name = nameof (byan);
      this.byan.RightToLeft = RightToLeft.Yes;
      this.byan.Size = new Size(192, 26);
      this.byan.TabIndex = 425;
      this.byan.Text = "سلفة من المرتب";
      this.byan.TextAlign = HorizontalAlignment.Center;
      this.mplg.Location = new Point(109, 103);
      this.mplg.Name = nameof (mplg);
      this.mplg.RightToLeft = RightToLeft.Yes;
      this.mplg.Size = new Size(159, 26);
      this.mplg.TabIndex = 424;
      this.mplg.TextAlign = HorizontalAlignment.Center;
      this.mplg.KeyPress += new KeyPressEventHandler(this.mplg_KeyPress);
      this.cb_Employee.FormattingEnabled = true;
      this.cb_Employee.Location = new Point(493, 65);
      this.cb_Employee.Name = nameof (cb_Employee);
      this.cb_Employee.RightToLeft = RightToLeft.Yes;
      this.cb_Employee.Size = new Size(177, 27);
      this.cb_Employee.TabIndex = 421;
      this.cb_Employee.SelectedIndexChanged += new EventHandler(this.comboBox1_SelectedIndexChanged);
      this.t2.BackColor = Color.White;
      this.t2.Enabled = false;
      this.t2.ForeColor = Color.Black;
      this.t2.Location = new Point(493, 199);
      this.t2.Name = nameof (t2);
      this.t2.RightToLeft = RightToLeft.Yes;
      this.t2.Size = new Size(136, 26);
      this.t2.TabIndex = 416;
      this.t3.BackColor = Color.White;
      this.t3.Enabled = false;
      this.t3.ForeColor = Color.Black;
      this.t3.Location = new Point(493, 231);
      this.t3.Name = nameof (t3);
      this.t3.RightToLeft = RightToLeft.Yes;
      this.t3.Size = new Size(136, 26);
      this.t3.TabIndex = 417;
      this.t1.BackColor = Color.White;
      this.t1.Enabled = false;
      this.t1.ForeColor = Color.Black;
      this.t1.Location = new Point(493, 167);
      this.t1.Name = nameof (t1);
      this.t1.RightToLeft = RightToLeft.Yes;
      this.t1.Size = new Size(136, 26);
      this.t1.TabIndex = 419;
      this.dat.CustomFormat = "MM/yyyy";
      this.dat.Format = DateTimePickerFormat.Custom;
      this.dat.Location = new Point(493, 135);
      this.dat.Name = nameof (dat);
      this.dat.RightToLeft = RightToLeft.Yes;
      this.dat.RightToLeftLayout = true;
      this.dat.Size = new Size(136, 26);
      this.dat.TabIndex = 414;
      this.dat.ValueChanged += new EventHandler(this.dat_ValueChanged);
      this.label2.AutoSize = true;
      this.label2.BackColor = Color.Transparent;
      this.label2.ForeColor = Color.Navy;
      this.label2.Location = new Point(669, 236);
      this.label2.Name = "label2";
      this.label2.Size = new Size(56, 19);
      this.label2.TabIndex = 409;
      this.label2.Text = "المستحق";
      this.label4.AutoSize = true;
      this.label4.BackColor = Color.Transparent;
      this.label4.ForeColor = Color.Navy;
      this.label4.Location = new Point(669, 202);
      this.label4.Name = "label4";
      this.label4.Size = new Size(54, 19);
      this.label4.TabIndex = 408;
      this.label4.Text = "السلفيات";
      this.label3.AutoSize = true;
      this.label3.BackColor = Color.Transparent;
      this.label3.ForeColor = Color.Navy;
      this.label3.Location = new Point(678, 172);
      this.label3.Name = "label3";
      this.label3.Size = new Size(45, 19);
      this.label3.TabIndex = 410;
      this.label3.Text = "المرتب";
      this.label7.AutoSize = true;
      this.label7.BackColor = Color.Transparent;
      this.label7.ForeColor = Color.Navy;
      this.label7.Location = new Point(656, 141);
      this.label7.Name = "label7";
      this.label7.Size = new Size(69, 19);
      this.label7.TabIndex = 412;
      this.label7.Text = "حساب شهر";
      this.label1.AutoSize = true;
      this.label1.BackColor = Color.Transparent;
      this.label1.Location = new Point(686, 68);
      this.label1.Name = "label1";
      this.label1.Size = new Size(37, 19);
      this.label1.TabIndex = 413;
      this.label1.Text = "الاسم";
      this.pictureBox5.Image = (Image) componentResourceManager.GetObject("pictureBox5.Image");
      this.pictureBox5.Location = new Point(493, 305);
      this.pictureBox5.Name = "pictureBox5";
      this.pictureBox5.Size = new Size(230, 134);
      this.pictureBox5.SizeMode = PictureBoxSizeMode.StretchImage;
      this.pictureBox5.TabIndex = 427;
      this.pictureBox5.TabStop = false;
      this.button12.BackColor = Color.SteelBlue;
      this.button12.ForeColor = Color.White;
      this.button12.Location = new Point(12, 101);
      this.button12.Name = nameof (button12);
      this.button12.Size = new Size(91, 28);
      this.button12.TabIndex = 496;
      this.button12.Text = "إضافة وحفظ";
      this.button12.UseVisualStyleBackColor = false;
      this.button12.Click += new EventHandler(this.button12_Click);
      this.button1.BackColor = Color.SteelBlue;
      this.button1.ForeColor = Color.White;
      this.button1.Location = new Point(493, 263);
      this.button1.Name = nameof (button1);
      this.button1.Size = new Size(136, 36);
      this.button1.TabIndex = 496;
      this.button1.Text = "صرف باقي المرتب";
      this.button1.UseVisualStyleBackColor = false;
      this.button1.Click += new EventHandler(this.button1_Click);
      this.contextMenuStrip3.Items.AddRange(new ToolStripItem[]
      {
        this.حذفToolStripMenuItem
      });
      this.contextMenuStrip3.Name = "contextMenuStrip1";
      this.contextMenuStrip3.Size = new Size(102, 28);
      this.حذفToolStripMenuItem.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte) 178);
      this.حذفToolStripMenuItem.ForeColor = Color.Red;
      this.حذفToolStripMenuItem.Name = "حذفToolStripMenuItem";
      this.حذفToolStripMenuItem.Size = new Size(101, 24);
      this.حذفToolStripMenuItem.Text = "حذف";
      this.حذفToolStripMenuItem.Click += new EventHandler(this.حذفToolStripMenuItem_Click);
      this.label6.AutoSize = true;
      this.label6.BackColor = Color.Transparent;
      this.label6.Location = new Point(678, 106);
      this.label6.Name = "label6";
      this.label6.Size = new Size(45, 19);
      this.label6.TabIndex = 412;
      this.label6.Text = "التاريخ";
      this.yom.CustomFormat = "dd/MM/yyyy";
      this.yom.Format = DateTimePickerFormat.Custom;
      this.yom.Location = new Point(554, 100);
      this.yom.Name = nameof (yom);
      this.yom.RightToLeft = RightToLeft.Yes;
      this.yom.RightToLeftLayout = true;
      this.yom.Size = new Size(116, 26);
      this.yom.TabIndex = 414;
      this.label17.AutoSize = true;
      this.label17.BackColor = Color.Transparent;
      this.label17.Font = new Font("Hacen Samra", 27.75f, FontStyle.Regular, GraphicsUnit.Point, (byte) 178);
      this.label17.ForeColor = Color.Black;
      this.label17.Location = new Point(310, 4);
      this.label17.Name = "label17";
      this.label17.Size = new Size(233, 59);
      this.label17.TabIndex = 498;
      this.label17.Text = "حسابات الموظفين";
      this.label40.AutoSize = true;
      this.label40.BackColor = Color.Transparent;
      this.label40.ForeColor = SystemColors.Desktop;
      this.label40.Location = new Point(843, 169);
      this.label40.Name = "label40";
      this.label40.Size = new Size(43, 19);
      this.label40.TabIndex = 500;
      this.label40.Text = "الخزنة";
      this.kz.DropDownStyle = ComboBoxStyle.DropDownList;
      this.kz.FormattingEnabled = true;
      this.kz.Location = new Point(793, 164);
      this.kz.Name = nameof (kz);
      this.kz.RightToLeft = RightToLeft.Yes;
      this.kz.Size = new Size(44, 27);
      this.kz.TabIndex = 499;
      this.button2.BackColor = Color.Purple;
      this.button2.ForeColor = Color.FromArgb(255, 255, 192);
      this.button2.Location = new Point(493, 463);
      this.button2.Name = nameof (button2);
      this.button2.Size = new Size(230, 36);
      this.button2.TabIndex = 496;
      this.button2.Text = "كشف المرتبات";
      this.button2.UseVisualStyleBackColor = false;
      this.button2.Click += new EventHandler(this.button2_Click);
      this.pictureBox2.Image = (Image) componentResourceManager.GetObject("pictureBox2.Image");
      this.pictureBox2.Location = new Point(223, 4);
      this.pictureBox2.Margin = new Padding(3, 2, 3, 2);
      this.pictureBox2.Name = "pictureBox2";
      this.pictureBox2.Size = new Size(75, 55);
      this.pictureBox2.SizeMode = PictureBoxSizeMode.StretchImage;
      this.pictureBox2.TabIndex = 501;
      this.pictureBox2.TabStop = false;
      this.Column1.DataPropertyName = "mplg";
      this.Column1.HeaderText = "المبلغ";
      this.Column1.Name = "Column1";
      this.Column2.DataPropertyName = "dat";
      this.Column2.HeaderText = "التاريخ";
      this.Column2.Name = "Column2";
      this.Column5.DataPropertyName = "time";
      this.Column5.HeaderText = "الوقت";
      this.Column5.Name = "Column5";
      this.Column5.Width = 80;
      this.Column3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      this.Column3.DataPropertyName = "byan";
      this.Column3.HeaderText = "بيان";
      this.Column3.Name = "Column3";
      this.Column4.DataPropertyName = "id";
      this.Column4.HeaderText = "id";
      this.Column4.Name = "Column4";
      this.Column4.Visible = false;
      this.AutoScaleDimensions = new SizeF(10f, 19f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackColor = Color.White;
      this.BackgroundImageLayout = ImageLayout.Stretch;
      this.ClientSize = new Size(735, 511);
      this.Controls.Add(this.pictureBox2);
      this.Controls.Add(this.label40);
      this.Controls.Add(this.kz);
      this.Controls.Add(this.label17);
      this.Controls.Add(this.button2);
      this.Controls.Add(this.button1);
      this.Controls.Add(this.button12);
      this.Controls.Add(this.pictureBox5);
      this.Controls.Add(this.dgv);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.label20);
      this.Controls.Add(this.byan);
      this.Controls.Add(this.mplg);
      this.Controls.Add(this.cb_Employee);
      this.Controls.Add(this.t2);
      this.Controls.Add(this.t3);
      this.Controls.Add(this.t1);
      this.Controls.Add(this.yom);
      this.Controls.Add(this.dat);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.label6);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.label7);
      this.Controls.Add(this.label1);
      this.DoubleBuffered = true;
      this.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.Margin = new Padding(5, 4, 5, 4);
      this.MaximizeBox = false;
      this.Name = nameof (frmMortb);
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "حسابات الموظفين";
      this.Load += new EventHandler(this.frmMortb_Load);
      ((ISupportInitialize) this.dgv).EndInit();
      ((ISupportInitialize) this.pictureBox5).EndInit();
      this.contextMenuStrip3.ResumeLayout(false);
      ((ISupportInitialize) this.pictureBox2).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
