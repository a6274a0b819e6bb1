using System.Data;

namespace SmartCone
{
    /// <summary>
    /// Hydrocarbon liquid or water; both report their densities and viscosity.
    /// </summary>
    public class Liquid : FluidClass
    {
        public Liquid()
        {
            fluid_type = fluid.LIQUID;
        }

        public override DataTable FlowingFluidTable()
        {
            DataTable table = new DataSetFluid().FlowingFluid;
            string densityUnit = Units.getDensityUnitSymbol(UserData.density_unit);
            table.Rows.Add("ρf", "Density at flow", string.Format("{0:0.#######}", ro_f), densityUnit);
            table.Rows.Add("ρb", "Density at base", string.Format("{0:0.#######}", ro_b), densityUnit);
            table.Rows.Add("μ", "Viscosity", UserData.u, Units.getViscosityUnitSymbol(UserData.u_unit));
            return table;
        }
    }
}
