using Newtonsoft.Json;
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.Motor
{
    /// <summary>
    /// Motor output of a motor module; it has no settings of its own.
    /// </summary>
    public class MotorX : SignalOptionBase
    {
        public MotorX(int id, int ownerId) : base(id, ownerId, "MotorX", "")
        {
        }

        protected override void Init()
        {
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new MotorXJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
            };
            return json;
        }
    }

    public class MotorXJson : JSonParameter
    {
        public MotorXJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }
    }
}
