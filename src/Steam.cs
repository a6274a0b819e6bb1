/*
 * Builds the steam-specific display table of flowing-fluid properties from the shared user input
 * and the base density held by the base class.
 */
using System;
using SmartCone.Usercontrol;
namespace SmartCone
{
    public class Steam:FluidClass
    {
        /// <summary>
        /// Marks every new instance as saturated steam, so code that branches on fluid_type handles
        /// it as that case.
        /// </summary>
        public Steam()
        {
            fluid_type = fluid.SATURATED_STEAM;
        }

        public override System.Data.DataTable FlowingFluidTable()
        {
            DataSetFluid ds = new DataSetFluid();
            System.Data.DataTable t = ds.FlowingFluid;
            // The table from a new DataSetFluid is taken to start empty, so each new row is read
            // back by fixed index 0, 1 and 2.
            t.Rows.Add();
            System.Data.DataRow r = t.Rows[0];
            
            r[0] = "Quality";
            r[1] = "Steam Quality (%)";
            // Quality keeps at most two decimals, e.g. 85.456 shows as "85.46" and 90.0 as "90".
            r[2] = String.Format("{0:0.##}",UserData.SteamQuality);
            r[3] = "%";

            t.Rows.Add();
            r = t.Rows[1];
            r[0] = "ρb";
            r[1] = "Density at base";
            r[2] = String.Format("{0:0.#######}", ro_b);
            r[3] = Units.getDensityUnitSymbol(UserData.density_unit);

            t.Rows.Add();
            r = t.Rows[2];
            r[0] = "μ";
            r[1] = "Viscosity";
            // Viscosity is stored as given, with no formatting, unlike the two rows above.
            r[2] = UserData.u;
            r[3] = Units.getViscosityUnitSymbol(UserData.u_unit);

            return t;
        }
    }
}
