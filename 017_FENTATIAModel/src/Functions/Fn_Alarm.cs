namespace FENTATIA.Model.Functions
{
    /// <summary>
    /// Variable indexes of the alarm function's signals in the controller (main, siren, custom 1, custom 2).
    /// </summary>
    public static class Fn_Alarm
    {
        public const string Actuator_1_Index = "01";
        public const string Actuator_2_Index = "02";
        public const string Actuator_3_Index = "03";
        public const string Actuator_4_Index = "04";
    }
}
