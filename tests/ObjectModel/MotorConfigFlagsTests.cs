using System.Globalization;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Temperature.TableTemperature;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Wind.TableWind;
using Xunit;

namespace FENTATIA.Tests.ObjectModel
{
    // The motor's ConfigFlags as 012's editor writes them, read under the names 017's compile step
    // and 012's detail panel test.
    public class MotorConfigFlagsTests
    {
        [Fact]
        public void EmergencyInputsAndAnalogInputAreTheBitsTheCompileAndTheDetailPanelTest()
        {
            var relay = MotorEnum.ConfigFlagsBit.OUTPUT_SIGNAL_IS_MOTOR;
            var allOthers = relay | MotorEnum.ConfigFlagsBit.ENABLE_USER_CONTROL_TILT | MotorEnum.ConfigFlagsBit.ENABLE_USER_CONTROL_LIGHT
                            | MotorEnum.ConfigFlagsBit.ENABLE_USER_CONTROL_WIND | MotorEnum.ConfigFlagsBit.ENABLE_USER_CONTROL_TEMPERATURE
                            | MotorEnum.ConfigFlagsBit.ENABLE_USER_CONTROL_RAIN | MotorEnum.ConfigFlagsBit.ENABLE_AUTOMATION_LIGHT_TEMP_RAIN;

            // The emergency signals page: the compile checks its links (and asks for the fast output)
            Assert.True((relay | MotorEnum.ConfigFlagsBit.ENABLE_EMERGENCY_INPUTS).HasFlag(MotorEnum.ConfigFlagsBit.FastOutput));
            Assert.False(allOthers.HasFlag(MotorEnum.ConfigFlagsBit.FastOutput));

            // Following the analog input: the panel shows its input settings instead of the commands
            Assert.True((relay | MotorEnum.ConfigFlagsBit.INPUT_SIGNAL_IS_ANALOG).HasFlag(MotorEnum.ConfigFlagsBit.NoCustomCommandButtons));
            Assert.False(allOthers.HasFlag(MotorEnum.ConfigFlagsBit.NoCustomCommandButtons));
        }

        [Fact]
        public void TableRowsWriteTheirThresholdWithADotInAnyCulture()
        {
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // The editor reads the rows back with the invariant culture.
                Assert.Equal("21.5", new TemperatureItem(21.5).Temperature);
                Assert.Equal("6.5", new WindItem(6.5).Wind);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
