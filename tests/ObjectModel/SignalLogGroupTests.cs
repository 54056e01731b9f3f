using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using Xunit;
using static FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty.SignalProperty;

namespace FENTATIA.Tests.ObjectModel
{
    public class SignalLogGroupTests
    {
        /// <summary>
        /// The two log flyouts pick a signal's input enum group, one by Flag and one by InputEnum:
        /// the bits signals 017 writes fall in it under both, and not in the enum output group.
        /// </summary>
        [Fact]
        public void BitsSignalsFallInTheInputEnumGroupOfBothLogFlyouts()
        {
            foreach (var bits in new[] { ObjectTypes.DefaultInBits, ObjectTypes.DefaultDiagBits })
            {
                Assert.True(bits.HasFlag(SignalTypeEnum.Flag));
                Assert.True(bits.HasFlag(SignalTypeEnum.InputEnum));
                Assert.False(bits.HasFlag(SignalTypeEnum.EnumOutput));
            }
            Assert.False(ObjectTypes.DefaultInDigital.HasFlag(SignalTypeEnum.InputEnum));
            Assert.False(ObjectTypes.DefaultFxAnalog.HasFlag(SignalTypeEnum.InputEnum));
        }
    }
}
