/*
 * Handles fluid selection, flow calculation, meter presets and the beta readout for the cone-meter
 * form. Choosing a fluid swaps the tab pages and points CurrentFluid at one fluid object. The
 * Calculate_* helpers then run that object's calculation and push densities and the
 * differential-pressure table to the display. Meter, ARC and length-unit choices fill pipe ID,
 * cone OD and discharge coefficient from fixed preset tables, and beta is recomputed whenever
 * either diameter text changes. The FluidTypeChange flag and CalculationExecuted state are shared
 * between the fluid and compressibility handlers, so a fluid change recalculates once, and only
 * after a first calculation has run.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Reporting.WinForms;
using SmartCone.Properties;

namespace SmartCone
{
    public partial class FormSmartCone : Form
    {
        /// <summary>
        /// Loads a fixed composition into the shared UserData.gas_components array and runs the
        /// detailed AGA 8 calculation on it. On success it shows the DP table in the selected DP
        /// and flow-rate units; on failure it returns false without showing a message.
        /// </summary>
        private bool Calculate_Air()
        {
            // Typical Air is mostly nitrogen and oxygen in the fluid mix
            UserData.gas_components[0] = 0.00;
            // The nonzero entries 78.04, 0.03, 21.00 and 0.93 add up to exactly 100.00, and every
            // other slot is written as zero explicitly so no value from a previous fluid stays
            // behind.
            UserData.gas_components[1] = 78.04;
            UserData.gas_components[2] = 0.03;
            UserData.gas_components[3] = 0.00;
            UserData.gas_components[4] = 0.00;
            UserData.gas_components[5] = 0.00;
            UserData.gas_components[6] = 0.00;
            UserData.gas_components[7] = 0.00;
            UserData.gas_components[8] = 0.00;
            UserData.gas_components[9] = 21.00;
            UserData.gas_components[10] = 0.00;
            UserData.gas_components[11] = 0.00;
            UserData.gas_components[12] = 0.00;
            UserData.gas_components[13] = 0.00;
            UserData.gas_components[14] = 0.00;
            UserData.gas_components[15] = 0.00;
            UserData.gas_components[16] = 0.00;
            UserData.gas_components[17] = 0.00;
            UserData.gas_components[18] = 0.00;
            UserData.gas_components[19] = 0.00;
            UserData.gas_components[20] = 0.93;
            // The calculation reads the array that was just filled, so all the assignments above
            // must happen before this call.
            if (Run_AGA8_Detail_Calculation(UserData.gas_components))
            {
                // The combo box indexes are cast straight to Units enums, so the item order in
                // cmbDPUnits and cmbFlowRateUnits must match the enum order.
                UpdateFlowResults(CurrentFluid.DP_Table((Units.DPUnits)cmbDPUnits.SelectedIndex, (Units.FlowrateUnits)cmbFlowRateUnits.SelectedIndex));
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Zeroes every gas-composition slot, then runs the steam calculation through CurrentFluid.
        /// On success it shows flowing and base density and the DP table; on failure it shows
        /// steam.failMessage in a message box and returns false.
        /// </summary>
        private bool Calculate_Steam()
        {
            // Steam has no fluid mix
            UserData.gas_components[0] = 0.00;
            // All 21 slots, 0 to 20, are cleared so a composition left by an earlier gas selection
            // does not stay in the shared UserData array.
            UserData.gas_components[1] = 0.00;
            UserData.gas_components[2] = 0.00;
            UserData.gas_components[3] = 0.00;
            UserData.gas_components[4] = 0.00;
            UserData.gas_components[5] = 0.00;
            UserData.gas_components[6] = 0.00;
            UserData.gas_components[7] = 0.00;
            UserData.gas_components[8] = 0.00;
            UserData.gas_components[9] = 0.00;
            UserData.gas_components[10] = 0.00;
            UserData.gas_components[11] = 0.00;
            UserData.gas_components[12] = 0.00;
            UserData.gas_components[13] = 0.00;
            UserData.gas_components[14] = 0.00;
            UserData.gas_components[15] = 0.00;
            UserData.gas_components[16] = 0.00;
            UserData.gas_components[17] = 0.00;
            UserData.gas_components[18] = 0.00;
            UserData.gas_components[19] = 0.00;
            UserData.gas_components[20] = 0.00;

            // CalculateSteamFlow is called through CurrentFluid while the failure text below is
            // read from the steam field; UpdateFluidTypeTabs makes them the same object when fluid
            // index 3 is selected.
            if (CurrentFluid.CalculateSteamFlow())
            {
                // "0.########" prints at least one integer digit and up to eight decimals with
                // trailing zeros dropped, so 1.2500 shows as 1.25.
                txtFlowingDensity.Text = String.Format("{0:0.########}", CurrentFluid.getFlowDensity());
                txtBaseDensity.Text = String.Format("{0:0.########}", CurrentFluid.getBaseDensity());
                UpdateFlowResults(CurrentFluid.DP_Table((Units.DPUnits)cmbDPUnits.SelectedIndex, (Units.FlowrateUnits)cmbFlowRateUnits.SelectedIndex));
            }
            else
            {
                MessageBox.Show(steam.failMessage);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Paints the air DP table so that row index 4, the fifth row, is Gold and every other row
        /// is Khaki, in all columns except column 0, which keeps its default style.
        /// </summary>
        private void dataGridViewDifferenialPressureAir_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            //These double if's seem weird, but are needed to prevent an error that would otherwise occure when the user categorizes the table.

            if (e.ColumnIndex != 0)//Skip formating the first column
            {

                // Only the row index is tested, so after the user sorts the table the highlight
                // marks whatever row is now fifth, not the row that was fifth before.
                if (e.RowIndex == 4)//Format only the 5th row.
                {
                    e.CellStyle.BackColor = System.Drawing.Color.Gold;
                }
                else
                {
                    e.CellStyle.BackColor = System.Drawing.Color.Khaki;
                }
            }
        }

        /// <summary>
        /// Runs the hydrocarbon-liquid calculation on the liquid object and, on success, shows its
        /// densities and the DP table. On failure it shows liquid.failMessage and returns false.
        /// </summary>
        private bool Calculate_Liquid()
        {
            if (liquid.CalculateLiquidFlow())
            {
                txtFlowingDensity.Text = String.Format("{0:0.########}", liquid.getFlowDensity());
                txtBaseDensity.Text = String.Format("{0:0.########}", liquid.getBaseDensity());
                // The DP table comes from CurrentFluid, which UpdateFluidTypeTabs sets to liquid
                // for fluid index 4.
                UpdateFlowResults(CurrentFluid.DP_Table((Units.DPUnits)cmbDPUnits.SelectedIndex, (Units.FlowrateUnits)cmbFlowRateUnits.SelectedIndex));
            }
            else
            {
                MessageBox.Show(liquid.failMessage);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Follows the same steps as Calculate_Liquid but calls CalculateWaterFlow. Water and HC
        /// liquid share the one liquid object, which UpdateFluidTypeTabs assigns for both index 4
        /// and index 5.
        /// </summary>
        private bool Calculate_Water()
        {
            if (liquid.CalculateWaterFlow())
            {
                txtBaseDensity.Text = String.Format("{0:0.########}", liquid.getBaseDensity());
                txtFlowingDensity.Text = String.Format("{0:0.########}", liquid.getFlowDensity());
                UpdateFlowResults(CurrentFluid.DP_Table((Units.DPUnits)cmbDPUnits.SelectedIndex, (Units.FlowrateUnits)cmbFlowRateUnits.SelectedIndex));
            }
            else
            {
                MessageBox.Show(liquid.failMessage);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Applies the same highlighting rule as the air table: Gold on row 4, Khaki elsewhere, and
        /// column 0 untouched.
        /// </summary>
        private void differentialPreasureDataGridViewLiquid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            //These double if's seem weird, but are needed to prevent an error that would otherwise occure when the user categorizes the table.

            if (e.ColumnIndex != 0)//Skip formating the first column
            {

                if (e.RowIndex == 4)//Format only the 5th row.
                {
                    e.CellStyle.BackColor = System.Drawing.Color.Gold;
                }
                else
                {
                    e.CellStyle.BackColor = System.Drawing.Color.Khaki;
                }
            }
        }

        /// <summary>
        /// Clears all fluid tab pages, adds back only the pages for the selected fluid and points
        /// CurrentFluid at the matching object. The case labels follow the fluid combo index, not
        /// textual order.
        /// </summary>
        private void UpdateFluidTypeTabs()
        {
            // Clearing first means pages from the previous fluid never remain. For an index with
            // no case, such as -1, no page is added and CurrentFluid keeps its previous object.
            tabFluids.TabPages.Clear();
            switch (cmbFluidType.SelectedIndex)
            {
                case 0: //Natural Gas - Typical
                    CurrentFluid = naturalGasTypical;
                    tabFluids.TabPages.Add(TabGasTypical);
                    break;
                case 1: //Natural Gas - AGA 8 Detailed
                    // The AGA 8 detailed fluid is the only one that gets three tab pages.
                    CurrentFluid = naturalGasAGA8;
                    tabFluids.TabPages.Add(TabDetail);
                    tabFluids.TabPages.Add(TabGross1);
                    tabFluids.TabPages.Add(TabGross2);
                    break;
                case 2: //Air - Dry Typical
                    CurrentFluid = typicalAir;
                    tabFluids.TabPages.Add(TabAir);
                    break;
                case 4: //HC Liquid
                    CurrentFluid = liquid;
                    tabFluids.TabPages.Add(TabLiquid);
                    break;
                case 3: //Steam
                    CurrentFluid = steam;
                    tabFluids.TabPages.Add(TabSteam);
                    break;
                case 5: //Water
                    // Water reuses the liquid object, so switching between HC liquid and water
                    // keeps the same CurrentFluid instance and only the tab page differs.
                    CurrentFluid = liquid;
                    tabFluids.TabPages.Add(TabWater);
                    break;
            }
        }

        /// <summary>
        /// Swaps tabs and CurrentFluid for the chosen fluid and hands it the shared UserData. It
        /// then sets the compressibility type and input states for the new fluid and, if a
        /// calculation has already run, recalculates once.
        /// </summary>
        private void cmbFluid_SelectedIndexChanged(Object sender, EventArgs e)
        {
            UpdateFluidTypeTabs();
            // The new CurrentFluid receives the form's UserData object, so each fluid object works
            // on the same inputs, including the gas_components array the Calculate_* helpers
            // write.
            CurrentFluid.UserData = UserData;
            cmbFluidType.Focus();
            // Setting cmbFluidCompressibilityType.SelectedIndex raises its SelectedIndexChanged
            // handler when the index actually changes. While this flag is true that handler skips
            // its own recalculation, so only the one at the end of this method runs, after all
            // settings are in place.
            FluidTypeChange = true;
            // HC liquid (4) and water (5) use compressibility type 1; every other fluid uses type
            // 0.
            if ((cmbFluidType.SelectedIndex == 4) || (cmbFluidType.SelectedIndex == 5))
            {
                cmbFluidCompressibilityType.SelectedIndex = 1;
            }
            else
            {
                cmbFluidCompressibilityType.SelectedIndex = 0;
            }
            FluidTypeChange = false;

            // Steam, HC liquid and water have no flowing compressibility input, so the box is
            // disabled and emptied.
            if ((cmbFluidType.SelectedIndex == 3) ||
                (cmbFluidType.SelectedIndex == 4) ||
                (cmbFluidType.SelectedIndex == 5))
            {
                txtFlowingCompressibility.Enabled = false;
                txtFlowingCompressibility.Text = "";
            }
            else
            {
                txtFlowingCompressibility.Enabled = true;
                // For the two natural-gas entries and air, the shown value is read from the
                // naturalGasAGA8 object whichever of them CurrentFluid now is.
                txtFlowingCompressibility.Text = String.Format("{0:0.########}", naturalGasAGA8.getFlowingCompressibility());
            }

            // Only HC liquid shows the two advanced labels and disables the override group box.
            if (cmbFluidType.SelectedIndex == 4)
            {
                labelAdvanced1.Visible = true;
                labelAdvanced2.Visible = true;
                groupBoxOverrides.Enabled = false;
            }
            else
            {
                labelAdvanced1.Visible = false;
                labelAdvanced2.Visible = false;
                groupBoxOverrides.Enabled = true;
            }

            // Before the first calculation nothing is recalculated, so changing the fluid only
            // changes the form layout.
            if (CalculationExecuted)
            {
                if (!DoCalculations())
                {
                    // If the recalculation fails, the fluid's results are cleared and the
                    // densities, the compressibility (when enabled) and the DP table are redrawn
                    // from those cleared values. This keeps the previous fluid's results from
                    // staying on screen.
                    CurrentFluid.ClearResults();
                    txtFlowingDensity.Text = String.Format("{0:0.########}", CurrentFluid.getFlowDensity());
                    txtBaseDensity.Text = String.Format("{0:0.########}", CurrentFluid.getBaseDensity());
                    if (txtFlowingCompressibility.Enabled)
                    {
                        txtFlowingCompressibility.Text = String.Format("{0:0.########}", CurrentFluid.getFlowingCompressibility());
                    }
                    UpdateFlowResults(CurrentFluid.DP_Table((Units.DPUnits)cmbDPUnits.SelectedIndex, (Units.FlowrateUnits)cmbFlowRateUnits.SelectedIndex));
                }
            }
        }

        /// <summary>
        /// Changing flow-rate units only reruns the calculation after one has run. The return value
        /// is ignored, so a failure leaves the display as DoCalculations left it.
        /// </summary>
        private void cmbFlowRateUnits_SelectedIndexChanged(Object sender, EventArgs e)
        {
            if (CalculationExecuted)
            {
                DoCalculations();
            }
        }
        /// <summary>
        /// Copies the cmbLengthUnits text into the cone OD unit label, then refills the preset pipe
        /// ID and cone OD for that unit.
        /// </summary>
        private void cmbPipeIDUnits_SelectedIndexChanged(Object sender, EventArgs e)
        {
            txtConeODUnits.Text = cmbLengthUnits.Text;
            setIdOd();
        }

        /// <summary>
        /// The override box and its unit combo are enabled together and track the check box state.
        /// </summary>
        private void chkFlowDensityOverrideEnable_CheckedChanged(Object sender, EventArgs e)
        {
            bool OverrideEnabled = chkFlowDensityOverrideEnable.Checked;
            txtFlowDensityOverride.Enabled = OverrideEnabled;
            cmbFlowDensityOverrideUnits.Enabled = OverrideEnabled;
        }

        private void chkBaseDensityOverrideEnable_CheckedChanged(Object sender, EventArgs e)
        {
            bool OverrideEnabled = chkBaseDensityOverrideEnable.Checked;
            txtBaseDensityOverride.Enabled = OverrideEnabled;
            cmbBaseDensityOverrideUnits.Enabled = OverrideEnabled;
        }

        /// <summary>
        /// Disabling timer1 on its first tick makes the splash hide only once.
        /// </summary>
        private void SplashTime_Tick(Object sender, EventArgs e)
        {
            Splash.Hide();
            timer1.Enabled = false;
        }
        private void buttonNew_Click(Object sender, EventArgs e)
        {
            NewConeFile();
        }
        /// <summary>
        /// Application.Restart closes the application and starts a new instance, so "new" discards
        /// all current inputs and results instead of resetting fields one by one.
        /// </summary>
        private void NewConeFile()
        {
            System.Windows.Forms.Application.Restart();
        }
        /// <summary>
        /// Computes beta = sqrt(D² − d²) / D from the pipe ID D and the cone OD d and shows it with
        /// four decimals. It shows "N/A" when either text fails to parse, when D is not positive,
        /// or when D is not greater than d. Example: D = 5 and d = 3 give sqrt(25 − 9) / 5 = 4 / 5,
        /// shown as "0.8000".
        /// </summary>
        private void UpdateBeta()
        {
            double pipeID = 0.00;
            double coneOD = 0.00;
            double Beta = 0.00;
            bool allOK = false;

            try
            {
                pipeID = Convert.ToDouble(txtPipeID.Text);
                allOK = true;
            }
            catch (Exception)
            {
                allOK = false;
            }

            if (allOK)
            {
                try
                {
                    coneOD = Convert.ToDouble(txtConeOD.Text);
                    allOK = true;
                }
                catch (Exception)
                {
                    allOK = false;
                }

                if (allOK)
                {
                    // For a non-negative cone OD, pipeID > coneOD keeps D² − d² positive, and
                    // pipeID > 0 keeps the division defined.
                    if ((pipeID > 0) && (pipeID > coneOD))
                    {
                        Beta = System.Math.Sqrt((System.Math.Pow(pipeID, 2) - System.Math.Pow(coneOD, 2))) / pipeID;
                        // "#,0.0000" gives four decimals plus a group separator, so 0.61130
                        // displays as 0.6113.
                        lblBeta.Text = Beta.ToString("#,0.0000");
                        return;
                    }
                    else
                    {
                        lblBeta.Text = "N/A";
                        return;
                    }
                }
            }
            // Reached only when one of the two parses failed, so beta reads "N/A".
            lblBeta.Text = "N/A";
        }

        /// <summary>
        /// Both diameter text fields call UpdateBeta, so beta follows every keystroke as well as
        /// each preset value written by setIdOd.
        /// </summary>
        private void txtPipeID_TextChanged(Object sender, EventArgs e)
        {
            UpdateBeta();
        }

        private void txtConeOD_TextChanged(Object sender, EventArgs e)
        {
            UpdateBeta();
        }
        private void openToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            OpenConeFile();
        }
        private void newToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            NewConeFile();
        }
        private void saveToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            SaveConeFile();
        }
        private void exitToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            System.Windows.Forms.Application.Exit();
        }

        private void aboutToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            // The "00" padding turns 2 into "02", giving "Version 1.02.56".
            string SmartConeVersion = String.Format("Version {0}.{1:00}.{2:00}", 1, 2, 56);
            FormAbout frmAbout = new FormAbout(SmartConeVersion);
            // ShowDialog with this form as owner blocks input to the main form until the About box
            // closes.
            frmAbout.ShowDialog(this);
        }

        /// <summary>
        /// Recalculates when the compressibility type changes, except while
        /// cmbFluid_SelectedIndexChanged is setting it (FluidTypeChange true) or before the first
        /// calculation. A failed run clears and redraws the results the same way the fluid handler
        /// does.
        /// </summary>
        private void cmbFluidCompressibilityType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!FluidTypeChange && CalculationExecuted)
            {
                if (!DoCalculations())
                {
                    CurrentFluid.ClearResults();
                    txtFlowingDensity.Text = String.Format("{0:0.########}", CurrentFluid.getFlowDensity());
                    txtBaseDensity.Text = String.Format("{0:0.########}", CurrentFluid.getBaseDensity());
                    if (txtFlowingCompressibility.Enabled)
                    {
                        txtFlowingCompressibility.Text = String.Format("{0:0.########}", CurrentFluid.getFlowingCompressibility());
                    }
                    UpdateFlowResults(CurrentFluid.DP_Table((Units.DPUnits)cmbDPUnits.SelectedIndex, (Units.FlowrateUnits)cmbFlowRateUnits.SelectedIndex));
                }
            }
        }

        /// <summary>
        /// Fills txtPipeID and txtConeOD from fixed tables keyed by length unit (0 or 1), meter and
        /// ARC selection. Meter and ARC indexes without a case fall to the default entry, while a
        /// length unit other than 0 or 1 leaves both fields unchanged.
        /// </summary>
        private void setIdOd()
        {
            //Set the pipe ID for preset meters
            switch (cmbLengthUnits.SelectedIndex)
            {
                case 0: //inch
                    // Meter index 0 and any unlisted index take the default value.
                    switch (cmbMeter.SelectedIndex)
                    {
                        case 1: //19% Micro
                            txtPipeID.Text = "1.9765";
                            break;
                        case 2: //23% Micro
                            txtPipeID.Text = "2.3250";
                            break;
                        case 3: //39.3% Micro
                            txtPipeID.Text = "3.6170";
                            break;
                        default: //8% Micro
                            txtPipeID.Text = "0.8150";
                            break;
                    }
                    break;
                case 1: //mm
                    switch (cmbMeter.SelectedIndex)
                    {
                        case 1: //19% Micro
                            txtPipeID.Text = "50.2033";
                            break;
                        case 2: //23% Micro
                            txtPipeID.Text = "59.0552";
                            break;
                        case 3: //39.3% Micro
                            txtPipeID.Text = "91.8722";
                            break;
                        default: //8% Micro
                            txtPipeID.Text = "20.7011";
                            break;
                    }
                    break;
            }
            //Set the cone outer diameter for preset meters and ARC selections

            switch (cmbLengthUnits.SelectedIndex)
            {
                case 0: //inch
                    switch (cmbMeter.SelectedIndex)
                    {
                        case 1: //19% Micro
                            // ARC index 0 and any unlisted ARC index take the default value.
                            switch (cmbARCSelection.SelectedIndex)
                            {
                                case 1: //{1,3} ARC_19
                                    txtConeOD.Text = "1.679";
                                    break;
                                case 2: //{1,3} ARC_25
                                    txtConeOD.Text = "1.800";
                                    break;
                                default: //{1,3} ARC_12
                                    txtConeOD.Text = "1.560";
                                    break;
                            }
                            break;
                        case 2: //23% Micro
                            switch (cmbARCSelection.SelectedIndex)
                            {
                                case 1: //{1,3} ARC_19
                                    txtConeOD.Text = "2.001";
                                    break;
                                case 2: //{1,3} ARC_25
                                    txtConeOD.Text = "2.139";
                                    break;
                                default: //{1,3} ARC_12
                                    txtConeOD.Text = "1.840";
                                    break;
                            }
                            break;
                        case 3: //39.3% Micro
                            switch (cmbARCSelection.SelectedIndex)
                            {
                                case 1: //{1,3} ARC_19
                                    txtConeOD.Text = "3.155";
                                    break;
                                case 2: //{1,3} ARC_25
                                    txtConeOD.Text = "3.235";
                                    break;
                                default: //{1,3} ARC_12
                                    txtConeOD.Text = "2.901";
                                    break;
                            }
                            break;
                        default: //8% Micro
                            switch (cmbARCSelection.SelectedIndex)
                            {
                                case 1: //{1,3} ARC_19
                                    txtConeOD.Text = "0.709";
                                    break;
                                case 2: //{1,3} ARC_25
                                    txtConeOD.Text = "0.758";
                                    break;
                                default: //{1,3} ARC_12
                                    txtConeOD.Text = "0.652";
                                    break;
                            }
                            break;
                    }
                    break;
                case 1: //mm
                    switch (cmbMeter.SelectedIndex)
                    {
                        case 1: //19% Micro
                            switch (cmbARCSelection.SelectedIndex)
                            {
                                case 1: //{1,3} ARC_19
                                    txtConeOD.Text = "42.6468";
                                    break;
                                case 2: //{1,3} ARC_25
                                    txtConeOD.Text = "45.7202";
                                    break;
                                default: //{1,3} ARC_12
                                    txtConeOD.Text = "39.6242";
                                    break;
                            }
                            break;
                        case 2: //23% Micro
                            switch (cmbARCSelection.SelectedIndex)
                            {
                                case 1: //{1,3} ARC_19
                                    txtConeOD.Text = "50.8256";
                                    break;
                                case 2: //{1,3} ARC_25
                                    txtConeOD.Text = "54.3308";
                                    break;
                                default: //{1,3} ARC_12
                                    txtConeOD.Text = "46.7362";
                                    break;
                            }
                            break;
                        case 3: //39.3% Micro
                            switch (cmbARCSelection.SelectedIndex)
                            {
                                case 1: //{1,3} ARC_19
                                    txtConeOD.Text = "80.1373";
                                    break;
                                case 2: //{1,3} ARC_25
                                    txtConeOD.Text = "82.1693";
                                    break;
                                default: //{1,3} ARC_12
                                    txtConeOD.Text = "73.6857";
                                    break;
                            }
                            break;
                        default: //8% Micro
                            switch (cmbARCSelection.SelectedIndex)
                            {
                                case 1: //{1,3} ARC_19
                                    txtConeOD.Text = "18.0087";
                                    break;
                                case 2: //{1,3} ARC_25
                                    txtConeOD.Text = "19.2533";
                                    break;
                                default: //{1,3} ARC_12
                                    txtConeOD.Text = "16.5609";
                                    break;
                            }
                            break;
                    }
                    break;
            }
        }
        /// <summary>
        /// Sets the discharge coefficient for the selected meter and ARC and makes the box
        /// read-only. For meter index 0 or any unlisted index the box is made editable instead.
        /// </summary>
        private void setDischargeCoefficient()
        {
            //Setup the coeficient for preset meters 
            switch (cmbMeter.SelectedIndex)
            {
                case 1: //19% Micro
                    switch (cmbARCSelection.SelectedIndex)
                    {
                        case 1: //{1,3} ARC_19
                            txtDischargeCoeff.ReadOnly = true;
                            txtDischargeCoeff.Text = "0.9414";
                            break;
                        case 2: //{1,3} ARC_25
                            txtDischargeCoeff.ReadOnly = true;
                            txtDischargeCoeff.Text = "0.9813";
                            break;
                        default: //{1,3} ARC_12
                            txtDischargeCoeff.ReadOnly = true;
                            txtDischargeCoeff.Text = "0.9184";
                            break;
                    }
                    break;
                case 2: //23% Micro
                    switch (cmbARCSelection.SelectedIndex)
                    {
                        case 1: //{1,3} ARC_19
                            txtDischargeCoeff.ReadOnly = true;
                            txtDischargeCoeff.Text = "0.9174";
                            break;
                        case 2: //{1,3} ARC_25
                            txtDischargeCoeff.ReadOnly = true;
                            txtDischargeCoeff.Text = "0.8778";
                            break;
                        default: //{1,3} ARC_12
                            txtDischargeCoeff.ReadOnly = true;
                            txtDischargeCoeff.Text = "0.9062";
                            break;
                    }
                    break;
                case 3: //39.3& Micro
                    switch (cmbARCSelection.SelectedIndex)
                    {
                        case 1: //{1,3} ARC_19
                            txtDischargeCoeff.ReadOnly = true;
                            txtDischargeCoeff.Text = "0.9534";
                            break;
                        case 2: //{1,3} ARC_25
                            txtDischargeCoeff.ReadOnly = true;
                            txtDischargeCoeff.Text = "0.9434";
                            break;
                        default: //{1,3} ARC_12
                            txtDischargeCoeff.ReadOnly = true;
                            txtDischargeCoeff.Text = "0.9096";
                            break;
                    }
                    break;
                default: //Custom
                    // The box is cleared only when it was read-only, that is, when leaving a
                    // preset. A coefficient typed for a custom meter therefore survives later ARC
                    // changes that call this method again.
                    if (txtDischargeCoeff.ReadOnly)
                    {
                        //Only change this if there not currently enabled.
                        txtDischargeCoeff.ReadOnly = false;
                        txtDischargeCoeff.Text = "";
                    }
                    break;
            }
        }
        /// <summary>
        /// Both handlers set the pipe ID and cone OD first, then the coefficient; neither step
        /// reads the other's output, only the current combo selections.
        /// </summary>
        private void cmbARCSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            setIdOd();
            setDischargeCoefficient();
        }

        private void cmbMeter_SelectedIndexChanged(object sender, EventArgs e)
        {
            setIdOd();
            setDischargeCoefficient();
        }

        /////////////////////////////////////
        /// Clean up any resources being used
        /////////////////////////////////////
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components and can be null. It is disposed only on
            // explicit disposal (disposing true), never on a finalizer call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
