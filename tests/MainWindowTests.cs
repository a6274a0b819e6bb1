using System;
using System.Diagnostics;
using System.Windows.Forms;
using Xunit;

namespace SmartCone.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void SplashHidesByItself()
        {
            using (FormDriver ui = new FormDriver())
            {
                Control splash = ui.Get<Control>("Splash");
                Assert.True(splash.Visible);
                Stopwatch clock = Stopwatch.StartNew();
                while (splash.Visible && clock.ElapsedMilliseconds < 6000) Application.DoEvents();
                Assert.False(splash.Visible);
            }
        }

        [Fact]
        public void MeterAndArcFillThePresetsAndBetaFollowsTheSizes()
        {
            using (FormDriver ui = new FormDriver())
            {
                ui.Set("cmbMeter", 1);
                ui.Set("cmbARCSelection", 1);
                Assert.Equal("1.9765", ui.Text("txtPipeID"));
                Assert.Equal("1.679", ui.Text("txtConeOD"));
                Assert.Equal("0.9414", ui.Text("txtDischargeCoeff"));
                Assert.Equal("0.5276", ui.Text("lblBeta"));

                ui.Set("txtPipeID", "2");
                Assert.Equal("0.5434", ui.Text("lblBeta"));
                ui.Set("txtConeOD", "2");
                Assert.Equal("N/A", ui.Text("lblBeta"));

                ui.Set("cmbLengthUnits", 1);
                Assert.Equal("50.2033", ui.Text("txtPipeID"));
                Assert.Equal("42.6468", ui.Text("txtConeOD"));
                Assert.Equal("mm", ui.Text("txtConeODUnits"));
            }
        }

        [Fact]
        public void OverrideCheckBoxesEnableTheirBoxes()
        {
            using (FormDriver ui = new FormDriver())
            {
                Assert.False(ui.Get<Control>("txtFlowDensityOverride").Enabled);
                ui.Set("chkFlowDensityOverrideEnable", true);
                ui.Set("chkBaseDensityOverrideEnable", true);
                Assert.True(ui.Get<Control>("txtFlowDensityOverride").Enabled);
                Assert.True(ui.Get<Control>("cmbFlowDensityOverrideUnits").Enabled);
                Assert.True(ui.Get<Control>("txtBaseDensityOverride").Enabled);
                Assert.True(ui.Get<Control>("cmbBaseDensityOverrideUnits").Enabled);
                ui.Set("chkBaseDensityOverrideEnable", false);
                Assert.False(ui.Get<Control>("txtBaseDensityOverride").Enabled);
            }
        }

        [Fact]
        public void DetailCompositionShowsItsSum()
        {
            using (FormDriver ui = new FormDriver())
            {
                ui.Set("textBoxMethane", "80");
                Assert.Equal("90", ui.Text("textBoxVolumeSumAGA8Detail"));
                ui.Set("textBoxArgon", "x");
                Assert.Equal("######", ui.Text("textBoxVolumeSumAGA8Detail"));
            }
        }

        [Fact]
        public void AboutShowsTheVersion()
        {
            using (FormDriver ui = new FormDriver())
            {
                string version = null;
                ui.Click("aboutToolStripMenuItem", about => version = about.Controls.Find("labelVersion", true)[0].Text);
                Assert.Equal("Version 1.02.56", version);
            }
        }

        [Fact]
        public void ExitClosesTheWindow()
        {
            using (FormDriver ui = new FormDriver())
            {
                ui.Get<ToolStripMenuItem>("exitToolStripMenuItem").PerformClick();
                Application.DoEvents();
                Assert.False(ui.Form.Visible);
            }
        }

        [Fact]
        public void CalculateWithAnEmptyEntryShowsItsErrorAndFocusesIt()
        {
            using (FormDriver ui = new FormDriver())
            {
                ui.Set("txtViscosity", "");
                Assert.Equal(new[] { "Viscosity must be a number greater than 0." }, ui.Click("buttonCalculate"));
                Assert.Same(ui.Get<Control>("txtViscosity"), ui.Form.ActiveControl);
            }
        }

        // Fluid, the box, a bad entry and the message it gives.
        [Theory]
        [InlineData(0, "txtMaxDP", "0", "Max. DP must be a number greater than 0.")]
        [InlineData(0, "txtSpecificGravity", "0.9", "Specific Gravity must be a number from 0.554 to 0.87.")]
        [InlineData(0, "txtFlowingPressure", "40001", "Pressure must be a number from 7 to 40000.")]
        [InlineData(5, "txtBasePreasure", "7", "Base Pressure must be a number not lower than 7.25.")]
        [InlineData(5, "txtBaseTemperature", "303", "Base temperature must be a number from -58 to 302.")]
        [InlineData(0, "txtConeOD", "0.8150", "Cone OD must be lower than Pipe ID.")]
        public void ValidationRejectsEntriesOutOfTheirRange(int fluid, string box, string entry, string message)
        {
            using (FormDriver ui = new FormDriver())
            {
                ui.Set("cmbFluidType", fluid);
                ui.Set(box, entry);
                Assert.Equal(new[] { message }, ui.Click("buttonCalculate"));
                Assert.Equal(0, ui.GridRows > 0 ? ui.Grid(4, 1) : 0);
            }
        }
    }
}
