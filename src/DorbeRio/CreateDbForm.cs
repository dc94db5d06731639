using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace DorbeRio
{
    /// <summary>
    /// Modal that lets a user who has *only* a server but no database create
    /// a new one and push the schema in.
    /// </summary>
    public class CreateDbForm : Form
    {
        private readonly string _server, _user, _pwd;
        public string CreatedDatabaseName { get; private set; }

        private TextBox txtDbName = new TextBox { Width = 280 };
        private Button  btnCreate = new Button  { Text = "Create" };
        private Button  btnCancel = new Button  { Text = "Cancel", DialogResult = DialogResult.Cancel };
        private Label   lbl       = new Label   { AutoSize = true, Text = "New database name:" };
        private System.ComponentModel.IContainer components = null;

        public CreateDbForm(string server, string user, string pwd)
        {
            _server = server; _user = user; _pwd = pwd;
            this.Text = "Create Database";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false; this.MinimizeBox = false;

            var tlp = new TableLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding(12), ColumnCount = 2 };
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            tlp.Controls.Add(lbl, 0, 0); tlp.Controls.Add(txtDbName, 1, 0);

            var bar = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
            bar.Controls.Add(btnCancel); bar.Controls.Add(btnCreate);
            tlp.Controls.Add(bar, 1, 1);

            this.Controls.Add(tlp);
            btnCreate.Click += (_, __) => DoCreate();
        }

        private void DoCreate()
        {
            string db = txtDbName.Text.Trim();
            if (string.IsNullOrWhiteSpace(db))
            { MessageBox.Show("Enter database name."); return; }
            if (!Regex.IsMatch(db, @"^[A-Za-z_][A-Za-z0-9_\-]*$"))
            { MessageBox.Show("Invalid database name."); return; }

            string masterCs = $"Data Source={_server};Initial Catalog=master;User ID={_user};Password={_pwd};TrustServerCertificate=True;Connect Timeout=8;";
            try
            {
                using (var cn = new SqlConnection(masterCs))
                {
                    cn.Open();
                    using (var cmd = new SqlCommand(@"IF DB_ID(@n) IS NULL EXEC('CREATE DATABASE [" + db + "]');", cn))
                    { cmd.Parameters.AddWithValue("@n", db); cmd.ExecuteNonQuery(); }
                }
                string dbCs = $"Data Source={_server};Initial Catalog={db};User ID={_user};Password={_pwd};TrustServerCertificate=True;Connect Timeout=8;";
                using (var cn = new SqlConnection(dbCs))
                {
                    cn.Open();
                    foreach (var b in SqlScriptRunner.SplitBatches(DefaultSchemaScript()))
                    {
                        var cmd = new SqlCommand(b, cn);
                        cmd.ExecuteNonQuery();
                    }
                }
                CreatedDatabaseName = db;
                MessageBox.Show("Database created and initialized.");
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex) { MessageBox.Show("Create failed:\n" + ex.Message); }
        }

        /// <summary>Minimal schema used to initialize the new database.</summary>
        private static string DefaultSchemaScript() => @"
IF OBJECT_ID('dbo.AppMeta','U') IS NULL
BEGIN
    CREATE TABLE dbo.AppMeta(
        AppName         nvarchar(100) NOT NULL,
        SchemaVersion   int NOT NULL,
        CreatedAt       datetime2(0) NOT NULL CONSTRAINT DF_AppMeta_CreatedAt DEFAULT (sysutcdatetime())
    );
    INSERT INTO dbo.AppMeta(AppName, SchemaVersion) VALUES (N'DorbeRio', 1);
END;

IF OBJECT_ID('dbo.employee','U') IS NULL
BEGIN
    CREATE TABLE dbo.employee(
        employee_cod int NOT NULL PRIMARY KEY,
        employee_name varchar(150) NOT NULL,
        gender varchar(10) NOT NULL,
        [address] varchar(200) NOT NULL,
        id_number varchar(250) NOT NULL,
        birth_dat varchar(50) NULL,
        qualification varchar(250) NOT NULL,
        employee_state varchar(100) NOT NULL,
        jop varchar(250) NOT NULL,
        mortp varchar(250) NOT NULL,
        phone varchar(250) NOT NULL,
        mobile varchar(250) NOT NULL,
        branch_cod int NULL
    );
END;

IF OBJECT_ID('dbo.invoice_sale','U') IS NULL
BEGIN
    CREATE TABLE dbo.invoice_sale(
        invoice_id int IDENTITY(1,1) PRIMARY KEY,
        customer_cod int NULL,
        branch_cod int NULL,
        delegate_cod int NULL,
        total_amount decimal(18,3) NULL,
        delivery_fee decimal(18,3) NULL,
        created_at datetime2(0) NOT NULL CONSTRAINT DF_invoice_sale_created DEFAULT (sysutcdatetime())
    );
    CREATE INDEX IX_invoice_sale_branch_delegate ON dbo.invoice_sale(branch_cod, delegate_cod);
END;
";

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Text = "CreateDbForm";
        }
    }
}
