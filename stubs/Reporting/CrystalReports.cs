// Stand-in for Crystal Reports (CrystalDecisions), which no registry serves: the members that
// crestal_print's designer sets, and a viewer that is a plain empty panel. It renders no report.
using System.Windows.Forms;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : System.ComponentModel.Component
    {
    }
}

namespace CrystalDecisions.Windows.Forms
{
    public enum ToolPanelViewType { None, GroupTree, ParameterPanel }

    public class CrystalReportViewer : UserControl
    {
        public int ActiveViewIndex { get; set; }
        public bool DisplayStatusBar { get; set; }
        public ToolPanelViewType ToolPanelView { get; set; }
    }
}
