/*
 * Read priority: READ_ONCE is 0, the loop levels 1 to 10 keep their own number, and USE_TIMER is
 * 100. Only ONCE, LOOP and TIMER carry a Description; levels 2 to 10 have none.
 */
using System.ComponentModel;

namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

public enum VariablePriorityLevelEnum
{
    [Description("ONCE")] READ_ONCE = 0,
    [Description("LOOP")] READ_LEVEL_1 = 1,
    READ_LEVEL_2 = 2,
    READ_LEVEL_3 = 3,
    READ_LEVEL_4 = 4,
    READ_LEVEL_5 = 5,
    READ_LEVEL_6 = 6,
    READ_LEVEL_7 = 7,
    READ_LEVEL_8 = 8,
    READ_LEVEL_9 = 9,
    READ_LEVEL_10 = 10,
    [Description("TIMER")] USE_TIMER = 100,
    // Names the driver editor's panels (012 Controls/ModbusDriverEditor) give them.
    Fast = READ_LEVEL_1, Normal = READ_LEVEL_2
}
