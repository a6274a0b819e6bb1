namespace SmartCone
{
    /// <summary>
    /// Dry air of typical composition; it reports the same rows as the typical gas.
    /// </summary>
    public class TypicalAir : NaturalGasTypical
    {
        public TypicalAir()
        {
            fluid_type = fluid.AIR;
        }
    }
}
