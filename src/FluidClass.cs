using System;
using System.Data;

namespace SmartCone
{
    /// <summary>
    /// Base of the fluids: computes the flowing and base densities from the user's entries, and the
    /// meter's flow table. Densities are kept in the user's density unit.
    /// </summary>
    public abstract class FluidClass
    {
        // The order of the fluid combo.
        public enum fluid { NATURAL_GAS_TYPICAL, NATURAL_GAS_AGA8, AIR, SATURATED_STEAM, LIQUID, WATER };

        public static readonly string[] MeterNames = { "8% Micro", "19% Micro", "23% Micro", "39.3% Micro", "Custom" };

        public fluid fluid_type;
        public UserDataClass UserData;
        public string failMessage = "";
        public double Atmospheric_MPAA = 0.101325;
        public double ro_b, MW_gas, R_gas;
        protected double ro_f, Z_f;

        // Critical point of water (IAPWS).
        private const double Tc = 647.096, Pc = 22.064, RhoC = 322.0;

        public abstract DataTable FlowingFluidTable();

        /// <summary>
        /// Gas by the AGA 8 method in UserData.AGA8_method, at flowing and base conditions.
        /// </summary>
        public bool CalculateGasFlow()
        {
            ClearResults();
            double Pf = PressureKPa(UserData.Pf, UserData.Pf_unit), Pb = PressureKPa(UserData.Pb, UserData.Pb_unit);
            double Tf = Kelvin(UserData.Tf, UserData.Tf_unit), Tb = Kelvin(UserData.Tb, UserData.Tb_unit);
            AGA8 gas = new AGA8((AGA8.Method)UserData.AGA8_method, UserData.gas_components,
                Units.ConvertHeatValue(UserData.Hu, UserData.Hu_unit, Units.HeatValUnits.MJ_M3), UserData.Gas_SG, Tb, Pb);
            double Zb = gas.Compressibility(Pb, Tb);
            double Zf = gas.Compressibility(Pf, Tf);
            if (gas.Error != "")
            {
                failMessage = gas.Error;
                return false;
            }
            MW_gas = gas.MolarMass;
            R_gas = AGA8.R / MW_gas;
            UserData.Zb = Zb;
            Z_f = Zf;
            // kPa * g/mol / (J/mol) gives kg/m³.
            SetDensities(Pf * MW_gas / (Zf * AGA8.R * Tf), Pb * MW_gas / (Zb * AGA8.R * Tb));
            return true;
        }

        /// <summary>
        /// Saturated steam of quality UserData.SteamQuality at the flowing and base pressures.
        /// </summary>
        public bool CalculateSteamFlow()
        {
            ClearResults();
            double Pf = PressureKPa(UserData.Pf, UserData.Pf_unit) / 1000.0, Pb = PressureKPa(UserData.Pb, UserData.Pb_unit) / 1000.0;
            if (Pf >= Pc || Pb >= Pc)
            {
                failMessage = string.Format("Saturated steam does not exist above the critical pressure of {0} MPa Abs.", Pc);
                return false;
            }
            SetDensities(SteamDensity(SaturationTemperature(Pf)), SteamDensity(SaturationTemperature(Pb)));
            return true;
        }

        /// <summary>
        /// Hydrocarbon liquid: the two override densities, in their own units.
        /// </summary>
        public bool CalculateLiquidFlow()
        {
            ClearResults();
            SetDensities(0.0, 0.0);
            return true;
        }

        /// <summary>
        /// Water: saturated-liquid density at the flowing and base temperatures.
        /// </summary>
        public bool CalculateWaterFlow()
        {
            ClearResults();
            SetDensities(SaturatedLiquidDensity(Kelvin(UserData.Tf, UserData.Tf_unit)), SaturatedLiquidDensity(Kelvin(UserData.Tb, UserData.Tb_unit)));
            return true;
        }

        public double getFlowDensity()
        {
            return ro_f;
        }

        public double getBaseDensity()
        {
            return ro_b;
        }

        public double getFlowingCompressibility()
        {
            return Z_f;
        }

        public void ClearResults()
        {
            ro_f = 0.0;
            ro_b = 0.0;
            Z_f = 0.0;
        }

        /// <summary>
        /// Flow at 10, 25, 50, 75 and 100 % of the max. DP: DP, volume flow at base conditions (at
        /// flowing conditions for ABPD), mass flow and Reynolds number.
        /// </summary>
        public DataTable DP_Table(Units.DPUnits dp, Units.FlowrateUnits flow)
        {
            string massUnit = Units.getMassUnitSymbol(flow);
            DataTable table = new DataTable("DP_Table");
            table.Columns.Add("DP (" + Units.getDPUnitSymbol(dp) + ")", typeof(string));
            table.Columns.Add("Flow (" + Units.getFlowrateUnitSymbol(flow) + ")", typeof(string));
            table.Columns.Add("Mass flow (" + massUnit + ")", typeof(string));
            table.Columns.Add("Reynolds", typeof(string));

            double D = Units.ConvertLenght(UserData.D, UserData.D_unit, Units.LenghtUnits.MM) / 1000.0;
            double d = Units.ConvertLenght(UserData.d, UserData.D_unit, Units.LenghtUnits.MM) / 1000.0;
            double beta = Math.Sqrt(D * D - d * d) / D;
            double rho_f = Units.ConvertDensity(ro_f, UserData.density_unit, Units.DensityUnits.KG_M3);
            double rho_b = Units.ConvertDensity(ro_b, UserData.density_unit, Units.DensityUnits.KG_M3);
            double mu = Units.ConvertViscosity(UserData.u, UserData.u_unit, Units.ViscosityUnits.PAS);
            double Pf = PressureKPa(UserData.Pf, UserData.Pf_unit) * 1000.0;
            foreach (double share in new double[] { 0.10, 0.25, 0.50, 0.75, 1.00 })
            {
                double dpPa = Units.ConvertDP(UserData.max_dp * share, UserData.dp_unit, Units.DPUnits.KPA) * 1000.0;
                double qm = 0.0, qv = 0.0, qa = 0.0, Re = 0.0;
                if (rho_f > 0.0 && rho_b > 0.0)
                {
                    double eps = (UserData.FluidCompressibilityType == 0) ? ExpansionFactor(beta, dpPa, UserData.k, Pf) : 1.0;
                    qm = UserData.Cd * eps * Math.PI / 4.0 * D * D * beta * beta / Math.Sqrt(1.0 - Math.Pow(beta, 4)) * Math.Sqrt(2.0 * dpPa * rho_f);
                    qv = qm / rho_b;
                    qa = qm / rho_f;
                    Re = 4.0 * qm / (Math.PI * D * mu);
                }
                table.Rows.Add(string.Format("{0:0.####}", Units.ConvertDP(UserData.max_dp * share, UserData.dp_unit, dp)),
                    // ABPD is the actual volume, at flowing conditions; Units passes it on as given.
                    string.Format("{0:0.####}", (flow == Units.FlowrateUnits.ABPD) ? Units.ConvertFlowrate(qa * 86400.0, Units.FlowrateUnits.SM3D, Units.FlowrateUnits.BPD) : Units.ConvertFlowrate(qv * 86400.0, Units.FlowrateUnits.SM3D, flow)),
                    string.Format("{0:0.####}", Units.ConvertMassFlowrate(qm / 0.453592, Units.MassUnits.LBS, (Units.MassUnits)Enum.Parse(typeof(Units.MassUnits), massUnit))),
                    string.Format("{0:0}", Re));
            }
            return table;
        }

        private static double ExpansionFactor(double beta, double dpPa, double k, double PfPa)
        {
            return 1.0 - (0.649 + 0.696 * Math.Pow(beta, 4)) * dpPa / (k * PfPa);
        }

        /// <summary>
        /// The meter rows of the report, in the columns of the flowing-fluid table.
        /// </summary>
        public DataTable smartConeInformationTable()
        {
            DataTable table = new DataSetFluid().FlowingFluid;
            string length = Units.getLengthUnitSymbol(UserData.D_unit);
            double D = UserData.D, d = UserData.d;
            table.Rows.Add("Meter", "Meter", MeterNames[UserData.meter - 1], "");
            table.Rows.Add("D", "Pipe ID", D, length);
            table.Rows.Add("d", "Cone OD", d, length);
            table.Rows.Add("β", "Beta", string.Format("{0:0.0000}", Math.Sqrt(D * D - d * d) / D), "");
            table.Rows.Add("Cd", "Discharge coefficient", UserData.Cd, "");
            table.Rows.Add("ΔP max", "Max. DP", UserData.max_dp, Units.getDPUnitSymbol(UserData.dp_unit));
            table.Rows.Add("Pf", "Flowing pressure", UserData.Pf, Units.getPressureUnitSymbol(UserData.Pf_unit));
            table.Rows.Add("Tf", "Flowing temperature", UserData.Tf, Units.getTemperatureUnitSymbol(UserData.Tf_unit));
            table.Rows.Add("Pb", "Base pressure", UserData.Pb, Units.getPressureUnitSymbol(UserData.Pb_unit));
            table.Rows.Add("Tb", "Base temperature", UserData.Tb, Units.getTemperatureUnitSymbol(UserData.Tb_unit));
            table.Rows.Add("Patm", "Atmospheric pressure", UserData.atmP, Units.getPressureUnitSymbol(UserData.atmP_unit));
            table.Rows.Add("k", "Isentropic exponent", UserData.k, "");
            return table;
        }

        /// <summary>
        /// Stores the densities (kg/m³) in the user's density unit; an enabled override replaces them.
        /// </summary>
        private void SetDensities(double flowKgM3, double baseKgM3)
        {
            if (UserData.FlowDensityOverrideEnable) flowKgM3 = Units.ConvertDensity(UserData.FlowDensityOverride, UserData.FlowDensityOverrideUnits, Units.DensityUnits.KG_M3);
            if (UserData.BaseDensityOverrideEnable) baseKgM3 = Units.ConvertDensity(UserData.BaseDensityOverride, UserData.BaseDensityOverrideUnits, Units.DensityUnits.KG_M3);
            ro_f = Units.ConvertDensity(flowKgM3, Units.DensityUnits.KG_M3, UserData.density_unit);
            ro_b = Units.ConvertDensity(baseKgM3, Units.DensityUnits.KG_M3, UserData.density_unit);
        }

        private double PressureKPa(double value, Units.PressureUnits unit)
        {
            return Units.ConvertPressure(value, unit, Units.PressureUnits.MPAA, Atmospheric_MPAA) * 1000.0;
        }

        private static double Kelvin(double value, Units.TemperatureUnits unit)
        {
            return Units.ConvertTemperature(value, unit, Units.TemperatureUnits.DEG_K);
        }

        // IAPWS saturation line of water (Wagner and Pruss, 1993): vapour pressure (MPa) at T (K).
        private static double VapourPressure(double T)
        {
            double t = 1.0 - T / Tc;
            return Pc * Math.Exp(Tc / T * (-7.85951783 * t + 1.84408259 * Math.Pow(t, 1.5) - 11.7866497 * Math.Pow(t, 3)
                + 22.6807411 * Math.Pow(t, 3.5) - 15.9618719 * Math.Pow(t, 4) + 1.80122502 * Math.Pow(t, 7.5)));
        }

        private static double SaturationTemperature(double P)
        {
            double low = 200.0, high = Tc;
            for (int i = 0; i < 80; i++)
            {
                double T = (low + high) / 2.0;
                if (VapourPressure(T) < P) low = T; else high = T;
            }
            return (low + high) / 2.0;
        }

        private static double SaturatedLiquidDensity(double T)
        {
            double t = 1.0 - T / Tc;
            return RhoC * (1.0 + 1.99274064 * Math.Pow(t, 1.0 / 3.0) + 1.09965342 * Math.Pow(t, 2.0 / 3.0) - 0.510839303 * Math.Pow(t, 5.0 / 3.0)
                - 1.75493479 * Math.Pow(t, 16.0 / 3.0) - 45.5170352 * Math.Pow(t, 43.0 / 3.0) - 6.74694450E5 * Math.Pow(t, 110.0 / 3.0));
        }

        private static double SaturatedVapourDensity(double T)
        {
            double t = 1.0 - T / Tc;
            return RhoC * Math.Exp(-2.03150240 * Math.Pow(t, 2.0 / 6.0) - 2.68302940 * Math.Pow(t, 4.0 / 6.0) - 5.38626492 * Math.Pow(t, 8.0 / 6.0)
                - 17.2991605 * Math.Pow(t, 18.0 / 6.0) - 44.7586581 * Math.Pow(t, 37.0 / 6.0) - 63.9201063 * Math.Pow(t, 71.0 / 6.0));
        }

        // Wet steam: the vapour fraction x is the steam quality.
        private double SteamDensity(double T)
        {
            double x = UserData.SteamQuality / 100.0;
            return 1.0 / (x / SaturatedVapourDensity(T) + (1.0 - x) / SaturatedLiquidDensity(T));
        }
    }
}
