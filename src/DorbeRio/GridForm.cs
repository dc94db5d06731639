using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace DorbeRio
{
    /// <summary>A dialog that lists the rows of one query in a read-only grid.</summary>
    public class GridForm : Form
    {
        protected DataGridView dgv;

        public GridForm(string title)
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
            ResumeLayout(false);
        }

        public DataTable Data => (DataTable)dgv.DataSource;
    }
}
