using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace DorbeRio
{
    /// <summary>A dialog that lists the rows of one query in a read-only grid when it opens.</summary>
    public class GridForm : Form
    {
        protected DataGridView dgv;

        /// <param name="query">the rows to list; none when null</param>
        /// <param name="parameters">the query's parameters, taken when the window opens</param>
        public GridForm(string title, string query = null, Func<SqlParameter[]> parameters = null)
        {
            dgv = new DataGridView();
            SuspendLayout();
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgv.Dock = DockStyle.Fill;
            dgv.Name = "dgv";
            dgv.ReadOnly = true;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            ClientSize = new Size(700, 400);
            Controls.Add(dgv);
            RightToLeft = RightToLeft.Yes;
            StartPosition = FormStartPosition.CenterScreen;
            Text = title;
            if (query != null)
                Load += (sender, e) => dgv.DataSource = DB.GetData(query, parameters == null ? new SqlParameter[0] : parameters());
            ResumeLayout(false);
        }

        /// <summary>The current shift and branch, as @shift and @branch.</summary>
        protected static SqlParameter[] ShiftAndBranch() =>
            new[] { new SqlParameter("@shift", Form1.shift), new SqlParameter("@branch", frmlogin.branch) };
    }
}
