namespace FENTATIA.Model.Functions
{
    /// <summary>
    /// Variable indexes of the 0-10 V analog output's signals in the controller (value, state, errors).
    /// </summary>
    public static class Fn_AnalogOutput10V
    {
        public const string Actuator_1_Index = "01";
        public const string Actuator_2_Index = "02";
        public const string Actuator_11_Index = "11";
    }
}
