/*
 * Three-state indicator with a color name per state: Disabled is Gray, Ok is Green, Error is Red.
 */
namespace FENTATIA.Model.ModbusDriverTest.Helpers
{
    public static class TrafficLigth
    {
        public enum Status { Disabled, Ok, Error };

        public const string DisabledColor = "Gray";
        public const string OkColor = "Green";
        public const string ErrorColor = "Red";
    }
}
