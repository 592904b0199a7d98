// Stand-in for the outside library DataTypeEnum: the module types the program names.
namespace DataTypeEnum
{
    public static class TypeEnum
    {
        public enum ModelType
        {
            WitAcc,
            WitAccModbus,
            WitGodeyeModbus,
            WitGodeyeVerticalModbus,
            GwJxVerticalModbus,
            HI08,
            Atmoshperic,
            JY61,
            WT31,
            Modbus
        }
    }
}
