using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DorbeRio.Tests
{
    /// <summary>
    /// Answers the program's message boxes and dialogs from a timer on the test's thread, so a
    /// test that reaches MessageBox.Show or ShowDialog never waits for a click.
    /// </summary>
    public sealed class Ui : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        public readonly List<Form> Dialogs = new List<Form>();
        private readonly Timer timer = new Timer { Interval = 30 };
        private readonly HashSet<Form> handled = new HashSet<Form>();
        private readonly Action<Form> onDialog;
        private readonly Func<string, DialogResult> answer;
        private Exception failure;

        /// <param name="onDialog">fills and closes each modal window that is not a message box; closes it when null</param>
        /// <param name="answer">the answer to a Yes/No message box; Yes when null</param>
        public Ui(Action<Form> onDialog = null, Func<string, DialogResult> answer = null)
        {
            this.onDialog = onDialog;
            this.answer = answer;
            timer.Tick += Tick;
            timer.Start();
        }

        private void Tick(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!f.Modal || !f.Visible || handled.Contains(f)) continue;
                handled.Add(f);
                var type = f.GetType();
                if (type.Name == "MessageBoxForm")
                {
                    string text = (string)type.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                    var buttons = (MessageBoxButtons)type.GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                    Messages.Add(text);
                    f.DialogResult = buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel
                        ? (answer?.Invoke(text) ?? DialogResult.Yes) : DialogResult.OK;
                }
                else
                {
                    Dialogs.Add(f);
                    // Run after this tick, so a message box that the handler opens gets its own.
                    f.BeginInvoke(new Action(() =>
                    {
                        try { if (onDialog != null) onDialog(f); else f.Close(); }
                        catch (Exception ex) { failure = failure ?? ex; f.Close(); }
                    }));
                }
            }
        }

        /// <summary>Pumps messages until the task ends, so its continuations on the UI thread run.</summary>
        public static void Wait(Task task)
        {
            var until = DateTime.Now.AddSeconds(30);
            while (!task.IsCompleted && DateTime.Now < until) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
            Assert.True(task.IsCompleted, "the task did not end");
            task.GetAwaiter().GetResult();
        }

        /// <summary>Stops answering; a failure inside a dialog's handler fails the test here.</summary>
        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
            if (failure != null) throw new Exception("in a dialog: " + failure.Message, failure);
        }

        /// <summary>Gives the control the focus, as a user's click does; some handlers act only then.</summary>
        public static void Focus(Control c)
        {
            c.Focus();
            for (int i = 0; i < 100 && !c.Focused; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
            Assert.True(c.Focused);
        }

        /// <summary>The main window, open as the program has it after logging in.</summary>
        public static Form1 MainWindow()
        {
            using (new Ui())
            {
                var main = new Form1();
                main.Show();
                return main;
            }
        }

        public static T Get<T>(object target, string name) =>
            (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(target);

        public static object Call(object target, string name, params object[] args) =>
            target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).Invoke(target, args);

        /// <summary>Invokes a handler the way its control does: (sender, EventArgs.Empty).</summary>
        public static void Click(object form, string handler) => Call(form, handler, null, EventArgs.Empty);
    }

    /// <summary>What the receipt printer XP-80C (CUPS with cups-pdf) wrote, read back as text.</summary>
    public static class Printed
    {
        private static readonly string Folder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");

        public static HashSet<string> Before() =>
            new HashSet<string>(System.IO.Directory.Exists(Folder) ? System.IO.Directory.GetFiles(Folder, "*.pdf") : new string[0]);

        /// <summary>The text of each PDF printed since <paramref name="before"/>, oldest first, once there are <paramref name="count"/>.</summary>
        public static string[] Since(HashSet<string> before, int count)
        {
            var until = DateTime.Now.AddSeconds(30);
            List<string> added;
            do
            {
                System.Threading.Thread.Sleep(300);
                added = Before().Where(f => !before.Contains(f)).OrderBy(System.IO.File.GetLastWriteTime).ToList();
            } while (added.Count < count && DateTime.Now < until);
            System.Threading.Thread.Sleep(500);
            return added.Select(f =>
            {
                var p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", "\"" + f + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
                string text = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                // Without the bidi marks that pdftotext puts around each run of text.
                return new string(text.Normalize(System.Text.NormalizationForm.FormKC).Where(c => c < '\u202a' || c > '\u202e').ToArray());
            }).ToArray();
        }
    }

    /// <summary>
    /// A fresh database on the tests' own SQL Server stand-in (started by the test command), created with
    /// CreateDbForm's schema and first data, with DB and the settings pointed at it.
    /// </summary>
    public static class TestDb
    {
        public const string Server = "127.0.0.1,14331", User = "sa", Password = "DorbeRio#2026";

        public static string ConnectionString(string db, string password = Password) =>
            $"Data Source={Server};Initial Catalog={db};User ID={User};Password={password};Connect Timeout=5;";

        public static string Fresh()
        {
            string name = "T" + Guid.NewGuid().ToString("N").Substring(0, 12);
            Exec("master", "CREATE DATABASE [" + name + "]");
            string script = (string)typeof(CreateDbForm).GetMethod("DefaultSchemaScript", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            foreach (var batch in SqlScriptRunner.SplitBatches(script)) Exec(name, batch);
            DB.close();
            DB.con.ConnectionString = DB.connectionString = ConnectionString(name);
            var s = Properties.Settings.Default;
            s.Reset();
            s.ServerName = Server; s.DB_Name = name; s.Server_User = User; s.Server_Pass = Password;
            frmlogin.branch = 1;
            Form1.username = "admin"; Form1.user_code = 1; Form1.shift = 1; Form1.kzna_code = 1;
            return name;
        }

        public static void Exec(string db, string sql)
        {
            using (var c = new SqlConnection(ConnectionString(db)))
            using (var cmd = new SqlCommand(sql, c)) { c.Open(); cmd.ExecuteNonQuery(); }
        }

        public static DataTable Query(string sql) => DB.GetData(sql);

        public static object Scalar(string sql) => DB.GetData(sql).Rows[0][0];
    }
}
