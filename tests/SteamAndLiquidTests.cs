using Xunit;

namespace SmartCone.Tests
{
    public class SteamAndLiquidTests
    {
        // Steam, HC liquid and water fill both densities and the flow table; they have no
        // flowing compressibility.
        [Theory]
        [InlineData(3)]
        [InlineData(4)]
        [InlineData(5)]
        public void CalculateFillsTheDensitiesAndFlowTable(int fluid)
        {
            using (FormDriver ui = new FormDriver())
            {
                ui.Set("cmbFluidType", fluid);
                Assert.Empty(ui.Click("buttonCalculate"));
                Assert.True(ui.Number("txtFlowingDensity") > 0.0 && ui.Number("txtBaseDensity") > 0.0);
                Assert.Equal(5, ui.GridRows);
                Assert.True(ui.Grid(4, 1) > 0.0 && ui.Grid(4, 3) > 0.0);
                Assert.False(ui.Get<System.Windows.Forms.Control>("txtFlowingCompressibility").Enabled);
                Assert.Equal("", ui.Text("txtFlowingCompressibility"));
            }
        }

        [Fact]
        public void SaturatedSteamAtOneMegapascalMixedByItsQuality()
        {
            using (FormDriver ui = new FormDriver())
            {
                ui.Set("cmbFluidType", 3);
                ui.Set("cmbPressureUnits", (int)Units.PressureUnits.MPAA);
                ui.Set("txtFlowingPressure", "1");
                ui.Set("cmbDensityUnits", (int)Units.DensityUnits.KG_M3);
                ui.Click("buttonCalculate");
                double vapour = ui.Number("txtFlowingDensity");
                Assert.InRange(vapour, 5.13, 5.16);
                ui.Set("txtSteamQ", "90");
                ui.Click("buttonCalculate");
                // Liquid at 1 MPa saturation is about 887 kg/m³.
                Assert.Equal(1.0 / (0.9 / vapour + 0.1 / 887.1), ui.Number("txtFlowingDensity"), 2);
            }
        }

        [Fact]
        public void LiquidTakesItsOverridesAndWaterItsSaturatedDensity()
        {
            using (FormDriver ui = new FormDriver())
            {
                ui.Set("cmbDensityUnits", (int)Units.DensityUnits.KG_M3);
                ui.Set("cmbFluidType", 4);
                ui.Set("cmbFlowDensityOverrideUnitsLiquid", (int)Units.DensityUnits.GM_CC);
                ui.Set("txtFlowDensityOverrideLiquid", "0.75");
                ui.Click("buttonCalculate");
                Assert.Equal("750", ui.Text("txtFlowingDensity"));
                Assert.Equal("810", ui.Text("txtBaseDensity"));

                ui.Set("cmbFluidType", 5);
                ui.Set("cmbTemperatureUnits", (int)Units.TemperatureUnits.DEG_C);
                ui.Set("txtFlowingTemperature", "15");
                ui.Click("buttonCalculate");
                Assert.InRange(ui.Number("txtFlowingDensity"), 998.9, 999.3);
            }
        }

        // Fluid, box, entry and the message it gives.
        [Theory]
        [InlineData(3, "txtFlowingPressure", "3700", "Saturated steam does not exist above the critical pressure of 22.064 MPa Abs.")]
        [InlineData(3, "txtSteamQ", "101", "Steam Quality must be a number from 0 to 100 %.")]
        [InlineData(4, "txtFlowDensityOverrideLiquid", "50", "Flow Density Override must be a number from 100 to 1200.")]
        public void OutOfRangeEntriesShowTheirMessage(int fluid, string box, string entry, string message)
        {
            using (FormDriver ui = new FormDriver())
            {
                ui.Set("cmbFluidType", fluid);
                ui.Set(box, entry);
                Assert.Equal(new[] { message }, ui.Click("buttonCalculate"));
                Assert.Equal("0", ui.Text("txtFlowingDensity"));
            }
        }
    }
}
