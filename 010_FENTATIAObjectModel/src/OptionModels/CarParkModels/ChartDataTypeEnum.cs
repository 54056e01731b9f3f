/*
 * Flags enum with one bit per chart data type, P1 to P4, so several types can be combined; for
 * example, P1 | P3 is 5. The names without underscores share the same values.
 */
#region Using Directives

using System;

#endregion //Using Directives

namespace FENTATIA.ObjectModel.OptionModels.CarParkModels
{
    [Flags]
    public enum ChartDataTypeEnum
    {
        P0_None = 0,
        P1_Measure128 = 1 << 0,
        P2_Reference128 = 1 << 1,
        P3_CrossTalkMeasure = 1 << 2,
        P4_History = 1 << 3,
        // The names the V8 sensor manager uses.
        P1Measure128 = P1_Measure128,
        P2Reference128 = P2_Reference128,
        P3CrossTalk = P3_CrossTalkMeasure,
        P4History = P4_History,
        /// <summary>
        /// All is 1 | 2 | 4 | 8 = 15. Because P0_None is 0, HasFlag(P0_None) is true for every
        /// value.
        /// </summary>
        All = P1_Measure128 | P2_Reference128 | P3_CrossTalkMeasure | P4_History
    }
}
