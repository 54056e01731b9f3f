/*
 * Zero-based tab positions 0 to 4 for the variable panel; the first four follow TabEnum's member
 * order.
 */
namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelVariable
{
    public static class AppConstants
    {
        public const int TabMultiIndex = 0;
        public const int TabLimitIndex = 1;
        public const int TabScaleIndex = 2;
        public const int TabRulesIndex = 3;
        public const int TabWarnsIndex = 4;
    }
}
