/*
 * A Windows Forms dialog for maintaining categorey rows. The grid lists them joined to their main
 * category; a new row can be added under the next free code, or one loaded by double-clicking a
 * grid row can be edited or deleted. The caption of button1 holds the mode: a double-click
 * switches it to edit and enables delete, and a save or delete that succeeds switches it back to
 * adding, reloads the grid and calls autonum. Rows saved under three fixed names cannot be edited
 * or deleted.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DorbeRio
{
    public class frmcategory : Form
    {
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Button button1;
        private TextBox categorey_cod;
        private TextBox categorey_name;
        private TextBox categorey_detail;
        private DataGridView dgv;
        private Button button2;
        private Label label17;
        private Label label5;
        private PictureBox pictureBox2;
        private ComboBox printer_name;
        private Label label7;
        private Label label6;
        private ComboBox cb_Main_Cat;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private System.ComponentModel.IContainer components = null;

        public frmcategory()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside an N'...' literal, and turns null
        /// into an empty string; for example, O'Neil becomes O''Neil.
        /// </summary>
        static string sqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Proposes max(categorey_cod)+1 as the next code, so a largest code of 7 gives 8. On an
        /// empty table max is NULL and the cell's ToString gives "", so the code falls back to "1".
        /// The code box is read-only, so this is where new codes come from.
        /// </summary>
        void autonum()
        {
            categorey_cod.Text = DB.GetData("select max(categorey_cod)+1 from categorey").Rows[0][0].ToString();
            if (categorey_cod.Text == "")
                categorey_cod.Text = "1";
            categorey_name.Text = "";
            categorey_detail.Text = "";
            categorey_name.Select();
        }

        private void frmcategory_Load(object sender, EventArgs e)
        {
            autonum();
            DB.close();
            DB.open();
            // The inner join leaves out any category whose Main_Cat_ID has no matching
            // categorey_Main row.
            dgv.DataSource = DB.GetData("SELECT categorey_cod, categorey_name,categorey_detail, categorey_Main.Name FROM categorey INNER JOIN categorey_Main ON categorey.Main_Cat_ID = categorey_Main.Cat_ID");

            foreach (string s in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                printer_name.Items.Add(s);
            }
            // "None" is added after all installed printers, as the last choice.
            printer_name.Items.Add("None");
            DB.fillcomp("select Cat_ID,Name FROM categorey_Main ", cb_Main_Cat, 1);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Both the insert and the update read cb_Main_Cat.SelectedValue, so a main category
            // must be chosen first.
            if (cb_Main_Cat.SelectedIndex < 0)
            {
                MessageBox.Show("تأكد من المجموعة الرئيسية");
            }
            else
            {
                DB.open();
                if (button1.Text == "حفظ")
                {
                    // The code is written unquoted as a number, and the categorey_detail column
                    // gets the printer combo's text rather than the detail box.
                    DB.Run(" insert into categorey ( categorey_cod, categorey_name, categorey_detail, Main_Cat_ID) values (" + categorey_cod.Text + ", N'" + sqlText(categorey_name.Text) + "', N'" + sqlText(printer_name.Text) + "', N'" + cb_Main_Cat.SelectedValue.ToString() + "')", true);

                    if (!DB.prm)
                        return;
                }
                else // modify
                {
                    // These built-in names are matched exactly against the saved name of the loaded
                    // code, not the name box, which the user may have edited; any other spelling
                    // passes as an ordinary category.
                    string saved = StoredName();
                    if (saved == "خدمة" || saved == "خدمةتوصيل" || saved == "مواد اولية")
                    {
                        MessageBox.Show("لايمكن تعديل هذا التصنيف التصنيف"); 
                        return;
                    }
                    DB.Run(" update categorey set  categorey_name= N'" + sqlText(categorey_name.Text) + "', categorey_detail= N'" + sqlText(printer_name.Text) + "', Main_Cat_ID = N'" + cb_Main_Cat.SelectedValue.ToString() + "' where categorey_cod=" + categorey_cod.Text + " ", true);
                    // Every list row whose list_group equals this code gets the category's printer
                    // as well.
                    DB.Run(" update list set   printer_name = N'" + sqlText(printer_name.Text) + "' where list_group=" + categorey_cod.Text + " ", true);
                    if (!DB.prm)
                        return;
                }
                // Returns to adding after a successful write.
                button1.Text = "حفظ";
                DB.close();                
                DB.open();
                dgv.DataSource = DB.GetData("SELECT categorey_cod, categorey_name,categorey_detail, categorey_Main.Name FROM categorey INNER JOIN categorey_Main ON categorey.Main_Cat_ID = categorey_Main.Cat_ID");
                autonum();
                button2.Enabled = false;
            }
        }

        private void textBox3_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired only to the name box; it enables saving once both the code and the name are
        /// non-empty.
        /// </summary>
        private void textBox2_TextChanged(object sender, EventArgs e)
        {
            if (categorey_cod.Text != "" && categorey_name.Text != "")
                button1.Enabled = true;
            else button1.Enabled = false;
        }

        /// <summary>
        /// Reads the row by position: 0 is the code, 1 the name, 2 the detail shown in the printer
        /// combo and 3 the main category id, which selects the combo item by value.
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgv.CurrentRow != null && dgv.CurrentRow.Cells[0].Value != null)
            {
                string cod = dgv.CurrentRow.Cells[0].Value.ToString();
                if (cod != "")
                {
                    System.Data.DataTable dd2 = DB.GetData("select * from categorey where categorey_cod=" + cod + "");
                    categorey_cod.Text = dd2.Rows[0][0].ToString();
                    categorey_name.Text = dd2.Rows[0][1].ToString();
                    printer_name.Text = "";
                    printer_name.Text = dd2.Rows[0][2].ToString();
                    cb_Main_Cat.Text = "";
                    cb_Main_Cat.SelectedValue = dd2.Rows[0][3].ToString();
                    // Switches to edit mode, so the next save runs the update branch and delete
                    // becomes available.
                    button1.Text = "تعديل";
                    button2.Enabled = true;
                }
            }
        }

        /// <summary>The name saved for the code in the code box, empty when there is none.</summary>
        private string StoredName()
        {
            // Takes the code as a parameter; a code that is not saved yet returns "", which passes
            // the name guards.
            System.Data.DataTable dt = DB.GetData("select categorey_name from categorey where categorey_cod = @cod", new System.Data.SqlClient.SqlParameter("@cod", categorey_cod.Text));
            return dt.Rows.Count > 0 ? dt.Rows[0][0].ToString() : "";
        }

        private void button2_Click(object sender, EventArgs e)
        {

            string saved = StoredName();
            // Uses the same three names that block editing.
            if (saved == "خدمة" || saved == "خدمةتوصيل" || saved == "مواد اولية")
            {
                MessageBox.Show("لايمكن حذف هذا التصنيف التصنيف");
            }
            else
            if (MessageBox.Show("هل أنت متأكد ؟ سيتم حذف التصنيف    ؟", "تحذير", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // After the delete, the grid is reloaded and the form is reset as it is after a
                // save.
                DB.Run("delete from categorey   where categorey_cod=" + categorey_cod.Text + " ", true);
                if (!DB.prm)
                    return;                
                    dgv.DataSource = DB.GetData("SELECT categorey_cod, categorey_name,categorey_detail, categorey_Main.Name FROM categorey INNER JOIN categorey_Main ON categorey.Main_Cat_ID = categorey_Main.Cat_ID");
                    autonum();
                    // Back to adding, as after a save.
                    button1.Text = "حفظ";
                    button2.Enabled = false;
            }
        }

        /// <summary>
        /// Releases the designer's components container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each grid column binds by DataPropertyName to a column of the load query, and Column4
        /// takes "Name" from categorey_Main. Both buttons start disabled.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle alternatingRowsStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle columnHeadersStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeadersStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowsStyle = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmcategory));
            DataGridViewCellStyle column1Style = new DataGridViewCellStyle();
            DataGridViewCellStyle column2Style = new DataGridViewCellStyle();
            DataGridViewCellStyle column3Style = new DataGridViewCellStyle();
            DataGridViewCellStyle column4Style = new DataGridViewCellStyle();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.button1 = new Button();
            this.categorey_cod = new TextBox();
            this.categorey_name = new TextBox();
            this.categorey_detail = new TextBox();
            this.dgv = new DataGridView();
            this.button2 = new Button();
            this.label17 = new Label();
            this.label5 = new Label();
            this.pictureBox2 = new PictureBox();
            this.printer_name = new ComboBox();
            this.label7 = new Label();
            this.label6 = new Label();
            this.cb_Main_Cat = new ComboBox();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("Hacen Samra", 26.25F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, ((byte)(178)));
            this.label1.ForeColor = Color.Maroon;
            this.label1.Location = new Point(295, 2);
            this.label1.Name = "label1";
            this.label1.Size = new Size(142, 55);
            this.label1.TabIndex = 0;
            this.label1.Text = "التصنيفات";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.ForeColor = SystemColors.Desktop;
            this.label2.Location = new Point(566, 57);
            this.label2.Name = "label2";
            this.label2.Size = new Size(75, 19);
            this.label2.TabIndex = 1;
            this.label2.Text = "رقم التصنيف";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.ForeColor = SystemColors.Desktop;
            this.label3.Location = new Point(356, 57);
            this.label3.Name = "label3";
            this.label3.Size = new Size(77, 19);
            this.label3.TabIndex = 1;
            this.label3.Text = "اسم التصنيف";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.Transparent;
            this.label4.ForeColor = SystemColors.Desktop;
            this.label4.Location = new Point(709, 113);
            this.label4.Name = "label4";
            this.label4.Size = new Size(93, 19);
            this.label4.TabIndex = 1;
            this.label4.Text = "تفاصيل التصنيف";
            // 
            // button1
            // 
            this.button1.BackColor = Color.SteelBlue;
            this.button1.Enabled = false;
            this.button1.ForeColor = Color.White;
            this.button1.Location = new Point(13, 57);
            this.button1.Name = "button1";
            this.button1.Size = new Size(94, 61);
            this.button1.TabIndex = 2;
            this.button1.Text = "حفظ";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // categorey_cod
            // 
            this.categorey_cod.BackColor = Color.White;
            this.categorey_cod.Location = new Point(443, 54);
            this.categorey_cod.Name = "categorey_cod";
            this.categorey_cod.ReadOnly = true;
            this.categorey_cod.RightToLeft = RightToLeft.Yes;
            this.categorey_cod.Size = new Size(101, 26);
            this.categorey_cod.TabIndex = 3;
            this.categorey_cod.TextAlign = HorizontalAlignment.Center;
            // 
            // categorey_name
            // 
            this.categorey_name.Location = new Point(117, 55);
            this.categorey_name.Name = "categorey_name";
            this.categorey_name.RightToLeft = RightToLeft.Yes;
            this.categorey_name.Size = new Size(226, 26);
            this.categorey_name.TabIndex = 3;
            this.categorey_name.TextChanged += new EventHandler(this.textBox2_TextChanged);
            // 
            // categorey_detail
            // 
            this.categorey_detail.Location = new Point(678, 135);
            this.categorey_detail.Name = "categorey_detail";
            this.categorey_detail.RightToLeft = RightToLeft.Yes;
            this.categorey_detail.Size = new Size(124, 26);
            this.categorey_detail.TabIndex = 3;
            this.categorey_detail.TextChanged += new EventHandler(this.textBox3_TextChanged);
            // 
            // dgv
            // 
            alternatingRowsStyle.BackColor = Color.WhiteSmoke;
            this.dgv.AlternatingRowsDefaultCellStyle = alternatingRowsStyle;
            this.dgv.BackgroundColor = Color.LightSteelBlue;
            columnHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnHeadersStyle.BackColor = SystemColors.Desktop;
            columnHeadersStyle.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            columnHeadersStyle.ForeColor = Color.White;
            columnHeadersStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeadersStyle.SelectionForeColor = Color.White;
            columnHeadersStyle.WrapMode = DataGridViewTriState.True;
            this.dgv.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            this.dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Columns.AddRange(new DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4});
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = Color.LightSteelBlue;
            defaultCellStyle.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.dgv.DefaultCellStyle = defaultCellStyle;
            this.dgv.Location = new Point(13, 135);
            this.dgv.Name = "dgv";
            this.dgv.RightToLeft = RightToLeft.Yes;
            rowHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeadersStyle.BackColor = SystemColors.Desktop;
            rowHeadersStyle.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            rowHeadersStyle.ForeColor = Color.White;
            rowHeadersStyle.SelectionBackColor = SystemColors.Highlight;
            rowHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeadersStyle.WrapMode = DataGridViewTriState.True;
            this.dgv.RowHeadersDefaultCellStyle = rowHeadersStyle;
            rowsStyle.BackColor = Color.White;
            this.dgv.RowsDefaultCellStyle = rowsStyle;
            this.dgv.Size = new Size(622, 265);
            this.dgv.TabIndex = 4;
            this.dgv.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            // 
            // button2
            // 
            this.button2.BackColor = Color.Purple;
            this.button2.Enabled = false;
            this.button2.ForeColor = Color.FromArgb(255, 255, 192);
            this.button2.Location = new Point(13, 415);
            this.button2.Name = "button2";
            this.button2.Size = new Size(107, 29);
            this.button2.TabIndex = 2;
            this.button2.Text = "حذف";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = Color.Transparent;
            this.label17.ForeColor = Color.Red;
            this.label17.Location = new Point(550, 54);
            this.label17.Name = "label17";
            this.label17.Size = new Size(15, 19);
            this.label17.TabIndex = 6;
            this.label17.Text = "*";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = Color.Transparent;
            this.label5.ForeColor = Color.Red;
            this.label5.Location = new Point(342, 54);
            this.label5.Name = "label5";
            this.label5.Size = new Size(15, 19);
            this.label5.TabIndex = 7;
            this.label5.Text = "*";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new Point(230, 2);
            this.pictureBox2.Margin = new Padding(3, 2, 3, 2);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(65, 47);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 8948;
            this.pictureBox2.TabStop = false;
            // 
            // printer_name
            // 
            this.printer_name.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.printer_name.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.printer_name.DropDownStyle = ComboBoxStyle.DropDownList;
            this.printer_name.FormattingEnabled = true;
            this.printer_name.Location = new Point(117, 91);
            this.printer_name.Name = "printer_name";
            this.printer_name.RightToLeft = RightToLeft.Yes;
            this.printer_name.Size = new Size(226, 27);
            this.printer_name.TabIndex = 8950;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = Color.Transparent;
            this.label7.Cursor = Cursors.Hand;
            this.label7.ForeColor = SystemColors.Desktop;
            this.label7.Location = new Point(353, 94);
            this.label7.Name = "label7";
            this.label7.RightToLeft = RightToLeft.Yes;
            this.label7.Size = new Size(84, 19);
            this.label7.TabIndex = 8949;
            this.label7.Text = "طابعة المطبخ:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = Color.Transparent;
            this.label6.Cursor = Cursors.Hand;
            this.label6.ForeColor = SystemColors.Desktop;
            this.label6.Location = new Point(570, 94);
            this.label6.Name = "label6";
            this.label6.RightToLeft = RightToLeft.Yes;
            this.label6.Size = new Size(65, 19);
            this.label6.TabIndex = 8951;
            this.label6.Text = "م. رئيسية:";
            // 
            // cb_Main_Cat
            // 
            this.cb_Main_Cat.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.cb_Main_Cat.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.cb_Main_Cat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_Main_Cat.FormattingEnabled = true;
            this.cb_Main_Cat.Location = new Point(443, 90);
            this.cb_Main_Cat.Name = "cb_Main_Cat";
            this.cb_Main_Cat.RightToLeft = RightToLeft.Yes;
            this.cb_Main_Cat.Size = new Size(122, 27);
            this.cb_Main_Cat.TabIndex = 8952;
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "categorey_cod";
            column1Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column1Style.BackColor = Color.FromArgb(255, 224, 192);
            this.Column1.DefaultCellStyle = column1Style;
            this.Column1.HeaderText = "رقم التصنيف";
            this.Column1.Name = "Column1";
            this.Column1.Width = 140;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "categorey_name";
            column2Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Column2.DefaultCellStyle = column2Style;
            this.Column2.HeaderText = "اسم التصنيف";
            this.Column2.Name = "Column2";
            this.Column2.Width = 130;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "categorey_detail";
            column3Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Column3.DefaultCellStyle = column3Style;
            this.Column3.HeaderText = "الطابعة";
            this.Column3.Name = "Column3";
            this.Column3.Width = 180;
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column4.DataPropertyName = "Name";
            column4Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Column4.DefaultCellStyle = column4Style;
            this.Column4.HeaderText = "م. رئيسية";
            this.Column4.Name = "Column4";
            // 
            // frmcategory
            // 
            this.AutoScaleDimensions = new SizeF(10F, 19F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(647, 454);
            this.Controls.Add(this.cb_Main_Cat);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.printer_name);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.dgv);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.categorey_detail);
            this.Controls.Add(this.categorey_name);
            this.Controls.Add(this.categorey_cod);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.DoubleBuffered = true;
            this.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Margin = new Padding(4);
            this.MaximizeBox = false;
            this.Name = "frmcategory";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "التصنيفات";
            this.Load += new EventHandler(this.frmcategory_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
