// Stand-in for Microsoft ReportViewer (Microsoft.Reporting.WinForms), which no registry serves.
// It renders no RDLC layout: RefreshReport shows the report's name, its parameters and the rows of
// its data sources as plain text, so a report's content can be read on screen.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public class ReportParameter
    {
        public ReportParameter(string name, string value) { Name = name; Value = value; }
        public string Name { get; }
        public string Value { get; }
    }

    /// <summary>
    /// Only a DataTable is accepted, and Name and Value can't be changed after construction.
    /// Microsoft's ReportDataSource also takes other data, such as a list or binding source, and
    /// lets both properties be set.
    /// </summary>
    public class ReportDataSource
    {
        public ReportDataSource(string name, DataTable value) { Name = name; Value = value; }
        public string Name { get; }
        public DataTable Value { get; }
    }

    public class LocalReport
    {
        internal ReportViewer Owner;
        public string ReportEmbeddedResource { get; set; }
        public Collection<ReportDataSource> DataSources { get; } = new Collection<ReportDataSource>();
        public List<ReportParameter> Parameters { get; } = new List<ReportParameter>();

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (var p in parameters)
            {
                Parameters.RemoveAll(x => x.Name == p.Name);
                Parameters.Add(p);
            }
        }

        public void Refresh() => Owner?.RefreshReport();
    }

    public class ReportViewer : UserControl
    {
        private readonly TextBox text = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Both, WordWrap = false, Font = new Font("Tahoma", 10f) };

        public ReportViewer()
        {
            LocalReport = new LocalReport { Owner = this };
            Controls.Add(text);
        }

        public LocalReport LocalReport { get; private set; }

        public void Reset() => LocalReport = new LocalReport { Owner = this };

        public void RefreshReport()
        {
            var sb = new StringBuilder();
            sb.AppendLine(LocalReport.ReportEmbeddedResource);
            foreach (var p in LocalReport.Parameters)
                sb.AppendLine(p.Name + ": " + p.Value);
            foreach (var ds in LocalReport.DataSources.Where(d => d.Value != null))
            {
                sb.AppendLine(ds.Name);
                sb.AppendLine(string.Join(" | ", ds.Value.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
                foreach (DataRow r in ds.Value.Rows)
                    sb.AppendLine(string.Join(" | ", r.ItemArray.Select(v => v?.ToString())));
            }
            text.Text = sb.ToString();
        }
    }
}
