/*
 * The LoRa manager maps a variable label to an object kind by the label's number: a trailing note
 * such as "(pulse)" leaves the mapping unchanged, and "Input 10" maps to input ten, not input one.
 */
using FENTATIA.Model.Lora;
using Xunit;
using ObjEnum = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// A LoRa configuration's variable labels pick the signal each variable becomes.
    /// </summary>
    public class LoraVarKeyTests
    {
        [Fact]
        public void TheFirstInputLabelMapsToTheFirstInput()
        {
            Assert.Equal(ObjEnum.LoraInput01, LoraManager.Instance.GetObjEnumFromLoraVarKey("Input 1"));
            Assert.Equal(ObjEnum.LoraInput01, LoraManager.Instance.GetObjEnumFromLoraVarKey("Input 1 (pulse)"));
            Assert.Equal(ObjEnum.LoraInput10, LoraManager.Instance.GetObjEnumFromLoraVarKey("Input 10"));
        }
    }
}
