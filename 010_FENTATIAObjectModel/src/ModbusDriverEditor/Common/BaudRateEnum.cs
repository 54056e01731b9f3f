/*
 * Lists the serial baud rates a driver can use.
 */
using System.ComponentModel;

namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common
{
    public enum BaudRateEnum
    {
        /// <summary>
        /// Each member's Description holds the rate as text, for display. Its numeric value is only
        /// its position in the list, from 0 to 17. So BR9600 is 7, not 9600.
        /// </summary>
        [Description("110")]BR110=0,
        [Description("150")]BR150=1,
        [Description("300")]BR300=2,
        [Description("600")]BR600=3,
        [Description("1200")]BR1200=4,
        [Description("2400")]BR2400=5,
        [Description("4800")]BR4800=6,
        [Description("9600")]BR9600=7,
        [Description("14400")]BR14400=8,
        [Description("19200")]BR19200=9,
        [Description("28800")]BR28800=10,
        [Description("38400")]BR38400=11,
        [Description("57600")]BR57600=12,
        [Description("76800")]BR76800=13,
        [Description("115200")]BR115200=14,
        [Description("128000")]BR12800=15,
        [Description("230400")]BR230400=16,
        [Description("256000")]BR256000=17,
    }
}
