/*
 * Builds, once, a fixed lookup table that pairs multistate values between BACnet and Smart
 * Dupline. The static constructor creates the only instance, and its private constructor fills
 * StateEntries through PopulateEntries. Callers reach the instance through GetInstance, then read
 * StateEntries or GetEntries, which hand out the same dictionary. Each integer key selects one
 * category. Its list pairs a 1-based BACnet state with a state name and the Smart Dupline value
 * that state corresponds to.
 */
using System;
using System.Collections.Generic;

namespace FENTATIA.Model.Management.Bacnet.Helper
{
    public class BacnetMultistateHelper
    {
        /// <summary>
        /// Keyed by category number from 1 to 28. The field is readonly but the dictionary and its
        /// lists are not, so anything a caller adds or removes is seen by every other user of the
        /// single instance.
        /// </summary>
        public readonly Dictionary<int, List<StateEntry>> StateEntries;
        private static readonly BacnetMultistateHelper _helper;

        /// <summary>
        /// The runtime runs this once, before the type is first used, so GetInstance never sees a
        /// null instance. If PopulateEntries throws, for example on a duplicate key, the type fails
        /// to initialise and every later use throws TypeInitializationException.
        /// </summary>
        static BacnetMultistateHelper()
        {
            if (_helper == null)
                _helper = new BacnetMultistateHelper();
        }
        internal bool AllowGeneratioNewId { get; set; }

        /// <summary>
        /// Every call returns the same object, built in the static constructor.
        /// </summary>
        public static BacnetMultistateHelper GetInstance()
        {
            return _helper;
        }

        /// <summary>
        /// Private, so the static constructor's instance is the only one. The dictionary must exist
        /// before PopulateEntries adds to it.
        /// </summary>
        private BacnetMultistateHelper()
        {
            StateEntries = new Dictionary<int, List<StateEntry>>();
            PopulateEntries();
        }

        /// <summary>
        /// Adds 28 categories: keys 1 to 9 in the input region and 10 to 28 in the output region.
        /// Dictionary.Add throws ArgumentException on a key already present, so a new category
        /// needs an unused key. Within each list BacnetState normally counts up from 1 in list
        /// order, while SmartDuplineState follows its own numbering per category, so the two need
        /// not match.
        /// </summary>
        private void PopulateEntries()
        {
            #region INPUT CATEGORY
            // ON | OFF
            var e = new List<StateEntry>
            {
                new StateEntry(1, "On", 1),
                new StateEntry(2, "Off", 2)
            };

            // In key 1, BACnet 1 pairs with Dupline 1 and BACnet 2 with Dupline 2, so here the two
            // numberings coincide.
            StateEntries.Add(1, e);

            // ALARM (RARM & ALARM)
            List<StateEntry> event1 = new List<StateEntry>
            {
                new StateEntry(1, "Armed", 1),
                new StateEntry(2, "Disarmed", 2),
                new StateEntry(3, "Enable", 5),
                new StateEntry(4, "Disable", 6)
            };
            // Key 2 is where they part: BACnet 3 "Enable" pairs with Dupline 5, and BACnet 4
            // "Disable" with Dupline 6.
            StateEntries.Add(2, event1);

            // ALARM ONLY
            var event2 = new List<StateEntry>
            {
                new StateEntry(1, "Enable_alarm", 5),
                new StateEntry(2, "Disable_alarm", 6)
            };
            // Key 3 reuses Dupline 5 and 6 from key 2 but numbers them BACnet 1 and 2. The same
            // Dupline value therefore maps to a different BACnet state depending on the key.
            StateEntries.Add(3, event2);

            // BLIND (BILG)
            var event3 = new List<StateEntry>
            {
                new StateEntry(1, "Start", 1),
                new StateEntry(2, "Stop", 2)
            };
            StateEntries.Add(4, event3);

            // AOUD
            var event4 = new List<StateEntry>
            {
                new StateEntry(1, "Siren_start", 1),
                new StateEntry(2, "Siren_stop", 2)
            };
            StateEntries.Add(5, event4);

            // SIDM
            var event5 = new List<StateEntry>
            {
                new StateEntry(1, "Play", 50),
                new StateEntry(2, "Stop", 52),
                new StateEntry(3, "Pause", 51)
            };
            // Dupline values here are out of order: BACnet 2 "Stop" is 52 and BACnet 3 "Pause" is
            // 51. A lookup must go by the entry, not by arithmetic on BacnetState.
            StateEntries.Add(6, event5);

            // SCTS
            var event6 = new List<StateEntry>
            {
                new StateEntry(1, "Play", 1),
                new StateEntry(2, "Stop", 2)
            };
            StateEntries.Add(7, event6);

            // HEAT | COOL
            var event7 = new List<StateEntry>
            {
                new StateEntry(1, "Heat_off", 10),
                new StateEntry(2, "Heat_t1", 11),
                new StateEntry(3, "Heat_t2", 12),
                new StateEntry(4, "Heat_t3", 13),
                new StateEntry(5, "Cool_off", 14),
                new StateEntry(6, "Cool_t1", 15),
                new StateEntry(7, "Cool_t2", 16),
                new StateEntry(8, "Cool_t3", 17)
            };
            // An offset run: BacnetState n pairs with Dupline n + 9, so BACnet 5 "Cool_off" pairs
            // with 14.
            StateEntries.Add(8, event7);

            // ALARM SYSTEM
            var event8 = new List<StateEntry>
            {
                new StateEntry(1, "Enable_override_disarmed", 1),
                new StateEntry(2, "Disable_override_disarmed", 2)
            };
            StateEntries.Add(9, event8);
            #endregion

            #region OUTPUT CATEGORY  
            // DALI LIGHT
            var output1 = new List<StateEntry>
            {
                new StateEntry(1, "Toggle", 1),
                new StateEntry(2, "SetColour", 2)
            };
            StateEntries.Add(10, output1);

            // ALARM BINARY 
            var output2 = new List<StateEntry>
            {
                new StateEntry(1, "No_alarm", 0),
                new StateEntry(2, "Alarm", 1)
            };
            // From here on, most output lists start their Dupline values at 0. In keys such as 11,
            // 12 and 14, Dupline equals BacnetState minus 1.
            StateEntries.Add(11, output2);

            // TIMED SWITCHING
            var output3 = new List<StateEntry>
            {
                new StateEntry(1, "Not_running", 0),
                new StateEntry(2, "running", 1)
            };

            StateEntries.Add(12, output3);

            // AUDIO AMPLIFIER
            var output4 = new List<StateEntry>
            {
                new StateEntry(1, "Not_running", 0),
                new StateEntry(2, "Running", 1),
                new StateEntry(3, "Pause", 2)
            };
            StateEntries.Add(13, output4);

            // SIREN
            var output5 = new List<StateEntry>
            {
                new StateEntry(1, "Siren_off", 0),
                new StateEntry(2, "Siren_on", 1)
            };
            StateEntries.Add(14, output5);

            // SATELLITE LIGHT
            var output6 = new List<StateEntry>
            {
                new StateEntry(1, "On", 1),
                new StateEntry(2, "Off", 0)
            };
            // Same names as key 1, but "Off" is 0 here and 2 in key 1, so a name alone does not
            // identify a Dupline value.
            StateEntries.Add(15, output6);

            // TEMPERATURE CONTROLLER
            var output7 = new List<StateEntry>
            {
                new StateEntry(1, "Off", 0),
                new StateEntry(2, "Heat_on", 1),
                new StateEntry(3, "Cool_on", 2),
                new StateEntry(4, "Heat_cool_on", 3)
            };
            StateEntries.Add(16, output7);

            // THERMOSTAT
            var output8 = new List<StateEntry>
            {
                new StateEntry(1, "Heat", 1),
                new StateEntry(2, "Cool", 2),
                new StateEntry(3, "Heat_cool", 3)
            };
            StateEntries.Add(17, output8);

            // Alarm_Zone Output
            var output9 = new List<StateEntry>
            {
                new StateEntry(1, "Deactivated_with_no_sensors_active", 0),
                new StateEntry(2, "Deactivated_with_sensor_active", 1),
                new StateEntry(3, "Arming", 2),
                new StateEntry(4, "All_armed", 3),
                new StateEntry(5, "Armed_in_at_least_one_zone", 4),
                new StateEntry(6, "Arming_with_sensor_active", 5),
                new StateEntry(7, "Disarming", 6),
                new StateEntry(8, "Alarm", 7),
                new StateEntry(9, "Waiting_acknoledgement", 8)
            };
            StateEntries.Add(18, output9);

            // Alarm_Group Output
            var output10 = new List<StateEntry>
            {
                new StateEntry(1, "Deactivated_with_no_sensors_active", 0),
                new StateEntry(2, "Deactivated_with_sensor_active", 1),
                new StateEntry(3, "Arming", 2),
                new StateEntry(4, "Arming_with_sensor_active", 3),
                new StateEntry(5, "Armed", 4),
                new StateEntry(6, "Disarming", 6),
                new StateEntry(7, "Alarm", 7)
            };
            // Dupline 5 is skipped: BACnet 5 "Armed" is 4 and BACnet 6 "Disarming" is 6. In key
            // 18, "Disarming" is 6 at BACnet 7.
            StateEntries.Add(19, output10);

            // BLIND Control
            var output11 = new List<StateEntry>
            {
                new StateEntry(1, "stop", 0),
                new StateEntry(2, "moving", 1),
                new StateEntry(3, "moving_up", 2),
                new StateEntry(4, "moving_down", 3),
                new StateEntry(5, "moving_clock", 4),
                new StateEntry(6, "moving_anticlock", 5),
                new StateEntry(7, "reset_up", 6),
                new StateEntry(8, "reset_down", 7)
            };
            StateEntries.Add(20, output11);

            // BLIND Position Control
            var output12 = new List<StateEntry>
            {
                new StateEntry(1, "stop", 0),
                new StateEntry(2, "moving", 1),
                new StateEntry(3, "open", 2),
                new StateEntry(4, "close", 3),
                new StateEntry(7, "reset_up", 6),
                new StateEntry(8, "reset_down", 7)
            };
            // The six entries' BacnetState values jump from 4 to 7, so the entry at list index 4
            // has BacnetState 7. Find entries by BacnetState, not by position.
            StateEntries.Add(21, output12);

            // Process temperature controller
            var output13 = new List<StateEntry>
            {
                new StateEntry(1, "t_off", 0),
                new StateEntry(2, "t1", 1),
                new StateEntry(3, "t2", 2),
                new StateEntry(4, "t3", 3),
                new StateEntry(5, "t_manual", 4)
            };
            StateEntries.Add(22, output13);

            // Shutter direction
            var output14 = new List<StateEntry>
            {
                new StateEntry(1, "down", 0),
                new StateEntry(2, "up", 1)
            };
            StateEntries.Add(23, output14);

            // Shutter position
            var output15 = new List<StateEntry>
            {
                new StateEntry(1, "close", 0),
                new StateEntry(2, "open", 1)
            };
            StateEntries.Add(24, output15);

            // Shutter control
            var output16 = new List<StateEntry>
            {
                new StateEntry(1, "off", 0),
                new StateEntry(2, "reverse", 1),
                new StateEntry(3, "moving_up", 2),
                new StateEntry(4, "moving_down", 3)
            };
            StateEntries.Add(25, output16);

            //Shutter controller
            var output17 = new List<StateEntry>
            {
                new StateEntry(1, "off", 0),
                new StateEntry(2, "reverse", 1),
                new StateEntry(3, "opening", 2),
                new StateEntry(4, "closing", 3)
            };
            StateEntries.Add(26, output17);

            // BACKLIGHT
            var output18 = new List<StateEntry>
            {
                new StateEntry(1, "off", 0),
                new StateEntry(2, "scenario_1", 1),
                new StateEntry(3, "scenario_2", 2),
                new StateEntry(4, "scenario_3", 3),
                new StateEntry(5, "scenario_4", 4),
                new StateEntry(6, "scenario_5", 5),
                new StateEntry(7, "scenario_6", 6),
                new StateEntry(8, "toggle", 7),
                new StateEntry(9, "on", 8),
                new StateEntry(10, "full_on", 9)
            };
            StateEntries.Add(27, output18);

            // Backlight TE05
            var output19 = new List<StateEntry>
            {
                new StateEntry(1, "setpoint_heat", 0),
                new StateEntry(2, "setpoint_cool", 3),
                new StateEntry(3, "energy_save_heat", 6),
                new StateEntry(4, "energy_save_cool", 9),
                new StateEntry(5, "antifreeze", 12)
            };
            // Dupline values step by 3: BacnetState n pairs with 3 × (n − 1), so BACnet 5
            // "antifreeze" is 12.
            StateEntries.Add(28, output19);
            #endregion
        }

        /// <summary>
        /// Returns the StateEntries field itself rather than a copy, so it gives exactly what the
        /// public field gives.
        /// </summary>
        public Dictionary<int, List<StateEntry>> GetEntries()
        {
            return StateEntries;
        }
    }


    /// <summary>
    /// One row of a category: a BACnet state, its name, and the Smart Dupline value paired with it.
    /// </summary>
    public class StateEntry
    {
        /// <summary>
        /// Values are stored as given with no checks, so each row's range and uniqueness rest on
        /// the lists in PopulateEntries.
        /// </summary>
        public StateEntry(int bacnetState, String stateName, Int32 smartDuplineState)
        {
            BacnetState = bacnetState;
            StateName = stateName;
            SmartDuplineState = smartDuplineState;
        }
        /// <summary>
        /// Properties are set in the constructor and readable, but not writable, from outside this class.
        /// </summary>
        public int BacnetState { get; private set; }

        public string StateName { get; private set; }

        /// <summary>
        /// Unlike BacnetState, this may start at 0 and need not be contiguous, as keys 19 and 28
        /// show.
        /// </summary>
        public int SmartDuplineState { get; private set; }
    }
}
