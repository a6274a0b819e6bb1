namespace SmartCone
{
    /// <summary>
    /// Natural gas by one of the AGA 8 methods; it reports the same rows as the typical gas.
    /// </summary>
    public class NaturalGasAGA8 : NaturalGasTypical
    {
        public NaturalGasAGA8()
        {
            fluid_type = fluid.NATURAL_GAS_AGA8;
        }
    }
}
