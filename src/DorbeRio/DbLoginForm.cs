/*
 * A dialog where the user enters a SQL Server name, SQL login and password, picks a database this
 * program can use, and saves the choice to the application settings. It can also create a new
 * database through CreateDbForm. Listing reads the online user databases from master, probes each
 * one on a worker thread, and keeps only those IsDbCompatible accepts; the sorted names fill the
 * database box. Connect saves the four settings first and then tests a connection string built by
 * ConnectionConfig. The dialog stays open when no database is selected or the test fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace DorbeRio
{
    public class DbLoginForm : Form
    {
        private readonly TextBox txtServer = new TextBox { Width = 260 };
        private readonly TextBox txtUser = new TextBox { Width = 260 };
        private readonly TextBox txtPwd = new TextBox { Width = 260, UseSystemPasswordChar = true };
        /// <summary>
        /// DropDownList means a database can only be picked from the listed names, never typed.
        /// </summary>
        private readonly ComboBox cboDb = new ComboBox { Width = 260, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly Button btnList = new Button { Text = "List compatible databases" };
        private readonly Button btnCreate = new Button { Text = "Create new database" };
        /// <summary>
        /// The button sets the form's DialogResult to OK before its Click handler runs. So the
        /// handler can keep the dialog open by setting DialogResult back to None.
        /// </summary>
        private readonly Button btnOK = new Button { Text = "Connect", DialogResult = DialogResult.OK };
        private readonly Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
        private readonly Label lblInfo = new Label { AutoSize = true };
        private IContainer components = null;

        /// <summary>
        /// Builds a two-column grid: labels in column 0, inputs in column 1, and the info label
        /// beside the Cancel and Connect buttons in the last row.
        /// </summary>
        public DbLoginForm()
        {
            InitializeComponent();
            Text = "Database Login";
            FormBorderStyle = FormBorderStyle.FixedDialog; MaximizeBox = false; MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            var grid = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 7, Padding = new Padding(12) };
            grid.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            grid.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            grid.Controls.Add(new Label { Text = "Server name:", AutoSize = true }, 0, 0); grid.Controls.Add(txtServer, 1, 0);
            grid.Controls.Add(new Label { Text = "SQL user:", AutoSize = true }, 0, 1); grid.Controls.Add(txtUser, 1, 1);
            grid.Controls.Add(new Label { Text = "Password:", AutoSize = true }, 0, 2); grid.Controls.Add(txtPwd, 1, 2);
            grid.Controls.Add(btnList, 1, 3);
            grid.Controls.Add(new Label { Text = "Database:", AutoSize = true }, 0, 4); grid.Controls.Add(cboDb, 1, 4);
            grid.Controls.Add(btnCreate, 1, 5);
            var panel = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
            panel.Controls.Add(btnCancel); panel.Controls.Add(btnOK);
            grid.Controls.Add(panel, 1, 6);
            grid.Controls.Add(lblInfo, 0, 6);
            Controls.Add(grid);

            // Prefill from saved connection
            txtServer.Text = ConnectionConfig.Server;
            // The password is not prefilled, so it must be typed each time the dialog opens.
            txtUser.Text = ConnectionConfig.User;

            // The async handlers keep the form responsive while the database queries run on worker
            // threads.
            btnList.Click += async (_, __) => await LoadCompatibleDbsAsync();
            btnCreate.Click += async (_, __) => await CreateDatabaseAsync();

            btnOK.Click += (_, __) =>
            {
                if (cboDb.SelectedItem == null)
                {
                    MessageBox.Show("Select a database.");
                    DialogResult = DialogResult.None;
                    return;
                }
                // The settings are saved before the test, so a failed test still leaves the new
                // values stored.
                DorbeRio.Properties.Settings.Default.ServerName = txtServer.Text.Trim();
                DorbeRio.Properties.Settings.Default.DB_Name = cboDb.SelectedItem.ToString();
                DorbeRio.Properties.Settings.Default.Server_User = txtUser.Text.Trim();
                DorbeRio.Properties.Settings.Default.Server_Pass = txtPwd.Text;
                DorbeRio.Properties.Settings.Default.Save();
                MessageBox.Show("تم ضبط اعدادات المخدم");
                string testCs = ConnectionConfig.BuildConnString(ConnectionConfig.Database);
                if (!TestConnect(testCs))
                {
                    MessageBox.Show("Connection failed. Check credentials or database.");
                    DialogResult = DialogResult.None;
                }
            };
        }

        /// <summary>
        /// Clears the box first, so if a later step fails the box stays empty. After each await,
        /// the code continues on the UI thread, so cboDb and lblInfo are only touched there.
        /// </summary>
        private async Task LoadCompatibleDbsAsync()
        {
            lblInfo.Text = "Querying server…";
            cboDb.Items.Clear();

            string server = txtServer.Text.Trim();
            string user = txtUser.Text.Trim();
            string pwd = txtPwd.Text;

            // Only the server and user are required; the password may be empty. On this early
            // return, lblInfo keeps the "Querying server…" text.
            if (string.IsNullOrEmpty(server) || string.IsNullOrEmpty(user))
            { MessageBox.Show("Enter server and SQL user."); return; }

            string masterCs = new SqlConnectionStringBuilder { DataSource = server, InitialCatalog = "master", UserID = user, Password = pwd, ConnectTimeout = 5 }.ConnectionString;

            List<string> candidates;
            try
            {
                candidates = await Task.Run(() => GetUserDatabases(masterCs));
            }
            catch (Exception ex)
            { MessageBox.Show("Cannot connect to server/master.\n" + ex.Message); return; }

            var compatible = new List<string>();
            // Databases are probed one after another on a single worker thread. compatible is read
            // only after the await completes.
            await Task.Run(() =>
            {
                foreach (var db in candidates)
                {
                    try
                    {
                        // A database that cannot be opened or queried is simply left out.
                        if (IsDbCompatible(server, user, pwd, db))
                            compatible.Add(db);
                    }
                    catch { /* ignore per‑db errors */ }
                }
            });

            if (compatible.Count == 0)
            {
                lblInfo.Text = "No compatible databases found.";
                return;
            }

            // Names are sorted with the default string comparer, and the first one is preselected.
            foreach (var d in compatible.OrderBy(x => x))
                cboDb.Items.Add(d);
            cboDb.SelectedIndex = 0;
            lblInfo.Text = $"Found {compatible.Count} compatible database(s).";
        }

        /// <summary>
        /// Returns the names in name order. Errors while opening or reading propagate to
        /// LoadCompatibleDbsAsync, which reports them and stops.
        /// </summary>
        private static List<string> GetUserDatabases(string masterConn)
        {
            var list = new List<string>();
            using (var conn = new SqlConnection(masterConn))
            using (var cmd = new SqlCommand(@"
SELECT name
FROM sys.databases
WHERE database_id > 4         -- exclude master, model, msdb, tempdb
  AND state = 0               -- ONLINE
  AND is_distributor = 0
ORDER BY name;", conn))
            {
                conn.Open();
                using (var r = cmd.ExecuteReader())
                {
                    while (r.Read()) list.Add(r.GetString(0));
                }
            }
            return list;
        }

        /// <summary>
        /// A database counts as compatible if its AppMeta row names DorbeRio with a schema version
        /// of at least 1, or, when it has no AppMeta table, if it has an invoice_sale table.
        /// </summary>
        private static bool IsDbCompatible(string server, string user, string pwd, string dbName)
        {
            // A three-second connect timeout per database limits how long one unreachable database
            // can delay the scan.
            string connStr = new SqlConnectionStringBuilder { DataSource = server, InitialCatalog = dbName, UserID = user, Password = pwd, ConnectTimeout = 3 }.ConnectionString;

            using (var conn = new SqlConnection(connStr))
            using (var cmd = new SqlCommand(@"
IF EXISTS (SELECT 1 FROM sys.tables WHERE name='AppMeta' AND schema_id = SCHEMA_ID('dbo'))
BEGIN
    IF EXISTS (SELECT 1 FROM dbo.AppMeta WHERE AppName=@app AND SchemaVersion>=@min) SELECT 1 ELSE SELECT 0
END
ELSE
BEGIN
    IF EXISTS (SELECT 1 FROM sys.tables WHERE name='invoice_sale') SELECT 1 ELSE SELECT 0
END", conn))
            {
                cmd.Parameters.AddWithValue("@app", ConnectionConfig.APP_NAME);
                cmd.Parameters.AddWithValue("@min", ConnectionConfig.MIN_SCHEMA);
                conn.Open();
                // The batch selects exactly one value, 1 or 0, which ExecuteScalar returns.
                return Convert.ToInt32(cmd.ExecuteScalar()) == 1;
            }
        }

        /// <summary>
        /// Opens the connection and runs SELECT 1. Any exception, from a bad server, login or
        /// database, gives false.
        /// </summary>
        private static bool TestConnect(string conn)
        {
            try
            {
                using (var c = new SqlConnection(conn))
                using (var cmd = new SqlCommand("SELECT 1", c))
                { c.Open(); cmd.ExecuteScalar(); return true; }
            }
            catch { return false; }
        }

        // Open CreateDbForm and refresh the compatible list on success
        private async Task CreateDatabaseAsync()
        {
            using (var dlg = new CreateDbForm(txtServer.Text.Trim(), txtUser.Text.Trim(), txtPwd.Text))
            {
                // Only an OK result refreshes the list. The list is reloaded first so that the new
                // name can be found in the box.
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    await LoadCompatibleDbsAsync();
                    string newName = dlg.CreatedDatabaseName;
                    if (!string.IsNullOrEmpty(newName))
                    {
                        // IndexOf gives -1 when the new database did not pass the compatibility
                        // check, which keeps the selection the reload made.
                        int idx = cboDb.Items.IndexOf(newName);
                        if (idx >= 0) cboDb.SelectedIndex = idx;
                    }
                }
            }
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
        /// Sets only the form basics. The constructor replaces this Text right after the call.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(396, 347);
            this.Name = "DbLoginForm";
            this.Text = "DbLoginForm";
            this.ResumeLayout(false);
        }

    }
}
