/*
 * Runs a WinForms window for sizing a cone flow meter. Calculate and Report both go through
 * DoCalculations, which calls UpdateUserData to validate every entry into the shared UserData and
 * then calls one Calculate_* method picked by the fluid type index. The chosen method fills the
 * density and compressibility boxes and hands CurrentFluid's DP table to UpdateFlowResults for the
 * grid. When validation or a calculation fails, the stored results are cleared and shown instead.
 * Entries can also be saved to and loaded from .cone text files of Name=value lines, found by
 * reflection over the form's control fields.
 */
using System;
using SmartCone;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace SmartCone
{
    public partial class FormSmartCone : Form
    {
        // How ValidateUserEntry checks a value: above 0, within min..max, or not below min.
        private enum RangeType { POSITIVE, FULL_RANGE, LOW_RANGE };

        /// <summary>
        /// Holds the validated entries. UpdateUserData writes into it field by field and stops at
        /// the first bad entry, so after a failure it holds a mix of new and earlier values.
        /// </summary>
        private UserDataClass UserData = new UserDataClass();
        /// <summary>
        /// The fluid object that the DP table, the cleared results and the generic gas calculation
        /// are read from. It is assigned outside the code here (see the constructor summary) and
        /// must be set before Calculate or Report is used.
        /// </summary>
        private FluidClass CurrentFluid;
        /// <summary>
        /// Each fluid kind keeps one calculator instance for the form's lifetime. Report reuses the
        /// same instance that the last calculation filled.
        /// </summary>
        private NaturalGasTypical naturalGasTypical = new NaturalGasTypical();
        private NaturalGasAGA8 naturalGasAGA8 = new NaturalGasAGA8();
        private TypicalAir typicalAir = new TypicalAir();
        private Steam steam = new Steam();
        private Liquid liquid = new Liquid();
        /// <summary>
        /// Becomes true only after a full validation and calculation succeed. ReadConeFile resets
        /// it to false because the loaded entries have not been calculated yet.
        /// </summary>
        private bool CalculationExecuted = false;
        private bool FluidTypeChange = false;
        /// <summary>
        /// Index of the density unit that the two density boxes are currently written in. The
        /// density unit handler converts from this unit and then updates it.
        /// </summary>
        private int previousDensityUnitsIndex = 0;

        /// <summary>
        /// Selects the first meter, ARC and fluid and US units, so that the handlers set the current
        /// fluid, the presets, Beta and the discharge coefficient; the splash covers the window until
        /// the timer hides it.
        /// </summary>
        public FormSmartCone()
        {
            InitializeComponent();
            cmbLengthUnits.SelectedIndex = (int)Units.LenghtUnits.INCH;
            cmbMeter.SelectedIndex = 0;
            cmbARCSelection.SelectedIndex = 0;
            cmbDPUnits.SelectedIndex = (int)Units.DPUnits.INCH;
            cmbPressureUnits.SelectedIndex = (int)Units.PressureUnits.PSIA;
            cmbBasePressureUnits.SelectedIndex = (int)Units.PressureUnits.PSIA;
            cmbAtmUnits.SelectedIndex = (int)Units.PressureUnits.PSIA;
            cmbTemperatureUnits.SelectedIndex = (int)Units.TemperatureUnits.DEG_F;
            cmbTempBaseUnits.SelectedIndex = (int)Units.TemperatureUnits.DEG_F;
            cmbViscosityUnits.SelectedIndex = (int)Units.ViscosityUnits.CP;
            cmbHeatValUnits.SelectedIndex = (int)Units.HeatValUnits.BTU_FT3;
            cmbFlowRateUnits.SelectedIndex = (int)Units.FlowrateUnits.MSCFD;
            cmbDensityUnits.SelectedIndex = (int)Units.DensityUnits.LBM_FT3;
            cmbFlowDensityOverrideUnits.SelectedIndex = 0;
            cmbBaseDensityOverrideUnits.SelectedIndex = 0;
            cmbFlowDensityOverrideUnitsLiquid.SelectedIndex = 0;
            cmbBaseDensityOverrideUnitsLiquid.SelectedIndex = 0;
            cmbFluidType.SelectedIndex = 0;
            Splash.BringToFront();
        }

        /// <summary>
        /// Copies the form's entries into UserData and returns false at the first invalid one,
        /// after the validator has shown a message and focused the box. The order matters:
        /// atmospheric pressure is validated before the fluid-specific checks because the pressure
        /// limits are computed with it. Fluid indexes: 0 typical gas, 1 AGA8, 2 air, 3 steam, 4
        /// liquid, 5 water.
        /// </summary>
        private bool UpdateUserData()
        {
            double minVal, maxVal;

            UserData.Customer = textBoxCustomerName.Text;
            UserData.Location = textBoxLocation.Text;
            UserData.Tag_number = textBoxTagNumber.Text;
            UserData.report_date = dateTimePickerCustomer.Value;
            // The meter combo is zero-based, but UserData.meter is one-based, so the first entry
            // becomes meter 1.
            UserData.meter = cmbMeter.SelectedIndex + 1;
            UserData.D_unit = (Units.LenghtUnits)cmbLengthUnits.SelectedIndex;
            UserData.Pf_unit = (Units.PressureUnits)cmbPressureUnits.SelectedIndex;
            UserData.Tf_unit = (Units.TemperatureUnits)cmbTemperatureUnits.SelectedIndex;
            UserData.atmP_unit = (Units.PressureUnits)cmbAtmUnits.SelectedIndex;
            UserData.Pb_unit = (Units.PressureUnits)cmbBasePressureUnits.SelectedIndex;
            UserData.Tb_unit = (Units.TemperatureUnits)cmbTempBaseUnits.SelectedIndex;
            UserData.dp_unit = (Units.DPUnits)cmbDPUnits.SelectedIndex;
            UserData.u_unit = (Units.ViscosityUnits)cmbViscosityUnits.SelectedIndex;
            UserData.density_unit = (Units.DensityUnits)cmbDensityUnits.SelectedIndex;
            UserData.flow_unit = (Units.FlowrateUnits)cmbFlowRateUnits.SelectedIndex;
            UserData.Hu_unit = (Units.HeatValUnits)cmbHeatValUnits.SelectedIndex;

            // Liquid (index 4) always enables both density overrides and takes their units from
            // the liquid panel's own combos. Every other fluid, water included, follows the
            // advanced-tab check boxes and combos.
            if (cmbFluidType.SelectedIndex == 4)
            {
                UserData.FlowDensityOverrideEnable = true;
                UserData.BaseDensityOverrideEnable = true;
                UserData.FlowDensityOverrideUnits = (Units.DensityUnits)cmbFlowDensityOverrideUnitsLiquid.SelectedIndex;
                UserData.BaseDensityOverrideUnits = (Units.DensityUnits)cmbBaseDensityOverrideUnitsLiquid.SelectedIndex;
            }
            else
            {
                UserData.FlowDensityOverrideEnable = chkFlowDensityOverrideEnable.Checked;
                UserData.BaseDensityOverrideEnable = chkBaseDensityOverrideEnable.Checked;
                UserData.FlowDensityOverrideUnits = (Units.DensityUnits)cmbFlowDensityOverrideUnits.SelectedIndex;
                UserData.BaseDensityOverrideUnits = (Units.DensityUnits)cmbBaseDensityOverrideUnits.SelectedIndex;
            }

            if (!ValidateUserEntry(txtMaxDP, "Max. DP", ref UserData.max_dp, RangeType.POSITIVE)) return false;

            if (!ValidateUserEntry(txtPipeID, "Pipe ID", ref UserData.D, RangeType.POSITIVE)) return false;

            if (!ValidateUserEntry(txtConeOD, "Cone OD", ref UserData.d, RangeType.POSITIVE)) return false;

            // Both sizes were already checked to be positive. Equal values are rejected as well,
            // so a 4 inch pipe with a 4 inch cone fails here.
            if (UserData.D <= UserData.d)
            {
                MessageBox.Show("Cone OD must be lower than Pipe ID.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtPipeID.SelectAll();
                txtPipeID.Focus();
                return false;
            }

            if (!ValidateUserEntry(txtDischargeCoeff, "Discharge Coefficient", ref UserData.Cd, RangeType.POSITIVE)) return false;

            // Atmospheric pressure must lie between 0.5 and 1.1 bar, expressed in the selected
            // unit and rounded to 2 decimals. In psia this gives 7.25 to 15.95.
            minVal = Math.Round(Units.ConvertPressure(0.5, Units.PressureUnits.BARA, UserData.atmP_unit), 2);
            maxVal = Math.Round(Units.ConvertPressure(1.1, Units.PressureUnits.BARA, UserData.atmP_unit), 2);
            if (!ValidateUserEntry(txtAtmosphericPreassure, "Atmospheric Pressure", ref UserData.atmP, RangeType.FULL_RANGE, minVal, maxVal)) return false;

            // This value, in MPa, is passed as the fourth argument of every base and flowing
            // pressure limit conversion below.
            double atm_pressure = Units.ConvertPressure(UserData.atmP, (Units.PressureUnits)cmbAtmUnits.SelectedIndex, Units.PressureUnits.MPAA, 0.0);

            if (!ValidateUserEntry(txtIsentropicExponent, "Isentropic Exponent", ref UserData.k, RangeType.POSITIVE)) return false;
            switch (cmbFluidType.SelectedIndex)
            {
                case 0:
                case 1:
                case 2:
                    // The natural gas range does not hold for air, whose specific gravity is 1.
                    if (!ValidateUserEntry(txtSpecificGravity, "Specific Gravity", ref UserData.Gas_SG, (cmbFluidType.SelectedIndex == 2) ? RangeType.POSITIVE : RangeType.FULL_RANGE, 0.554, 0.87)) return false;

                    // For the gas fluids, base pressure must lie between 7.25 and 40000 psia,
                    // converted to the base pressure unit and rounded to 3 decimals. A negative
                    // converted minimum is raised to 0.
                    minVal = Math.Round(Units.ConvertPressure(7.25, Units.PressureUnits.PSIA, UserData.Pb_unit, atm_pressure), 3);
                    maxVal = Math.Round(Units.ConvertPressure(40000.0, Units.PressureUnits.PSIA, UserData.Pb_unit, atm_pressure), 3);
                    if (minVal < 0.0) minVal = 0.0;
                    if (!ValidateUserEntry(txtBasePreasure, "Base Pressure", ref UserData.Pb, RangeType.FULL_RANGE, minVal, maxVal)) return false;

                    if (minVal < 0.0) minVal = 0.0;
                    // The flowing pressure limits use the same psia bounds but are rounded to
                    // whole numbers. In psia the accepted range is therefore 7 to 40000, not 7.25.
                    minVal = Math.Round(Units.ConvertPressure(7.25, Units.PressureUnits.PSIA, UserData.Pf_unit, atm_pressure), 0);
                    maxVal = Math.Round(Units.ConvertPressure(40000.0, Units.PressureUnits.PSIA, UserData.Pf_unit, atm_pressure), 0);
                    if (!ValidateUserEntry(txtFlowingPressure, "Pressure", ref UserData.Pf, RangeType.FULL_RANGE, minVal, maxVal)) return false;

                    // Gas temperatures must lie between -200 and 760 °F, rounded to whole degrees.
                    // In °C that gives -129 to 404.
                    minVal = Math.Round(Units.ConvertTemperature(-200.00, Units.TemperatureUnits.DEG_F, UserData.Tb_unit));
                    maxVal = Math.Round(Units.ConvertTemperature(760.0, Units.TemperatureUnits.DEG_F, UserData.Tb_unit));
                    if (!ValidateUserEntry(txtBaseTemperature, "Base temperature", ref UserData.Tb, RangeType.FULL_RANGE, minVal, maxVal)) return false;

                    minVal = Math.Round(Units.ConvertTemperature(-200.00, Units.TemperatureUnits.DEG_F, UserData.Tf_unit));
                    maxVal = Math.Round(Units.ConvertTemperature(760.0, Units.TemperatureUnits.DEG_F, UserData.Tf_unit));
                    if (!ValidateUserEntry(txtFlowingTemperature, "Flow temperature", ref UserData.Tf, RangeType.FULL_RANGE, minVal, maxVal)) return false;
                    break;

                case 3: // Steam
                    if (!ValidateUserEntry(txtSpecificGravity, "Specific Gravity", ref UserData.Gas_SG, RangeType.POSITIVE)) return false;

                    // Steam temperatures must lie between 273.15 and 2273.15 K (0 to 2000 °C), in
                    // the selected unit and rounded to 2 decimals.
                    minVal = Math.Round(Units.ConvertTemperature(273.15, Units.TemperatureUnits.DEG_K, UserData.Tb_unit), 2);
                    maxVal = Math.Round(Units.ConvertTemperature(2273.15, Units.TemperatureUnits.DEG_K, UserData.Tb_unit), 2);
                    if (!ValidateUserEntry(txtBaseTemperature, "Base temperature", ref UserData.Tb, RangeType.FULL_RANGE, minVal, maxVal)) return false;

                    minVal = Math.Round(Units.ConvertTemperature(273.15, Units.TemperatureUnits.DEG_K, UserData.Tf_unit), 2);
                    maxVal = Math.Round(Units.ConvertTemperature(2273.15, Units.TemperatureUnits.DEG_K, UserData.Tf_unit), 2);
                    if (!ValidateUserEntry(txtFlowingTemperature, "Flow temperature", ref UserData.Tf, RangeType.FULL_RANGE, minVal, maxVal)) return false;

                    // Tb has already been validated, so it can select the pressure ceiling. Up to
                    // 1073.15 K (800 °C) base pressure may reach 100 MPa; above that it may reach
                    // only 10 MPa. For example, Tb = 900 °C caps Pb at 10 MPa in the chosen unit.
                    double _maxSteamBaseTemp = Math.Round(Units.ConvertTemperature(1073.15, Units.TemperatureUnits.DEG_K, UserData.Tb_unit), 2);
                    minVal = Math.Round(Units.ConvertPressure(7.25, Units.PressureUnits.PSIA, UserData.Pb_unit, atm_pressure), 3);
                    if (minVal < 0.0) minVal = 0.0;

                    if (UserData.Tb <= _maxSteamBaseTemp)
                    {
                        maxVal = Math.Round(Units.ConvertPressure(100.0, Units.PressureUnits.MPAA, UserData.Pb_unit, atm_pressure), 3);
                        if (!ValidateUserEntry(txtBasePreasure, "Base Pressure", ref UserData.Pb, RangeType.FULL_RANGE, minVal, maxVal)) return false;
                    }
                    else
                    {
                        maxVal = Math.Round(Units.ConvertPressure(10.0, Units.PressureUnits.MPAA, UserData.Pb_unit, atm_pressure), 3);
                        if (!ValidateUserEntry(txtBasePreasure, "Base Pressure", ref UserData.Pb, RangeType.FULL_RANGE, minVal, maxVal)) return false;
                    }

                    // The same 1073.15 K split is applied to the flowing temperature, and it picks
                    // the 100 MPa or 10 MPa ceiling for the flowing pressure.
                    double _maxSteamFlowTemp = Math.Round(Units.ConvertTemperature(1073.15, Units.TemperatureUnits.DEG_K, UserData.Tf_unit), 2);
                    minVal = Math.Round(Units.ConvertPressure(7.25, Units.PressureUnits.PSIA, UserData.Pf_unit, atm_pressure), 3);
                    if (minVal < 0.0) minVal = 0.0;
                    if (UserData.Tf <= _maxSteamFlowTemp)
                    {
                        maxVal = Math.Round(Units.ConvertPressure(100.0, Units.PressureUnits.MPAA, UserData.Pf_unit, atm_pressure), 3);
                        if (!ValidateUserEntry(txtFlowingPressure, "Flow Pressure", ref UserData.Pf, RangeType.FULL_RANGE, minVal, maxVal)) return false;
                    }
                    else
                    {
                        maxVal = Math.Round(Units.ConvertPressure(10.0, Units.PressureUnits.MPAA, UserData.Pf_unit, atm_pressure), 3);
                        if (!ValidateUserEntry(txtFlowingPressure, "Flow Pressure", ref UserData.Pf, RangeType.FULL_RANGE, minVal, maxVal)) return false;
                    }
                    break;

                case 4: // Liquid
                    if (!ValidateUserEntry(txtSpecificGravity, "Specific Gravity", ref UserData.Gas_SG, RangeType.POSITIVE)) return false;

                    minVal = Math.Round(Units.ConvertPressure(7.25, Units.PressureUnits.PSIA, UserData.Pb_unit, atm_pressure), 3);
                    if (minVal < 0.0) minVal = 0.0;
                    // LOW_RANGE checks only the minimum. The maxVal passed here is whatever was
                    // left over and is never compared.
                    if (!ValidateUserEntry(txtBasePreasure, "Base Pressure", ref UserData.Pb, RangeType.LOW_RANGE, minVal, maxVal)) return false;

                    minVal = Math.Round(Units.ConvertPressure(7.25, Units.PressureUnits.PSIA, UserData.Pf_unit, atm_pressure), 3);
                    if (minVal < 0.0) minVal = 0.0;
                    if (!ValidateUserEntry(txtFlowingPressure, "Pressure", ref UserData.Pf, RangeType.LOW_RANGE, minVal, maxVal)) return false;

                    // Liquid temperatures must lie between -50 and 150 °C, rounded to whole
                    // degrees. In °F that gives -58 to 302.
                    minVal = Math.Round(Units.ConvertTemperature(-50.00, Units.TemperatureUnits.DEG_C, UserData.Tb_unit));
                    maxVal = Math.Round(Units.ConvertTemperature(150.0, Units.TemperatureUnits.DEG_C, UserData.Tb_unit));
                    if (!ValidateUserEntry(txtBaseTemperature, "Base temperature", ref UserData.Tb, RangeType.FULL_RANGE, minVal, maxVal)) return false;

                    minVal = Math.Round(Units.ConvertTemperature(-50.00, Units.TemperatureUnits.DEG_C, UserData.Tf_unit));
                    maxVal = Math.Round(Units.ConvertTemperature(150.0, Units.TemperatureUnits.DEG_C, UserData.Tf_unit));
                    if (!ValidateUserEntry(txtFlowingTemperature, "Flow temperature", ref UserData.Tf, RangeType.FULL_RANGE, minVal, maxVal)) return false;

                    // Liquid densities must lie between 100 and 1200 kg/m3, in the override's own
                    // unit and rounded to 1 decimal. In lbm/ft3 that gives 6.2 to 74.9.
                    minVal = Math.Round(Units.ConvertDensity(100.0, Units.DensityUnits.KG_M3, UserData.FlowDensityOverrideUnits), 1);
                    maxVal = Math.Round(Units.ConvertDensity(1200.0, Units.DensityUnits.KG_M3, UserData.FlowDensityOverrideUnits), 1);
                    if (!ValidateUserEntry(txtFlowDensityOverrideLiquid, "Flow Density Override", ref UserData.FlowDensityOverride, RangeType.FULL_RANGE, minVal, maxVal))
                    {
                        txtFlowDensityOverrideLiquid.SelectAll();
                        txtFlowDensityOverrideLiquid.Focus();
                        return false;
                    }

                    minVal = Math.Round(Units.ConvertDensity(100.0, Units.DensityUnits.KG_M3, UserData.BaseDensityOverrideUnits), 1);
                    maxVal = Math.Round(Units.ConvertDensity(1200.0, Units.DensityUnits.KG_M3, UserData.BaseDensityOverrideUnits), 1);
                    if (!ValidateUserEntry(txtBaseDensityOverrideLiquid, "Base Density Override", ref UserData.BaseDensityOverride, RangeType.FULL_RANGE, minVal, maxVal))
                    {
                        txtBaseDensityOverrideLiquid.SelectAll();
                        txtBaseDensityOverrideLiquid.Focus();
                        return false;
                    }
                    break;

                case 5: // Water
                    if (!ValidateUserEntry(txtSpecificGravity, "Specific Gravity", ref UserData.Gas_SG, RangeType.POSITIVE)) return false;

                    minVal = Math.Round(Units.ConvertPressure(7.25, Units.PressureUnits.PSIA, UserData.Pb_unit, atm_pressure), 3);
                    if (minVal < 0.0) minVal = 0.0;
                    if (!ValidateUserEntry(txtBasePreasure, "Base Pressure", ref UserData.Pb, RangeType.LOW_RANGE, minVal, maxVal)) return false;

                    minVal = Math.Round(Units.ConvertPressure(7.25, Units.PressureUnits.PSIA, UserData.Pf_unit, atm_pressure), 3);
                    if (minVal < 0.0) minVal = 0.0;
                    if (!ValidateUserEntry(txtFlowingPressure, "Pressure", ref UserData.Pf, RangeType.LOW_RANGE, minVal, maxVal)) return false;

                    minVal = Math.Round(Units.ConvertTemperature(-50.00, Units.TemperatureUnits.DEG_C, UserData.Tb_unit));
                    maxVal = Math.Round(Units.ConvertTemperature(150.0, Units.TemperatureUnits.DEG_C, UserData.Tb_unit));
                    if (!ValidateUserEntry(txtBaseTemperature, "Base temperature", ref UserData.Tb, RangeType.FULL_RANGE, minVal, maxVal)) return false;

                    minVal = Math.Round(Units.ConvertTemperature(-50.00, Units.TemperatureUnits.DEG_C, UserData.Tf_unit));
                    maxVal = Math.Round(Units.ConvertTemperature(150.0, Units.TemperatureUnits.DEG_C, UserData.Tf_unit));
                    if (!ValidateUserEntry(txtFlowingTemperature, "Flow temperature", ref UserData.Tf, RangeType.FULL_RANGE, minVal, maxVal)) return false;
                    break;
            }

            // Viscosity is checked for every fluid after the fluid-specific entries, so a bad
            // viscosity is reported only once those entries are valid.
            if (!ValidateUserEntry(txtViscosity, "Viscosity", ref UserData.u, RangeType.POSITIVE)) return false;

            // For non-liquid fluids an override is checked only when its box is ticked. On failure
            // the advanced tab is brought forward so that the focused box is visible.
            if ((UserData.FlowDensityOverrideEnable) && (cmbFluidType.SelectedIndex != 4))
            {
                if (!ValidateUserEntry(txtFlowDensityOverride, "Flow Density Override", ref UserData.FlowDensityOverride, RangeType.POSITIVE))
                {
                    tabControlCustomer.SelectedTab = tabPageAdvanced;
                    txtFlowDensityOverride.SelectAll();
                    txtFlowDensityOverride.Focus();
                    return false;
                }
            }
            if ((UserData.BaseDensityOverrideEnable) && (cmbFluidType.SelectedIndex != 4))
            {
                if (!ValidateUserEntry(txtBaseDensityOverride, "Base Density Override", ref UserData.BaseDensityOverride, RangeType.POSITIVE))
                {
                    tabControlCustomer.SelectedTab = tabPageAdvanced;
                    txtBaseDensityOverride.SelectAll();
                    txtBaseDensityOverride.Focus();
                    return false;
                }
            }
            // The fluid type and compressibility type are stored only after every range check has
            // passed.
            UserData.FluidType = cmbFluidType.SelectedIndex;
            UserData.FluidCompressibilityType = cmbFluidCompressibilityType.SelectedIndex;
             // Fills UserData.gas_components by index in the order methane, nitrogen, CO2, ethane,
             // …, helium, argon. The same order is used by AGA8DetailTextBoxes.
             switch (cmbFluidType.SelectedIndex)
            {
                case 0: //  "Typical Gas"
                    // Typical gas ignores the composition boxes and uses this fixed mixture. Its
                    // entries sum to 100 (80 + 2.5 + 4 + 10 + 2.5 + 0.1 + 0.9).
                    UserData.AGA8_method = 0;

                    UserData.gas_components[0] = 80.0;//methane
                    UserData.gas_components[1] = 2.5;//nitrogen
                    UserData.gas_components[2] = 4.0;//Carbon Dioxide
                    UserData.gas_components[3] = 10.0;//Ethane
                    UserData.gas_components[4] = 0.0;//propane
                    UserData.gas_components[5] = 0.0;//water
                    UserData.gas_components[6] = 2.5;//hydrogen sulfide
                    UserData.gas_components[7] = 0.0;//hydrogen
                    UserData.gas_components[8] = 0.0;//carbon monoxide
                    UserData.gas_components[9] = 0.1;//oxigen
                    UserData.gas_components[10] = 0.0;//i-Butane
                    UserData.gas_components[11] = 0.0;//n-Butane
                    UserData.gas_components[12] = 0.0;//i-Pentane
                    UserData.gas_components[13] = 0.0;//n-Pentane
                    UserData.gas_components[14] = 0.0;//n-Hexane
                    UserData.gas_components[15] = 0.0;//n-Heptane
                    UserData.gas_components[16] = 0.0;//n-Octane
                    UserData.gas_components[17] = 0.0;//n-Nonane
                    UserData.gas_components[18] = 0.0;//n-Decane
                    UserData.gas_components[19] = 0.0;//Helium
                    UserData.gas_components[20] = 0.9;//Argon
                    break;

                case 1:
                    // The selected tab of tabFluids doubles as the AGA8 method: 0 Detail, 1 Gross
                    // 1, 2 Gross 2.
                    UserData.AGA8_method = tabFluids.SelectedIndex;
                    if ( !checkComponentsAGA8TextBoxes ((AGA8.Method)UserData.AGA8_method, true)) return false;
                    switch (UserData.AGA8_method)
                    {
                        
                        case 0: //"AGA8 Detail":
                            UserData.gas_components[0] = Convert.ToDouble(textBoxMethane.Text);
                            UserData.gas_components[1] = Convert.ToDouble(textBoxNitrogen.Text);
                            UserData.gas_components[2] = Convert.ToDouble(textBoxCarbonDioxide.Text);
                            UserData.gas_components[3] = Convert.ToDouble(textBoxEthane.Text);
                            UserData.gas_components[4] = Convert.ToDouble(textBoxPropane.Text);
                            UserData.gas_components[5] = Convert.ToDouble(textBoxWater.Text);
                            UserData.gas_components[6] = Convert.ToDouble(textBoxHydrogenSulfide.Text);
                            UserData.gas_components[7] = Convert.ToDouble(textBoxHydrogen.Text);
                            UserData.gas_components[8] = Convert.ToDouble(textBoxCarbonMonoxide.Text);
                            UserData.gas_components[9] = Convert.ToDouble(textBoxOxigen.Text);
                            UserData.gas_components[10] = Convert.ToDouble(textBoxIButane.Text);
                            UserData.gas_components[11] = Convert.ToDouble(textBoxNButane.Text);
                            UserData.gas_components[12] = Convert.ToDouble(textBoxIPentane.Text);
                            UserData.gas_components[13] = Convert.ToDouble(textBoxNPentane.Text);
                            UserData.gas_components[14] = Convert.ToDouble(textBoxNHexane.Text);
                            UserData.gas_components[15] = Convert.ToDouble(textBoxNHeptane.Text);
                            UserData.gas_components[16] = Convert.ToDouble(textBoxNOctane.Text);
                            UserData.gas_components[17] = Convert.ToDouble(textBoxNNonane.Text);
                            UserData.gas_components[18] = Convert.ToDouble(textBoxNDecane.Text);
                            UserData.gas_components[19] = Convert.ToDouble(textBoxHelium.Text);
                            UserData.gas_components[20] = Convert.ToDouble(textBoxArgon.Text);
                            break;

                        case 1://"AGA8 Gross Method 1":
                            UserData.gas_components[0] = 0.0;//methane
                            UserData.gas_components[1] = 0.0;//nitrogen
                            UserData.gas_components[2] = Convert.ToDouble(textBoxG1CO2.Text);
                            UserData.gas_components[3] = 0.0;//Ethane
                            UserData.gas_components[4] = 0.0;//propane
                            UserData.gas_components[5] = 0.0;//water
                            UserData.gas_components[6] = 0.0;//hydrogen sulfide
                            UserData.gas_components[7] = Convert.ToDouble(textBoxG1Hydrogen.Text);
                            UserData.gas_components[8] = Convert.ToDouble(textBoxG1CO.Text);
                            UserData.gas_components[9] = 0.0;//oxigen
                            UserData.gas_components[10] = 0.0;//i-Butane
                            UserData.gas_components[11] = 0.0;//n-Butane
                            UserData.gas_components[12] = 0.0;//i-Pentane
                            UserData.gas_components[13] = 0.0;//n-Pentane
                            UserData.gas_components[14] = 0.0;//n-Hexane
                            UserData.gas_components[15] = 0.0;//n-Heptane
                            UserData.gas_components[16] = 0.0;//n-Octane
                            UserData.gas_components[17] = 0.0;//n-Nonane
                            UserData.gas_components[18] = 0.0;//n-Decane
                            UserData.gas_components[19] = 0.0;//Helium
                            UserData.gas_components[20] = 0.0;//Argon
                            // Gross method 1 also needs a heating value. It is first checked to be
                            // positive, then checked against 477 to 1150 BTU/ft3 converted to the
                            // selected heat unit and rounded to 4 decimals.
                            if (!ValidateUserEntry(txtHeatValue, "Heating Value", ref UserData.Hu, RangeType.POSITIVE)) return false;
                            minVal = Math.Round(Units.ConvertHeatValue(477.0, Units.HeatValUnits.BTU_FT3, UserData.Hu_unit), 4);
                            maxVal = Math.Round(Units.ConvertHeatValue(1150.0, Units.HeatValUnits.BTU_FT3, UserData.Hu_unit), 4);
                            if ((UserData.Hu < minVal) || (UserData.Hu > maxVal))
                            {
                                string message = string.Format("Heat value must be in range from {0:g} to {1:g} {2}", minVal, maxVal, Units.getHeatValUnitSymbol(UserData.Hu_unit));
                                MessageBox.Show(message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                txtHeatValue.SelectAll();
                                txtHeatValue.Focus();
                                return false;
                            }
                            break;

                        case 2:// "AGA8 Gross Method 2":
                            UserData.gas_components[0] = 0.0;//methane
                            UserData.gas_components[1] = Convert.ToDouble(textBoxG2Nitrogen.Text);
                            UserData.gas_components[2] = Convert.ToDouble(textBoxG2CO2.Text);
                            UserData.gas_components[3] = 0.0;//Ethane
                            UserData.gas_components[4] = 0.0;//propane
                            UserData.gas_components[5] = 0.0;//water
                            UserData.gas_components[6] = 0.0;//hydrogen sulfide
                            UserData.gas_components[7] = Convert.ToDouble(textBoxG2Hydrogen.Text);
                            UserData.gas_components[8] = Convert.ToDouble(textBoxG2CO.Text);
                            UserData.gas_components[9] = 0.0;//oxigen
                            UserData.gas_components[10] = 0.0;//i-Butane
                            UserData.gas_components[11] = 0.0;//n-Butane
                            UserData.gas_components[12] = 0.0;//i-Pentane
                            UserData.gas_components[13] = 0.0;//n-Pentane
                            UserData.gas_components[14] = 0.0;//n-Hexane
                            UserData.gas_components[15] = 0.0;//n-Heptane
                            UserData.gas_components[16] = 0.0;//n-Octane
                            UserData.gas_components[17] = 0.0;//n-Nonane
                            UserData.gas_components[18] = 0.0;//n-Decane
                            UserData.gas_components[19] = 0.0;//Helium
                            UserData.gas_components[20] = 0.0;//Argon
                            break;
                    };
                    break;

                case 2:
                    UserData.AGA8_method = 0;
                    break;

                case 3:
                    // Steam quality must be a number from 0 to 100. It is parsed only after that
                    // check passes.
                    if (!ValidateUserPercentage(txtSteamQ, 0.0, 100.0, true, "Steam Quality")) return false;
                    UserData.SteamQuality = Convert.ToDouble(txtSteamQ.Text);
                    break;
            }
            return true;
        }

        /// <summary>
        /// A successful run has already filled the boxes and the grid inside the Calculate_*
        /// method. On failure the stored results are cleared and shown, so figures from an earlier
        /// run do not remain on screen.
        /// </summary>
        private void buttonCalculate_Click(object sender, EventArgs e)
        {
            if (!DoCalculations())
            {
                // Error found do not disaply any result.
                CurrentFluid.ClearResults();
                txtFlowingDensity.Text = string.Format("{0:0.########}", CurrentFluid.getFlowDensity());
                txtBaseDensity.Text = string.Format("{0:0.########}",CurrentFluid.getBaseDensity());
                // Compressibility is written only while its box is enabled. A disabled box keeps
                // its text.
                if (txtFlowingCompressibility.Enabled == true) txtFlowingCompressibility.Text = string.Format("{0:0.########}", CurrentFluid.getFlowingCompressibility());
                UpdateFlowResults(CurrentFluid.DP_Table((Units.DPUnits)cmbDPUnits.SelectedIndex, (Units.FlowrateUnits)cmbFlowRateUnits.SelectedIndex));
            }
        }

        /// <summary>
        /// Validates, sets the atmospheric pressure in MPa on CurrentFluid, and runs the
        /// calculation for the selected fluid index. It returns false if either the validation or
        /// the calculation fails, and leaves CalculationExecuted unchanged in that case.
        /// </summary>
        private bool DoCalculations()
        {
            if (UpdateUserData())
            {
                // The text is parsed again here instead of reusing UserData.atmP. Both come from
                // the same box, which UpdateUserData has just validated.
                CurrentFluid.Atmospheric_MPAA = Units.ConvertPressure(Convert.ToDouble(txtAtmosphericPreassure.Text), (Units.PressureUnits)cmbAtmUnits.SelectedIndex, Units.PressureUnits.MPAA, 0.0);
                switch (cmbFluidType.SelectedIndex)
                {
                    case 0: // "Typical Gas":
                        if (!Calculate_TypicalGas()) return false;
                        break;

                    case 1: //"AGA8 method":
                        if (!calculateAGA8((AGA8.Method)tabFluids.SelectedIndex)) return false;
                        break;

                    case 2: // "Air":
                        if (!Calculate_Air()) return false;
                        break;

                    case 4: // "Liquid":
                        if (!Calculate_Liquid()) return false;
                        break;

                    case 3: // "Steam":
                        if (!Calculate_Steam()) return false;
                        break;

                    case 5: // "Water":
                        if (!Calculate_Water()) return false;
                        break;
                }
                CalculationExecuted = true;
                return true;
            }
            return false;
            
        }
        
        /// <summary>
        /// Runs the AGA8 calculator itself and shows its densities and compressibility. The flow
        /// grid, however, is filled from CurrentFluid's DP table. On failure the calculator's
        /// failMessage is shown.
        /// </summary>
        private bool calculateAGA8(AGA8.Method method)
        {
            if(! naturalGasAGA8.CalculateGasFlow ())
            {
                MessageBox.Show(naturalGasAGA8.failMessage);
                return false;
            }
            txtFlowingDensity.Text = string.Format("{0:0.########}", naturalGasAGA8.getFlowDensity());
            txtBaseDensity.Text = string.Format("{0:0.########}", naturalGasAGA8.getBaseDensity());
            txtFlowingCompressibility.Text = string.Format("{0:0.########}", naturalGasAGA8.getFlowingCompressibility());
            UpdateFlowResults(CurrentFluid.DP_Table((Units.DPUnits)cmbDPUnits.SelectedIndex, (Units.FlowrateUnits)cmbFlowRateUnits.SelectedIndex));
            
            return true;
        }

        /// <summary>
        /// Recalculates before reporting, so the report always reflects the current entries. Each
        /// fluid's calculator builds its information table and is then shown in a modal FormReport
        /// with the selected DP and flow units.
        /// </summary>
        private void buttonReport_Click(object sender, EventArgs e)
        {
            if (DoCalculations())
            {
                switch (cmbFluidType.SelectedIndex)
                {
                    case 0: //"Typical Gas":
                        naturalGasTypical.smartConeInformationTable();
                        FormReport report = new FormReport(naturalGasTypical, GetCustomerInfo(), (Units.DPUnits)cmbDPUnits.SelectedIndex, (Units.FlowrateUnits)cmbFlowRateUnits.SelectedIndex);
                        report.ShowDialog();
                        report = null;
                        break;

                    case 1: //"AGA8 Method":
                        // In the AGA8 case the grid is refreshed from CurrentFluid instead of
                        // calling smartConeInformationTable, and the report is built from
                        // naturalGasAGA8.
                        UpdateFlowResults(CurrentFluid.DP_Table((Units.DPUnits)cmbDPUnits.SelectedIndex, (Units.FlowrateUnits)cmbFlowRateUnits.SelectedIndex));
                        FormReport report_AGA8 = new FormReport(naturalGasAGA8, GetCustomerInfo(), (Units.DPUnits)cmbDPUnits.SelectedIndex, (Units.FlowrateUnits)cmbFlowRateUnits.SelectedIndex);
                        report_AGA8.ShowDialog();
                        report_AGA8 = null;
                        break;

                    case 2: // "Air":
                        typicalAir.smartConeInformationTable();
                        FormReport report_Air = new FormReport(typicalAir, GetCustomerInfo(), (Units.DPUnits)cmbDPUnits.SelectedIndex, (Units.FlowrateUnits)cmbFlowRateUnits.SelectedIndex);
                        report_Air.ShowDialog();
                        report_Air = null;
                        break;

                    case 3: // "Steam":
                        steam.smartConeInformationTable();
                        FormReport report_Steam = new FormReport(steam, GetCustomerInfo(), (Units.DPUnits)cmbDPUnits.SelectedIndex, (Units.FlowrateUnits)cmbFlowRateUnits.SelectedIndex);
                        report_Steam.ShowDialog();
                        report_Steam = null;
                        break;

                    case 4: // "Liquid":
                        liquid.smartConeInformationTable();
                        FormReport report_Liquid = new FormReport(liquid, GetCustomerInfo(), (Units.DPUnits)cmbDPUnits.SelectedIndex, (Units.FlowrateUnits)cmbFlowRateUnits.SelectedIndex);
                        report_Liquid.ShowDialog();
                        report_Liquid = null;
                        break;

                    case 5: // "Water":
                        // Water is reported from the same liquid object as Liquid.
                        liquid.smartConeInformationTable();
                        FormReport report_Water = new FormReport(liquid, GetCustomerInfo(), (Units.DPUnits)cmbDPUnits.SelectedIndex, (Units.FlowrateUnits)cmbFlowRateUnits.SelectedIndex);
                        report_Water.ShowDialog();
                        report_Water = null;
                        break;
                }
            }
            else
            {
                // Same clearing as in the Calculate handler: the emptied results replace any
                // earlier ones.
                CurrentFluid.ClearResults();
                txtFlowingDensity.Text = string.Format("{0:0.########}", CurrentFluid.getFlowDensity());
                txtBaseDensity.Text = string.Format("{0:0.########}", CurrentFluid.getBaseDensity());
                if (txtFlowingCompressibility.Enabled == true) txtFlowingCompressibility.Text = string.Format("{0:0.########}", CurrentFluid.getFlowingCompressibility());
                UpdateFlowResults(CurrentFluid.DP_Table((Units.DPUnits)cmbDPUnits.SelectedIndex, (Units.FlowrateUnits)cmbFlowRateUnits.SelectedIndex));
            }
        }

        private void componentsAGA8TextBoxs_TextChanged(object sender, EventArgs e)
        {
            // Calculate the volume sum.
            if (checkComponentsAGA8DetailTextBoxes() == true)
            {
                textBoxVolumeSumAGA8Detail.Text = Convert.ToString(getVolumeSumAGA8Detail());
            }
            else textBoxVolumeSumAGA8Detail.Text = "######";
        }

        /// <summary>
        /// Rewrites both displayed densities from the previous unit into the newly selected one.
        /// previousDensityUnitsIndex is then updated, so the next change converts from the unit now
        /// shown.
        /// </summary>
        private void comboBoxDensityUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtFlowingDensity.Text = string.Format("{0:0.########}", Units.ConvertDensity( double.Parse(txtFlowingDensity.Text) , (Units.DensityUnits) previousDensityUnitsIndex ,(Units.DensityUnits)cmbDensityUnits.SelectedIndex));
            txtBaseDensity.Text = string.Format("{0:0.########}", Units.ConvertDensity( double.Parse( txtBaseDensity.Text),(Units.DensityUnits) previousDensityUnitsIndex, (Units.DensityUnits) cmbDensityUnits.SelectedIndex));
            txtBaseDensityUnits.Text = cmbDensityUnits.Text;
            previousDensityUnitsIndex = cmbDensityUnits.SelectedIndex;

        }

        /// <summary>
        /// Rebuilds the grid from the table one row at a time. It copies as many values per row as
        /// the grid has columns, so the table needs at least that many columns. It also needs at
        /// least one row, because row 0 is deselected at the end.
        /// </summary>
        private void UpdateFlowResults(System.Data.DataTable Results)
        {
            DataGridViewRow row = new DataGridViewRow();
            gridFlowResults.Rows.Clear();

            for (int i = 0; i < Results.Rows.Count; i++)
            {
                gridFlowResults.Rows.Add();
                row = gridFlowResults.Rows[gridFlowResults.Rows.Count - 1];
                for (int j = 0; j < gridFlowResults.ColumnCount; j++)
                {
                    row.Cells[j].Value = Results.Rows[i][j];
                }
            }

            // Without this, the grid would show its first row as selected after the rebuild.
            gridFlowResults.Rows[0].Selected = false;
        }

        /// <summary>
        /// Colours every cell except those in the first column: row 4 is gold and all other rows
        /// are khaki.
        /// </summary>
        private void differentialPreasureDataGridViewAGA8_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex != 0)
            {
                if (e.RowIndex == 4)
                {
                    e.CellStyle.BackColor = Color.Gold;
                }
                else
                {
                    e.CellStyle.BackColor = Color.Khaki;
                }
            }
        }

        /// <summary>
        /// Parses the box into value and checks it against the range type. On failure it shows a
        /// message naming the limits and selects and focuses the box. Even then value keeps what
        /// TryParse wrote, which is 0 when the text is not a number.
        /// </summary>
        private bool ValidateUserEntry(TextBox box, string name, ref double value, RangeType range, double min = 0.0, double max = 0.0)
        {
            bool valid = double.TryParse(box.Text, out value);
            if (valid && range == RangeType.POSITIVE) valid = value > 0.0;
            // FULL_RANGE needs min ≤ value ≤ max; LOW_RANGE needs only min ≤ value. For example,
            // with FULL_RANGE 0.554..0.87 a value of 0.9 fails with "must be a number from 0.554
            // to 0.87".
            if (valid && range != RangeType.POSITIVE) valid = (value >= min) && (range == RangeType.LOW_RANGE || value <= max);
            if (valid) return true;

            string limits = string.Format("from {0:g} to {1:g}", min, max);
            // The message follows the range type. Text "0" with POSITIVE gives "greater than 0",
            // and 5 with LOW_RANGE min 7.25 gives "not lower than 7.25".
            if (range == RangeType.POSITIVE) limits = "greater than 0";
            if (range == RangeType.LOW_RANGE) limits = string.Format("not lower than {0:g}", min);
            MessageBox.Show(string.Format("{0} must be a number {1}.", name, limits), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            box.SelectAll();
            box.Focus();
            return false;
        }

        /// <summary>
        /// Both bounds are inclusive. With showMessage false the check runs silently and only
        /// returns the result.
        /// </summary>
        private bool ValidateUserPercentage(TextBox box, double min, double max, bool showMessage, string name)
        {
            double value;
            if (double.TryParse(box.Text, out value) && value >= min && value <= max) return true;
            if (showMessage)
            {
                MessageBox.Show(string.Format("{0} must be a number from {1:g} to {2:g} %.", name, min, max), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                box.SelectAll();
                box.Focus();
            }
            return false;
        }

        // The Detail composition boxes in the order of UserData.gas_components.
        private TextBox[] AGA8DetailTextBoxes
        {
            get
            {
                // A new array of 21 boxes is built on each read. Both AGA8 check methods and
                // getVolumeSumAGA8Detail rely on it.
                return new TextBox[] { textBoxMethane, textBoxNitrogen, textBoxCarbonDioxide, textBoxEthane, textBoxPropane, textBoxWater,
                    textBoxHydrogenSulfide, textBoxHydrogen, textBoxCarbonMonoxide, textBoxOxigen, textBoxIButane, textBoxNButane,
                    textBoxIPentane, textBoxNPentane, textBoxNHexane, textBoxNHeptane, textBoxNOctane, textBoxNNonane, textBoxNDecane,
                    textBoxHelium, textBoxArgon };
            }
        }

        /// <summary>
        /// The chosen method's composition boxes each hold 0 to 100 %, and the Detail ones sum to 100 %.
        /// </summary>
        private bool checkComponentsAGA8TextBoxes(AGA8.Method method, bool showMessage)
        {
            // Detail checks all 21 boxes, Gross 1 checks its three boxes and Gross 2 its four.
            // Checking stops at the first box outside 0 to 100 %.
            TextBox[] boxes = AGA8DetailTextBoxes;
            if (method == AGA8.Method.GROSS1) boxes = new TextBox[] { textBoxG1CO2, textBoxG1Hydrogen, textBoxG1CO };
            if (method == AGA8.Method.GROSS2) boxes = new TextBox[] { textBoxG2Nitrogen, textBoxG2CO2, textBoxG2Hydrogen, textBoxG2CO };
            foreach (TextBox box in boxes)
            {
                // The name in the message is the control name without its "textBox" prefix:
                // textBoxMethane gives "Methane" and textBoxG1CO2 gives "G1CO2".
                if (!ValidateUserPercentage(box, 0.0, 100.0, showMessage, box.Name.Substring("textBox".Length))) return false;
            }
            // The sum is rounded to 6 decimals, so a floating-point total such as
            // 99.99999999999999 still compares equal to 100.0.
            if (method == AGA8.Method.DETAIL && getVolumeSumAGA8Detail() != 100.0)
            {
                if (showMessage) MessageBox.Show("The AGA 8 Detail composition must sum to 100 %.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only reports whether every Detail box parses as a number. Ranges are not checked.
        /// </summary>
        private bool checkComponentsAGA8DetailTextBoxes()
        {
            double value;
            foreach (TextBox box in AGA8DetailTextBoxes)
            {
                if (!double.TryParse(box.Text, out value)) return false;
            }
            return true;
        }

        private double getVolumeSumAGA8Detail()
        {
            double sum = 0.0;
            foreach (TextBox box in AGA8DetailTextBoxes) sum += Convert.ToDouble(box.Text);
            // Rounding to 6 decimals absorbs binary rounding error from adding values like 0.1 and
            // 0.9. This is what makes the exact 100.0 comparison workable.
            return Math.Round(sum, 6);
        }

        private bool Calculate_TypicalGas()
        {
            // Typical gas runs the generic gas calculation with the fixed composition set in
            // UpdateUserData, then fills the grid.
            if (!Run_AGA8_Detail_Calculation(UserData.gas_components)) return false;
            UpdateFlowResults(CurrentFluid.DP_Table((Units.DPUnits)cmbDPUnits.SelectedIndex, (Units.FlowrateUnits)cmbFlowRateUnits.SelectedIndex));
            return true;
        }

        /// <summary>
        /// Runs the current fluid's gas calculation with the Detail method and shows its densities and
        /// flowing compressibility, or its failMessage.
        /// </summary>
        private bool Run_AGA8_Detail_Calculation(double[] components)
        {
            UserData.gas_components = components;
            // The Detail method is forced here whatever AGA8_method UpdateUserData stored.
            UserData.AGA8_method = (int)AGA8.Method.DETAIL;
            if (!CurrentFluid.CalculateGasFlow())
            {
                MessageBox.Show(CurrentFluid.failMessage);
                return false;
            }
            txtFlowingDensity.Text = string.Format("{0:0.########}", CurrentFluid.getFlowDensity());
            txtBaseDensity.Text = string.Format("{0:0.########}", CurrentFluid.getBaseDensity());
            txtFlowingCompressibility.Text = string.Format("{0:0.########}", CurrentFluid.getFlowingCompressibility());
            return true;
        }

        /// <summary>
        /// Collects the report header fields straight from the boxes. The date is formatted as a
        /// short date in the current culture.
        /// </summary>
        private Customer GetCustomerInfo()
        {
            Customer customer = new Customer();
            customer.CustomerName = textBoxCustomerName.Text;
            customer.Location = textBoxLocation.Text;
            customer.TagNumber = textBoxTagNumber.Text;
            customer.Date = dateTimePickerCustomer.Value.ToShortDateString();
            return customer;
        }

        private void SaveConeFile()
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Cone files (*.cone)|*.cone";
            // If the dialog is cancelled, nothing is written.
            if (dialog.ShowDialog(this) == DialogResult.OK) WriteConeFile(dialog.FileName);
        }

        private void OpenConeFile()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Cone files (*.cone)|*.cone";
            // If the dialog is cancelled, nothing is read and the form is left unchanged.
            if (dialog.ShowDialog(this) == DialogResult.OK) ReadConeFile(dialog.FileName);
        }

        /// <summary>
        /// The entry controls a cone file holds: combos, check boxes, the date and the editable text
        /// boxes, in the order they are declared.
        /// </summary>
        private List<Control> ConeFileControls()
        {
            List<Control> controls = new List<Control>();
            // Reflects over the form's private instance fields and keeps those holding a
            // qualifying control. Fields that hold no Control give null and are skipped by the
            // type tests.
            foreach (FieldInfo field in typeof(FormSmartCone).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                Control control = field.GetValue(this) as Control;
                // Read-only text boxes are left out, so displayed results are not saved or
                // restored.
                if (control is ComboBox || control is CheckBox || control is DateTimePicker || (control is TextBox && !((TextBox)control).ReadOnly)) controls.Add(control);
            }
            return controls;
        }

        private void WriteConeFile(string fileName)
        {
            List<string> lines = new List<string>();
            foreach (Control control in ConeFileControls())
            {
                // Combos are saved as their index, check boxes as True or False, dates in the
                // sortable "s" format, and other boxes as their raw text. Each line is Name=value.
                string value = control.Text;
                if (control is ComboBox) value = ((ComboBox)control).SelectedIndex.ToString();
                if (control is CheckBox) value = ((CheckBox)control).Checked.ToString();
                if (control is DateTimePicker) value = ((DateTimePicker)control).Value.ToString("s");
                lines.Add(control.Name + "=" + value);
            }
            File.WriteAllLines(fileName, lines.ToArray());
        }

        /// <summary>
        /// Restores the combos first and the other entries after, so that the preset handlers do not
        /// overwrite what the file holds. Nothing is recalculated until the next Calculate.
        /// </summary>
        private void ReadConeFile(string fileName)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(fileName))
            {
                int separator = line.IndexOf('=');
                // Splits at the first '=', so a value may itself contain '='. Lines with no '=' or
                // an empty name are ignored, and a repeated name keeps its last value.
                if (separator > 0) values[line.Substring(0, separator)] = line.Substring(separator + 1);
            }
            CalculationExecuted = false;
            List<Control> controls = ConeFileControls();
            foreach (Control control in controls)
            {
                // Combos are restored first. Their change handlers may reset presets, and the
                // second pass then overwrites those presets with the saved values.
                if (control is ComboBox && values.ContainsKey(control.Name)) ((ComboBox)control).SelectedIndex = int.Parse(values[control.Name]);
            }
            foreach (Control control in controls)
            {
                // Controls without a saved entry keep their current state.
                if (control is ComboBox || !values.ContainsKey(control.Name)) continue;
                string value = values[control.Name];
                // The date is parsed with the invariant culture, which matches the "s" format
                // WriteConeFile uses.
                if (control is CheckBox) ((CheckBox)control).Checked = bool.Parse(value);
                else if (control is DateTimePicker) ((DateTimePicker)control).Value = DateTime.Parse(value, CultureInfo.InvariantCulture);
                else control.Text = value;
            }
        }
     }
}
