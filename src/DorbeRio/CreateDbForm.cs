/*
 * Creates a SQL Server database from a name the user types and fills it with the program's tables.
 * The constructor only stores the server and credentials and lays out the controls; the work
 * happens in DoCreate when Create is clicked. DoCreate validates the name, connects to master to
 * create the database unless it already exists, then reconnects to the new database and runs
 * DefaultSchemaScript batch by batch through SqlScriptRunner.SplitBatches. Only when all of that
 * succeeds does it set CreatedDatabaseName and DialogResult OK, which closes the dialog; on
 * failure the dialog stays open for another attempt.
 */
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
        /// <summary>
        /// Server name and SQL login stored by the constructor; DoCreate copies them into both
        /// connection strings.
        /// </summary>
        private readonly string _server, _user, _pwd;
        /// <summary>
        /// Set only once DoCreate has run both steps, so after ShowDialog returns OK it holds the
        /// new database name; otherwise it stays null.
        /// </summary>
        public string CreatedDatabaseName { get; private set; }

        private TextBox txtDbName = new TextBox { Width = 280 };
        private Button  btnCreate = new Button  { Text = "Create" };
        /// <summary>
        /// A button whose DialogResult is Cancel closes a modal form with that result without
        /// needing any handler.
        /// </summary>
        private Button  btnCancel = new Button  { Text = "Cancel", DialogResult = DialogResult.Cancel };
        private Label   lbl       = new Label   { AutoSize = true, Text = "New database name:" };
        /// <summary>
        /// Released by Dispose when InitializeComponent has created it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the layout in code: a two-column table with the label and text box in row 0 and
        /// the button bar in row 1, column 1; the first column sizes to its content and the second
        /// takes the remaining width.
        /// </summary>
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

            // RightToLeft flow puts the first added control at the right, so Cancel ends up
            // rightmost with Create to its left.
            var bar = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
            bar.Controls.Add(btnCancel); bar.Controls.Add(btnCreate);
            tlp.Controls.Add(bar, 1, 1);

            this.Controls.Add(tlp);
            // Only Create gets a handler; DoCreate alone decides whether the dialog closes with
            // OK.
            btnCreate.Click += (_, __) => DoCreate();
        }

        private void DoCreate()
        {
            string db = txtDbName.Text.Trim();
            if (string.IsNullOrWhiteSpace(db))
            { MessageBox.Show("Enter database name."); return; }
            // A name must start with a letter or underscore and then use only letters, digits,
            // underscores or hyphens: Shop_1 and my-db pass, 1shop and my db are rejected. The
            // name is later written inside [ ] in the CREATE DATABASE text, so this pattern limits
            // which characters can appear there.
            if (!Regex.IsMatch(db, @"^[A-Za-z_][A-Za-z0-9_\-]*$"))
            { MessageBox.Show("Invalid database name."); return; }

            // Connects to master first because the target database may not exist yet; the
            // connection waits at most 8 seconds and accepts the server certificate without
            // validating its chain.
            var builder = new SqlConnectionStringBuilder { DataSource = _server, InitialCatalog = "master", UserID = _user, Password = _pwd, TrustServerCertificate = true, ConnectTimeout = 8 };
            string masterCs = builder.ConnectionString;
            try
            {
                using (var cn = new SqlConnection(masterCs))
                {
                    cn.Open();
                    // DB_ID takes the name as a parameter, but CREATE DATABASE cannot take its
                    // name from one, so the name is built into the EXEC text. If the database
                    // already exists nothing is created and the schema step below still runs
                    // against it.
                    using (var cmd = new SqlCommand(@"IF DB_ID(@n) IS NULL EXEC('CREATE DATABASE [" + db + "]');", cn))
                    { cmd.Parameters.AddWithValue("@n", db); cmd.ExecuteNonQuery(); }
                }
                // The same builder is reused with only the catalog changed, so the schema runs
                // with the same server, login, timeout and certificate settings.
                builder.InitialCatalog = db;
                string dbCs = builder.ConnectionString;
                using (var cn = new SqlConnection(dbCs))
                {
                    cn.Open();
                    // The script contains no line that is only GO, so SplitBatches returns it as a
                    // single batch. Each table is created, and seeded, only when OBJECT_ID finds
                    // no table of that name, so a table that already exists keeps its rows
                    // untouched. No transaction wraps the batch, so tables created before a
                    // failing statement remain.
                    foreach (var b in SqlScriptRunner.SplitBatches(DefaultSchemaScript()))
                    {
                        // Statements run in order on the one open connection. Among the seed rows,
                        // the shift start is getdate() in CONVERT style 120 cut to 16 characters
                        // with dashes turned to slashes, giving the form yyyy/mm/dd hh:mi.
                        using (var cmd = new SqlCommand(b, cn))
                            cmd.ExecuteNonQuery();
                    }
                }
                // Reached only when both connections and the whole script succeeded; an exception
                // goes to the catch, which shows its message and leaves CreatedDatabaseName and
                // DialogResult unchanged so the form stays open. A database created before the
                // failure is kept, and the DB_ID guard skips creating it on the next try.
                CreatedDatabaseName = db;
                MessageBox.Show("Database created and initialized.");
                // Setting DialogResult on a modal form closes it and makes ShowDialog return OK.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex) { MessageBox.Show("Create failed:\n" + ex.Message); }
        }

        /// <summary>The schema and first data of a new database: every table the program reads and writes.</summary>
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

IF OBJECT_ID('dbo.branch','U') IS NULL
BEGIN
    CREATE TABLE dbo.branch(
        branch_cod int NOT NULL PRIMARY KEY,
        branch_name nvarchar(100) NULL
    );
    INSERT INTO dbo.branch VALUES (1, N'الفرع الرئيسي');
END;

IF OBJECT_ID('dbo.login_program','U') IS NULL
BEGIN
    CREATE TABLE dbo.login_program(
        employee_cod nvarchar(10) NOT NULL,
        username nvarchar(100) NOT NULL,
        allowed bit NULL,
        user_type nvarchar(10) NULL,
        [password] nvarchar(100) NULL,
        branch_cod int NULL,
        kz int NULL,
        mk int NULL
    );
    INSERT INTO dbo.login_program VALUES (N'1', N'admin', 1, N'1', N'1234', 1, 1, 1);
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
    INSERT INTO dbo.employee VALUES (1, N'مدير فرع', N'ذكر', N'', N'', N'2020/01/01', N'', N'', N'مدير فرع', N'0', N'', N'', 1);
    INSERT INTO dbo.employee VALUES (2, N'دليفري', N'ذكر', N'', N'', N'2020/01/01', N'', N'', N'دليفري', N'0', N'', N'', 1);
END;

IF OBJECT_ID('dbo.employee_image','U') IS NULL
BEGIN
    CREATE TABLE dbo.employee_image(
        employee_cod int NOT NULL,
        employee_image image NULL
    );
END;

IF OBJECT_ID('dbo.jops','U') IS NULL
BEGIN
    CREATE TABLE dbo.jops(
        jops_no int NOT NULL,
        jops_name nvarchar(100) NULL,
        jops_detail nvarchar(250) NULL
    );
    INSERT INTO dbo.jops VALUES (1, N'مدير فرع', N''), (2, N'مندوب', N''), (3, N'مدير مخزن', N''), (4, N'دليفري', N''), (5, N'كاشير', N'');
END;

IF OBJECT_ID('dbo.screen','U') IS NULL
BEGIN
    CREATE TABLE dbo.screen(
        screen_cod int NOT NULL,
        screen_name nvarchar(100) NULL
    );
END;

IF OBJECT_ID('dbo.prmissions','U') IS NULL
BEGIN
    CREATE TABLE dbo.prmissions(
        user_cod int NOT NULL,
        screen_cod int NOT NULL,
        ad bit NULL,
        up bit NULL,
        del bit NULL
    );
END;

IF OBJECT_ID('dbo.program_actions','U') IS NULL
BEGIN
    CREATE TABLE dbo.program_actions(
        id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
        username nvarchar(100) NULL,
        action_date nvarchar(50) NULL,
        action_time nvarchar(50) NULL,
        form_name nvarchar(100) NULL,
        action_data nvarchar(50) NULL,
        computer_name nvarchar(200) NULL,
        branch_cod int NULL
    );
END;

IF OBJECT_ID('dbo.shift','U') IS NULL
BEGIN
    CREATE TABLE dbo.shift(
        id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
        cod int NULL,
        [start] nvarchar(50) NULL,
        end_w nvarchar(50) NULL,
        kz float NULL,
        wared float NULL,
        TotalBalance float NULL,
        Kz_Code int NULL
    );
    INSERT INTO dbo.shift (cod, [start], end_w, kz, Kz_Code) VALUES (1, REPLACE(CONVERT(varchar(16), getdate(), 120), '-', '/'), '0', 0, 1);
END;

IF OBJECT_ID('dbo.kzna','U') IS NULL
BEGIN
    CREATE TABLE dbo.kzna(
        kz_cod int NOT NULL,
        kz_name nvarchar(100) NULL,
        kz_sabq nvarchar(50) NULL,
        branch_cod int NULL,
        kz_state int NULL
    );
    INSERT INTO dbo.kzna VALUES (1, N'الخزنه الرئيسية', N'0', 1, 1);
END;

IF OBJECT_ID('dbo.kazna2','U') IS NULL
BEGIN
    CREATE TABLE dbo.kazna2(
        kz_cod int NULL,
        mplg float NULL,
        dat nvarchar(50) NULL,
        byan nvarchar(max) NULL
    );
END;

IF OBJECT_ID('dbo.kz_tahweel','U') IS NULL
BEGIN
    CREATE TABLE dbo.kz_tahweel(
        id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
        mplg float NULL,
        men nvarchar(50) NULL,
        ela nvarchar(50) NULL,
        [date] nvarchar(50) NULL,
        [time] nvarchar(50) NULL,
        byan nvarchar(max) NULL,
        Shift_ID int NULL
    );
END;

IF OBJECT_ID('dbo.solf','U') IS NULL
BEGIN
    CREATE TABLE dbo.solf(
        id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
        name nvarchar(150) NULL,
        mplg float NULL,
        dat nvarchar(50) NULL,
        byan nvarchar(max) NULL,
        branch_cod int NULL,
        kz nvarchar(50) NULL,
        [time] nvarchar(50) NULL,
        Shift_Id int NULL
    );
END;

IF OBJECT_ID('dbo.setting','U') IS NULL
BEGIN
    CREATE TABLE dbo.setting(
        name nvarchar(100) NOT NULL,
        [value] nvarchar(max) NULL
    );
    INSERT INTO dbo.setting VALUES (N'Min_Kz_Balance', N'0'), (N'ReportEmail', N''), (N'IsSendEmail', N'False'), (N'DeliveryFee', N'10'),
        (N'PrKitchenCpy', N'false'), (N'Tax', N'0'), (N'MaxDisc', N'10');
END;

IF OBJECT_ID('dbo.mycompany','U') IS NULL
BEGIN
    CREATE TABLE dbo.mycompany(
        mycompany_name nvarchar(200) NULL,
        mycompany_address nvarchar(200) NULL,
        mycompany_phone nvarchar(100) NULL,
        mycompany_mobile nvarchar(100) NULL,
        mycompany_note nvarchar(200) NULL,
        mycompany_logo image NULL,
        White_rectangle image NULL
    );
    INSERT INTO dbo.mycompany VALUES (N'DorbeRio', N'العنوان', N'الهاتف', N'الجوال', N'شكرا لزيارتكم', 0x89504e470d0a1a0a0000000d4948445200000020000000200802000000fc18eda30000002649444154789cedcd310d00000c03a0fa37ddaad8b1040c901e8b402010080402814020f8120c8b55f4a63c4a7b480000000049454e44ae426082, 0x89504e470d0a1a0a0000000d4948445200000020000000200802000000fc18eda30000002649444154789cedcd310d00000c03a0fa37ddaad8b1040c901e8b402010080402814020f8120c8b55f4a63c4a7b480000000049454e44ae426082);
END;

IF OBJECT_ID('dbo.customers','U') IS NULL
BEGIN
    CREATE TABLE dbo.customers(
        customers_cod nvarchar(10) NOT NULL,
        customers_name nvarchar(150) NULL,
        customers_address nvarchar(max) NULL,
        customers_phone nvarchar(100) NULL,
        customers_mobile nvarchar(100) NULL,
        customers_type nvarchar(10) NULL,
        customers_sabq nvarchar(50) NULL,
        customers_email nvarchar(100) NULL,
        customers_notes nvarchar(max) NULL,
        branch_cod int NULL
    );
    INSERT INTO dbo.customers VALUES (N'1', N'عميل نقدي', N'', N'', N'', N'3', N'0', N'', N'', 1);
END;

IF OBJECT_ID('dbo.cust_address','U') IS NULL
BEGIN
    CREATE TABLE dbo.cust_address(
        id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
        customers_cod int NULL,
        [address] nvarchar(max) NULL,
        phone nvarchar(100) NULL
    );
END;

IF OBJECT_ID('dbo.supplier','U') IS NULL
BEGIN
    CREATE TABLE dbo.supplier(
        supplier_cod int NOT NULL,
        supplier_name nvarchar(150) NULL,
        supplier_address nvarchar(max) NULL,
        supplier_phone nvarchar(100) NULL,
        supplier_mobile nvarchar(100) NULL,
        supplier_type nvarchar(10) NULL,
        supplier_sabq nvarchar(50) NULL,
        supplier_email nvarchar(100) NULL,
        supplier_notes nvarchar(max) NULL,
        branch_cod int NULL
    );
END;

IF OBJECT_ID('dbo.store','U') IS NULL
BEGIN
    CREATE TABLE dbo.store(
        store_cod int NOT NULL,
        store_name nvarchar(100) NULL,
        store_place nvarchar(100) NULL,
        store_keeper nvarchar(100) NULL,
        store_phone nvarchar(100) NULL,
        store_type int NULL,
        branch_cod int NULL
    );
    INSERT INTO dbo.store VALUES (1, N'المخزن الرئيسي', N'1', N'1', N'1', 2, 1);
END;

IF OBJECT_ID('dbo.unit','U') IS NULL
BEGIN
    CREATE TABLE dbo.unit(
        unit_cod int NOT NULL,
        unit_name nvarchar(100) NULL,
        unit_detail nvarchar(250) NULL
    );
    INSERT INTO dbo.unit VALUES (1, N'قطعه', N'');
END;

IF OBJECT_ID('dbo.color','U') IS NULL
BEGIN
    CREATE TABLE dbo.color(
        color_name nvarchar(100) NULL
    );
END;

IF OBJECT_ID('dbo.size','U') IS NULL
BEGIN
    CREATE TABLE dbo.size(
        size_name nvarchar(100) NULL
    );
END;

IF OBJECT_ID('dbo.item','U') IS NULL
BEGIN
    CREATE TABLE dbo.item(
        item_cod int NOT NULL,
        item_barcod nvarchar(100) NULL,
        item_name nvarchar(200) NULL,
        item_categorey nvarchar(100) NULL,
        item_had nvarchar(100) NULL,
        item_unit nvarchar(100) NULL,
        type_n nvarchar(100) NULL,
        n1 nvarchar(100) NULL,
        n2 nvarchar(100) NULL,
        n3 nvarchar(100) NULL,
        item_w1 nvarchar(100) NULL,
        item_t12 nvarchar(100) NULL,
        item_t13 nvarchar(100) NULL,
        item_t14 nvarchar(100) NULL,
        item_t15 nvarchar(100) NULL,
        item_t16 nvarchar(100) NULL,
        item_w2 nvarchar(100) NULL,
        item_t18 nvarchar(100) NULL,
        item_t19 nvarchar(100) NULL,
        item_t20 nvarchar(100) NULL,
        item_t21 nvarchar(100) NULL,
        item_t22 nvarchar(100) NULL,
        item_w3 nvarchar(100) NULL,
        item_t24 nvarchar(100) NULL,
        item_t25 nvarchar(100) NULL,
        item_t26 nvarchar(100) NULL,
        item_t27 nvarchar(100) NULL,
        item_t28 nvarchar(100) NULL,
        hot bit NULL,
        categorey2 nvarchar(100) NULL
    );
    INSERT INTO dbo.item (item_cod, item_barcod, item_name, item_categorey, item_t14, hot) VALUES (1, N'1', N'خدمة', N'خدمة', N'0', 'False'), (2, N'2', N'خدمة توصيل', N'خدمة', N'0', 'False');
END;

IF OBJECT_ID('dbo.item_color','U') IS NULL
BEGIN
    CREATE TABLE dbo.item_color(
        item_cod int NOT NULL,
        color_name nvarchar(100) NULL
    );
END;

IF OBJECT_ID('dbo.item_size','U') IS NULL
BEGIN
    CREATE TABLE dbo.item_size(
        item_cod int NOT NULL,
        size_name nvarchar(100) NULL
    );
END;

IF OBJECT_ID('dbo.item_image','U') IS NULL
BEGIN
    CREATE TABLE dbo.item_image(
        item_cod int NOT NULL,
        item_image image NULL
    );
END;

IF OBJECT_ID('dbo.item_barcod','U') IS NULL
BEGIN
    CREATE TABLE dbo.item_barcod(
        item_cod int NOT NULL,
        barcod nvarchar(100) NULL
    );
END;

IF OBJECT_ID('dbo.list','U') IS NULL
BEGIN
    CREATE TABLE dbo.list(
        list_cod int NOT NULL PRIMARY KEY,
        list_name nvarchar(200) NULL,
        list_group int NULL,
        n1 nvarchar(100) NULL,
        list_tk float NULL,
        printer_name nvarchar(100) NULL
    );
END;

IF OBJECT_ID('dbo.Price','U') IS NULL
BEGIN
    CREATE TABLE dbo.Price(
        ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
        ItemID int NOT NULL,
        SaleTypeID int NOT NULL,
        PriceS float NULL
    );
END;

IF OBJECT_ID('dbo.categorey','U') IS NULL
BEGIN
    CREATE TABLE dbo.categorey(
        categorey_cod int NOT NULL PRIMARY KEY,
        categorey_name nvarchar(100) NULL,
        categorey_detail nvarchar(250) NULL,
        Main_Cat_ID nvarchar(10) NULL
    );
    INSERT INTO dbo.categorey VALUES (1, N'خدمة', N'None', N'1');
END;

IF OBJECT_ID('dbo.categorey_Main','U') IS NULL
BEGIN
    CREATE TABLE dbo.categorey_Main(
        Cat_ID nvarchar(10) NOT NULL PRIMARY KEY,
        Name nvarchar(100) NULL
    );
    INSERT INTO dbo.categorey_Main VALUES (N'0', N'المطبخ'), (N'1', N'بدون مطبخ');
END;

IF OBJECT_ID('dbo.tawelh','U') IS NULL
BEGIN
    CREATE TABLE dbo.tawelh(
        num int NOT NULL PRIMARY KEY,
        stat bit NULL,
        fatora nvarchar(50) NULL
    );
    INSERT INTO dbo.tawelh VALUES (1, 'False', N''), (2, 'False', N''), (3, 'False', N''), (4, 'False', N''), (5, 'False', N''), (6, 'False', N'');
END;

IF OBJECT_ID('dbo.invoice','U') IS NULL
BEGIN
    CREATE TABLE dbo.invoice(
        invoice_id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
        invoice_number int NULL,
        invoice_type nvarchar(20) NULL,
        invoice_date nvarchar(50) NULL,
        store_cod int NULL,
        customer_cod int NULL,
        supplier_cod int NULL,
        delegate_cod int NULL,
        branch_cod int NULL,
        item_cod nvarchar(50) NULL,
        item_name nvarchar(200) NULL,
        item_categorey nvarchar(100) NULL,
        item_unit nvarchar(max) NULL,
        size nvarchar(100) NULL,
        item_quantity float NULL,
        item_oute float NULL,
        item_price float NULL,
        item_total float NULL,
        wazn int NULL
    );
END;

IF OBJECT_ID('dbo.invoice_sale','U') IS NULL
BEGIN
    CREATE TABLE dbo.invoice_sale(
        invoice_id int NULL,
        invoice_number int NULL,
        invoice_date nvarchar(50) NULL,
        store_cod int NULL,
        customer_cod int NULL,
        delegate_cod int NULL,
        invoice_total nvarchar(50) NULL,
        invoice_discount nvarchar(50) NULL,
        Creditor nvarchar(50) NULL,
        debtor nvarchar(50) NULL,
        [status] nvarchar(200) NULL,
        invoice_type nvarchar(20) NULL,
        branch_cod int NULL,
        shift int NULL,
        nots nvarchar(50) NULL,
        tim2 nvarchar(50) NULL,
        [time] nvarchar(max) NULL,
        sale_type nvarchar(20) NULL,
        invoice_number2 int NULL,
        DeliveryFee float NULL
    );
    CREATE INDEX IX_invoice_sale_branch_delegate ON dbo.invoice_sale(branch_cod, delegate_cod);
    INSERT INTO dbo.invoice_sale (customer_cod, invoice_id, invoice_number, invoice_date, invoice_total, invoice_discount, Creditor, debtor, [status], branch_cod)
        VALUES (1, 0, 0, '', '0', '0', '0', N'0', N'رصيد سابق', 1);
END;

IF OBJECT_ID('dbo.invoice_buy','U') IS NULL
BEGIN
    CREATE TABLE dbo.invoice_buy(
        invoice_id int NULL,
        invoice_number int NULL,
        invoice_date nvarchar(50) NULL,
        supplier_cod int NULL,
        invoice_total nvarchar(50) NULL,
        invoice_discount nvarchar(50) NULL,
        debtor nvarchar(50) NULL,
        Creditor nvarchar(50) NULL,
        statement nvarchar(200) NULL,
        invoice_type nvarchar(20) NULL,
        branch_cod int NULL,
        kz nvarchar(50) NULL,
        Shift_Id int NULL
    );
END;

IF OBJECT_ID('dbo.expenses','U') IS NULL
BEGIN
    CREATE TABLE dbo.expenses(
        expenses_cod int NOT NULL,
        expenses_name nvarchar(150) NULL
    );
END;

IF OBJECT_ID('dbo.expenses2','U') IS NULL
BEGIN
    CREATE TABLE dbo.expenses2(
        id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
        expenses_cod int NULL,
        expenses2_amount float NULL,
        dat nvarchar(50) NULL,
        byan nvarchar(max) NULL,
        branch_cod int NULL,
        kz nvarchar(50) NULL,
        Shift_Id int NULL
    );
END;

IF OBJECT_ID('dbo.ket','U') IS NULL
BEGIN
    CREATE TABLE dbo.ket(
        ket_cod int NOT NULL,
        ket_name nvarchar(150) NULL
    );
END;

IF OBJECT_ID('dbo.mokonat','U') IS NULL
BEGIN
    CREATE TABLE dbo.mokonat(
        item_cod int NOT NULL,
        mokon_cod int NULL,
        quantity float NULL
    );
END;
";

        /// <summary>
        /// Releases the components container when disposing, then lets the base Form release its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup that creates the components container released by Dispose and sets
        /// an 800x450 client size and a caption; the constructor builds the visible layout on its
        /// own.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Text = "CreateDbForm";
        }
    }
}
