using FENTATIA.Model.ToolBehaviour.ObjectTypes.Functions;
using Xunit;
using ObjEnum = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// The catalogue entry of a function signal lists one work mode per way the signal can work;
    /// more than one makes the editors offer a choice of modes.
    /// </summary>
    public class SignalCatalogueTests
    {
        [Fact]
        public void TheAstronomicalClockMainSignalHasOneWorkMode()
        {
            var main = ObjFnAstronomicalClock.GetSignal(ObjEnum.FnAstronomicalClockMain, 1);
            Assert.Equal("01", Assert.Single(main.ObjecModes).sigProp.SignalVarIndex);
        }
    }
}
