/*
 * Maps a signal to its relationship string according to its current work mode. Digital switch and
 * push-button inputs get a fixed name built from their ordinal counter. Modbus inputs and outputs
 * pass through the signal's own Relationship text, and every other mode yields an empty string.
 */
namespace FENTATIA.Model.Helpers
{
    using Core;
    using Common;

    internal static class RelationshipHelper
    {
        /// <summary>
        ///     Gets the Relationship string of the Signal <see cref="Signal" /> according to the mode.
        /// </summary>
        /// <param name="signal">The Signal <see cref="Signal" />.</param>
        /// <returns>The Relationship string.</returns>
        internal static string GetRelationshipString(Signal signal)
        {
            // Empty string is the result for any mode not listed below, and for switch or
            // push-button signals whose counter falls outside 1 to 8.
            var str = string.Empty;
            switch (signal.CurrentWorkMode)
            {
                case SignalModalities.In_Real_Digital_Switch:
                case SignalModalities.In_Real_Digital_PushButton:
                    // The counter picks the input channel name, so counter 3 gives "in_3", while 0
                    // or 9 match no case and leave str empty.
                    switch (signal.OrdinalCounter)
                    {
                        case 1:
                            str = @"in_1";
                            break;
                        case 2:
                            str = @"in_2";
                            break;
                        case 3:
                            str = @"in_3";
                            break;
                        case 4:
                            str = @"in_4";
                            break;
                        case 5:
                            str = @"in_5";
                            break;
                        case 6:
                            str = @"in_6";
                            break;
                        case 7:
                            str = @"in_7";
                            break;
                        case 8:
                            str = @"in_8";
                            break;
                    }

                    break;
                case SignalModalities.In_Real_Analogue_Modbus:
                case SignalModalities.In_Real_Digital_Modbus:
                case SignalModalities.Out_Real_Digital_Modbus:
                case SignalModalities.Out_Real_Analogue_Modbus:
                    // Modbus signals carry their own relationship text, which is returned as it
                    // stands.
                    str = signal.Relationship;
                    break;
            }

            return str;
        }
    }
}
