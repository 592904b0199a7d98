// Stand-in for the outside library SensorAgreement: keeps the model type a port's frames are read as.
using DataTypeEnum;

namespace SensorAgreement
{
    public class Operate
    {
        public TypeEnum.ModelType ModelType { get; set; }

        public Operate(TypeEnum.ModelType ModelType)
        {
            this.ModelType = ModelType;
        }
    }
}
