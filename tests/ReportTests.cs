using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using Xunit;

namespace SmartCone.Tests
{
    public class ReportTests
    {
        // Fluid and, for AGA 8, its method tab.
        [Theory]
        [InlineData(0, -1)]
        [InlineData(1, 2)]
        [InlineData(2, -1)]
        [InlineData(3, -1)]
        [InlineData(4, -1)]
        [InlineData(5, -1)]
        public void ReportHoldsTheCustomerFluidMeterAndFlowTable(int fluid, int tab)
        {
            using (FormDriver ui = new FormDriver())
            {
                ui.Set("cmbFluidType", fluid);
                if (tab >= 0) ui.Get<TabControl>("tabFluids").SelectedIndex = tab;
                ui.Set("textBoxCustomerName", "Prairie Gas");
                ui.Set("textBoxLocation", "Tulsa");
                ui.Set("textBoxTagNumber", "FE-101");
                ui.Set("cmbFlowRateUnits", (int)Units.FlowrateUnits.SM3H);
                LocalReport report = null;
                ui.Click("buttonReport", form => report = form.Controls.OfType<ReportViewer>().Single().LocalReport);

                Assert.Equal(new[] { "Customer", "FlowingFluid", "SmartConeInformation", "DP_Table" }, report.DataSources.Select(source => source.Name));
                DataRow customer = report.DataSources[0].Value.Rows[0];
                Assert.Equal(new object[] { "Prairie Gas", "Tulsa", "FE-101", ui.Get<DateTimePicker>("dateTimePickerCustomer").Value.ToShortDateString() }, customer.ItemArray);
                Assert.True(report.DataSources[1].Value.Rows.Count >= 3);
                Assert.Equal("8% Micro", report.DataSources[2].Value.Rows[0][2]);
                DataTable flow = report.DataSources[3].Value;
                Assert.Equal(new[] { "DP (InchH2O)", "Flow (SM3H)", "Mass flow (KGH)", "Reynolds" }, flow.Columns.Cast<DataColumn>().Select(column => column.ColumnName));
                Assert.Equal(5, flow.Rows.Count);
                Assert.Equal(ui.Grid(4, 1), double.Parse((string)flow.Rows[4][1]));
            }
        }

        [Fact]
        public void LiquidReportsItsDensitiesAndViscosity()
        {
            using (FormDriver ui = new FormDriver())
            {
                ui.Set("cmbDensityUnits", (int)Units.DensityUnits.KG_M3);
                ui.Set("cmbFluidType", 4);
                DataTable rows = null;
                ui.Click("buttonReport", form => rows = form.Controls.OfType<ReportViewer>().Single().LocalReport.DataSources[1].Value);
                Assert.Equal(new object[] { "ρf", "Density at flow", "800", "kg/m³" }, rows.Rows[0].ItemArray);
                Assert.Equal(new object[] { "ρb", "Density at base", "810", "kg/m³" }, rows.Rows[1].ItemArray);
                Assert.Equal(new object[] { "μ", "Viscosity", "0.012", "cP" }, rows.Rows[2].ItemArray);
            }
        }

        [Fact]
        public void ReportWithABadEntryShowsItsErrorAndNoReport()
        {
            using (FormDriver ui = new FormDriver())
            {
                ui.Set("txtIsentropicExponent", "-1");
                Assert.Equal(new[] { "Isentropic Exponent must be a number greater than 0." }, ui.Click("buttonReport"));
            }
        }
    }
}
