using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace SmartCone
{
    /// <summary>
    /// Modal report of a calculation: the customer, the fluid rows, the meter rows and the flow table.
    /// </summary>
    public class FormReport : Form
    {
        /// <summary>
        /// Each ReportDataSource name is matched against a dataset name in the local report, so
        /// renaming any of these four strings breaks the binding for that dataset.
        /// </summary>
        public FormReport(FluidClass fluid, Customer customer, Units.DPUnits dp, Units.FlowrateUnits flow)
        {
            Text = "SmartCone Report";
            ClientSize = new Size(800, 700);
            StartPosition = FormStartPosition.CenterParent;

            DataTable customerTable = new DataTable("Customer");
            customerTable.Columns.Add("Customer");
            customerTable.Columns.Add("Location");
            customerTable.Columns.Add("Tag number");
            customerTable.Columns.Add("Date");
            // The customer table always holds exactly one row, with the values in the same order
            // as the columns above.
            customerTable.Rows.Add(customer.CustomerName, customer.Location, customer.TagNumber, customer.Date);

            ReportViewer reportViewer = new ReportViewer();
            reportViewer.Name = "reportViewer";
            reportViewer.Dock = DockStyle.Fill;
            Controls.Add(reportViewer);
            reportViewer.LocalReport.DataSources.Add(new ReportDataSource("Customer", customerTable));
            reportViewer.LocalReport.DataSources.Add(new ReportDataSource("FlowingFluid", fluid.FlowingFluidTable()));
            reportViewer.LocalReport.DataSources.Add(new ReportDataSource("SmartConeInformation", fluid.smartConeInformationTable()));
            reportViewer.LocalReport.DataSources.Add(new ReportDataSource("DP_Table", fluid.DP_Table(dp, flow)));
            reportViewer.RefreshReport();
        }
    }
}
