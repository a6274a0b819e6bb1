/*
 * Builds a six-row property table for a typical natural gas. The constructor sets the fluid type.
 * FlowingFluidTable fills symbol, description, value and unit columns from gas values and UserData
 * settings.
 */
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;


namespace SmartCone
{
    public class NaturalGasTypical : FluidClass
    {
        public NaturalGasTypical()
        {
            fluid_type = fluid.NATURAL_GAS_TYPICAL;
        }

        public override DataTable FlowingFluidTable()
        {
            DataSetFluid dataSet = new DataSetFluid();
            System.Data.DataTable dataTable = dataSet.FlowingFluid;

            // Each new row is reached by index right after Add. This relies on the fresh
            // DataSetFluid table starting empty, so row n is the one just added.
            dataTable.Rows.Add(); DataRow newRow = dataTable.Rows[0];
            {
                newRow[0] = "Mol. Weight";
                newRow[2] = MW_gas;
                newRow[3] = "";
                newRow[1] = "Molecular Weight";
            }

            dataTable.Rows.Add(); newRow = dataTable.Rows[1];
            {
                newRow[0] = "SG";
                newRow[2] = UserData.Gas_SG;
                newRow[3] = "";
                newRow[1] = "Specific Gravity";
            }

            dataTable.Rows.Add(); newRow = dataTable.Rows[2];
            {
                newRow[0] = "R - gas";
                // Shows at most seven decimals and drops trailing zeros, so 0.123456789 becomes
                // "0.1234568".
                newRow[2] = string.Format("{0:0.#######}", R_gas);
                newRow[3] = "";
                newRow[1] = "";
            }

            dataTable.Rows.Add(); newRow = dataTable.Rows[3];
            {
                newRow[0] = "Zb - gas";
                newRow[2] = string.Format("{0:0.#######}", UserData.Zb);
                newRow[3] = "";
                newRow[1] = "Compressibility";
            }

            dataTable.Rows.Add(); newRow = dataTable.Rows[4];
            {
                newRow[0] = "ρb";
                newRow[2] = string.Format("{0:0.#######}", ro_b);
                // Only the density and viscosity rows carry a unit, looked up from the unit chosen
                // in UserData.
                newRow[3] = Units.getDensityUnitSymbol( UserData.density_unit );
                newRow[1] = "Density at base";
            }

            dataTable.Rows.Add(); newRow = dataTable.Rows[5];
            {
                newRow[0] = "μ";
                // Molecular weight, SG and viscosity are stored unformatted.
                newRow[2] = UserData.u;
                newRow[3] = Units.getViscosityUnitSymbol( UserData.u_unit );
                newRow[1] = "Viscosity";
            }

            return dataTable;
        }

    }
}
