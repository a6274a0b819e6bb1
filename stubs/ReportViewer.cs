// STAND-IN: a small replacement for Microsoft's ReportViewer (Microsoft.Reporting.WinForms), which no
// package registry here serves. It holds only what FormReport calls: the local report's data sources
// and RefreshReport, which lays out each data source under its name as a read-only grid.
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public class ReportDataSource
    {
        public ReportDataSource(string name, DataTable dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }

        public string Name { get; set; }
        public DataTable Value { get; set; }
    }

    public class LocalReport
    {
        public Collection<ReportDataSource> DataSources { get; } = new Collection<ReportDataSource>();
    }

    public class ReportViewer : UserControl
    {
        public LocalReport LocalReport { get; } = new LocalReport();

        public void RefreshReport()
        {
            FlowLayoutPanel page = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            foreach (ReportDataSource source in LocalReport.DataSources)
            {
                page.Controls.Add(new Label { Text = source.Name, AutoSize = true, Font = new Font(Font, FontStyle.Bold) });
                page.Controls.Add(new DataGridView
                {
                    Name = source.Name,
                    DataSource = source.Value,
                    ReadOnly = true,
                    AllowUserToAddRows = false,
                    RowHeadersVisible = false,
                    AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                    Size = new Size(Width - 30, 26 + 23 * source.Value.Rows.Count)
                });
            }
            Controls.Clear();
            Controls.Add(page);
        }
    }
}
