using System.Data;

namespace SmartCone
{
    /// <summary>
    /// Report rows of a fluid: the FlowingFluid table holds symbol, description, value and unit.
    /// </summary>
    public class DataSetFluid : DataSet
    {
        public DataTable FlowingFluid;

        public DataSetFluid()
        {
            DataSetName = "DataSetFluid";
            FlowingFluid = Tables.Add("FlowingFluid");
            foreach (string column in new string[] { "symbol", "description", "value", "unit" })
            {
                FlowingFluid.Columns.Add(column, typeof(string));
            }
        }
    }
}
