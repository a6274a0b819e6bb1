using System;

namespace SmartCone
{
    /// <summary>
    /// The user's entries in the units chosen on the form. Plain fields, because the form passes them
    /// by ref to its validation.
    /// </summary>
    public class UserDataClass
    {
        public string Customer, Location, Tag_number;
        public DateTime report_date;
        public int meter, FluidType, FluidCompressibilityType, AGA8_method;

        public double D, d, Cd, max_dp, Pf, Tf, Pb, Tb, atmP, k, u, Gas_SG, Hu, SteamQuality, Zb;
        public double FlowDensityOverride, BaseDensityOverride;
        public bool FlowDensityOverrideEnable, BaseDensityOverrideEnable;

        public Units.LenghtUnits D_unit;
        public Units.PressureUnits Pf_unit, Pb_unit, atmP_unit;
        public Units.TemperatureUnits Tf_unit, Tb_unit;
        public Units.DPUnits dp_unit;
        public Units.ViscosityUnits u_unit;
        public Units.DensityUnits density_unit, FlowDensityOverrideUnits, BaseDensityOverrideUnits;
        public Units.FlowrateUnits flow_unit;
        public Units.HeatValUnits Hu_unit;

        // Mole percent in the AGA 8 (1994) order: CH4, N2, CO2, C2H6, C3H8, H2O, H2S, H2, CO, O2,
        // iC4, nC4, iC5, nC5, nC6, nC7, nC8, nC9, nC10, He, Ar.
        public double[] gas_components = new double[21];
    }
}
