using System.IO;
using Xunit;

namespace SmartCone.Tests
{
    public class ConeFileTests
    {
        [Fact]
        public void SavedEntriesOpenAgainAndCalculateTheSame()
        {
            string path = Path.GetTempFileName(), again = Path.GetTempFileName();
            using (FormDriver saved = new FormDriver())
            using (FormDriver opened = new FormDriver())
            {
                saved.Set("cmbFluidType", 5);
                saved.Set("cmbLengthUnits", 1);
                saved.Set("cmbMeter", 2);
                saved.Set("cmbARCSelection", 2);
                saved.Set("cmbDensityUnits", 0);
                saved.Set("txtFlowingTemperature", "70");
                saved.Set("textBoxCustomerName", "Prairie Gas");
                saved.Set("chkBaseDensityOverrideEnable", true);
                saved.Set("txtBaseDensityOverride", "990");
                saved.Click("buttonCalculate");
                saved.Call("WriteConeFile", path);

                opened.Call("ReadConeFile", path);
                opened.Call("WriteConeFile", again);
                Assert.Equal(File.ReadAllText(path), File.ReadAllText(again));
                Assert.Contains("cmbFluidType=5", File.ReadAllLines(path));
                Assert.Equal("Water", opened.Get<System.Windows.Forms.TabControl>("tabFluids").SelectedTab.Text);

                opened.Click("buttonCalculate");
                Assert.Equal(saved.Text("txtFlowingDensity"), opened.Text("txtFlowingDensity"));
                Assert.Equal("990", opened.Text("txtBaseDensity"));
                Assert.Equal(saved.Grid(4, 1), opened.Grid(4, 1));
            }
        }

        [Fact]
        public void CustomMeterOpensWithItsTypedSizes()
        {
            string path = Path.GetTempFileName();
            using (FormDriver saved = new FormDriver())
            using (FormDriver opened = new FormDriver())
            {
                saved.Set("cmbMeter", 4);
                saved.Set("txtPipeID", "3");
                saved.Set("txtConeOD", "2.5");
                saved.Set("txtDischargeCoeff", "0.8");
                saved.Call("WriteConeFile", path);

                opened.Call("ReadConeFile", path);
                Assert.Equal("3", opened.Text("txtPipeID"));
                Assert.Equal("2.5", opened.Text("txtConeOD"));
                Assert.Equal("0.8", opened.Text("txtDischargeCoeff"));
            }
        }
    }
}
