/*
 * Holds a fixed table of multi-state output definitions and picks the one that fits a given
 * installation element. The constructor fills a private list once through Init, and callers read
 * it through a read-only wrapper. GetMultiStateOutput resolves an ElementQualifier in three steps:
 * it looks up the element in the current installation, maps the element's part number to a
 * MultiStateId, and fetches the single list entry with that id. The static constructor creates a
 * shared instance, and the public constructor lets further instances be built, each with its own
 * copy of the table.
 */
namespace FENTATIA.Model.Management.Bacnet
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using FENTATIA.Model.Core;
    using FENTATIA.Model.Helpers;
    using FENTATIA.Model.Interfaces;
    using IElement = FENTATIA.Model.Interfaces.IElement;
    using FENTATIA.Model.Management.Bacnet.MemoryMaps;
    using FENTATIA.Model.Management.Bacnet.Providers;

    public class MultiStateOutputRepository
    {
        #region Fields

        /// <summary>
        /// Only Init adds to this list, during construction. Nothing shown removes entries, so it
        /// holds the fifteen groups Init creates.
        /// </summary>
        private readonly IList<MultiState> _multiStateOutputList;

        #endregion Fields

        #region Properties

        /// <summary>
        /// GetInstance is called on each access, so lookups use whatever installation it returns at
        /// that moment, not one captured at construction.
        /// </summary>
        private static Installation.Installation CurInstallation
        {
            get
            {
                return Installation.Installation.GetInstance();
            }
        }

        /// <summary>
        /// Each read wraps the live list in a new ReadOnlyCollection. Callers cannot add or remove
        /// groups, but they receive the same MultiState objects the repository holds.
        /// </summary>
        public IList<MultiState> MultiStateOutputList
        {
            get
            {
                return new ReadOnlyCollection<MultiState>(this._multiStateOutputList);
            }
        }

        public static MultiStateOutputRepository Instance { get; private set; }

        #endregion Properties

        #region  Constructors

        /// <summary>
        /// The static constructor runs once, before the type is first used, and Instance is still
        /// null then. The check therefore passes, and the shared repository is built here.
        /// </summary>
        static MultiStateOutputRepository()
        {
            if (Instance == null)
            {
                Instance = new MultiStateOutputRepository();
            }
        }

        public MultiStateOutputRepository()
        {
            this._multiStateOutputList = new List<MultiState>();
            // Init has to run after the list is created, because it adds to _multiStateOutputList.
            Init();
        }

        #endregion  Constructors

        #region Methods

        /// <summary>
        /// Within each group, the first State argument numbers the states from 1 upward. The third
        /// argument is set per group and need not follow that order: group 6 gives Play 50, Stop 52
        /// and Pause 51. Ids run 1 to 9 and then 23 to 28. GetMultiStateOutput finds a group by
        /// MultiStateId rather than by position, so ids must stay distinct, and a new group is only
        /// reachable once a case there yields its id.
        /// </summary>
        private void Init()
        {
            var multi1 = new MultiState();
            multi1.ListState.Add(new State(1, "On", 1));
            multi1.ListState.Add(new State(2, "Off", 2));
            multi1.MultiStateId = 1;
            this._multiStateOutputList.Add(multi1);

            var multi2 = new MultiState();
            multi2.ListState.Add(new State(1, "Armed", 1));
            multi2.ListState.Add(new State(2, "Disarmed", 2));
            // The third values jump to 5 and 6 here, the same pair group 3 uses for its enable and
            // disable states.
            multi2.ListState.Add(new State(3, "Enable", 5));
            multi2.ListState.Add(new State(4, "Disable", 6));
            multi2.MultiStateId = 2;
            this._multiStateOutputList.Add(multi2);

            var multi3 = new MultiState();
            multi3.ListState.Add(new State(1, "Enable_alarm", 5));
            multi3.ListState.Add(new State(2, "Disable_alarm", 6));
            multi3.MultiStateId = 3;
            this._multiStateOutputList.Add(multi3);

            var multi4 = new MultiState();
            multi4.ListState.Add(new State(1, "Start", 1));
            multi4.ListState.Add(new State(2, "Stop", 2));
            multi4.MultiStateId = 4;
            this._multiStateOutputList.Add(multi4);

            var multi5 = new MultiState();
            multi5.ListState.Add(new State(1, "Siren_start", 1));
            multi5.ListState.Add(new State(2, "Siren_stop", 2));
            multi5.MultiStateId = 5;
            this._multiStateOutputList.Add(multi5);

            var multi6 = new MultiState();
            multi6.ListState.Add(new State(1, "Play", 50));
            multi6.ListState.Add(new State(2, "Stop", 52));
            multi6.ListState.Add(new State(3, "Pause", 51));
            multi6.MultiStateId = 6;
            this._multiStateOutputList.Add(multi6);

            var multi7 = new MultiState();
            multi7.ListState.Add(new State(1, "Play", 1));
            multi7.ListState.Add(new State(2, "Stop", 2));
            multi7.MultiStateId = 7;
            this._multiStateOutputList.Add(multi7);

            var multi8 = new MultiState();
            multi8.ListState.Add(new State(1, "Heat_toff", 10));
            multi8.ListState.Add(new State(2, "Heat_t1", 11));
            multi8.ListState.Add(new State(3, "Heat_t2", 12));
            multi8.ListState.Add(new State(4, "Heat_t3", 13));
            multi8.ListState.Add(new State(5, "Cool_toff", 14));
            multi8.ListState.Add(new State(6, "Cool_t1", 15));
            multi8.ListState.Add(new State(7, "Cool_t2", 16));
            multi8.ListState.Add(new State(8, "Cool_t3", 17));
            multi8.MultiStateId = 8;
            this._multiStateOutputList.Add(multi8);

            var multi9 = new MultiState();
            multi9.ListState.Add(new State(1, "Enable_override_disarmed", 1));
            multi9.ListState.Add(new State(2, "Disable_override_disarmed", 2));
            multi9.MultiStateId = 9;
            this._multiStateOutputList.Add(multi9);

            var multi23 = new MultiState();
            multi23.ListState.Add(new State(1, "down", 0));
            multi23.ListState.Add(new State(2, "up", 1));
            multi23.MultiStateId = 23;
            this._multiStateOutputList.Add(multi23);

            var multi24 = new MultiState();
            multi24.ListState.Add(new State(1, "close", 0));
            multi24.ListState.Add(new State(2, "open", 1));
            multi24.MultiStateId = 24;
            this._multiStateOutputList.Add(multi24);

            var multi25 = new MultiState();
            multi25.ListState.Add(new State(1, "On", 1));
            multi25.ListState.Add(new State(2, "Off", 2));
            multi25.ListState.Add(new State(3, "toggle", 3));
            multi25.MultiStateId = 25;
            this._multiStateOutputList.Add(multi25);

            var multi26 = new MultiState();
            multi26.ListState.Add(new State(1, "Trigger_S1_Action", 1));
            multi26.ListState.Add(new State(2, "Trigger_S2_Action", 2));
            multi26.ListState.Add(new State(3, "Trigger_S3_Action", 3));
            multi26.ListState.Add(new State(4, "Trigger_S4_Action", 4));
            multi26.ListState.Add(new State(5, "Trigger_S5_Action", 5));
            multi26.ListState.Add(new State(6, "Trigger_Off_Action", 6));
            multi26.MultiStateId = 26;
            this._multiStateOutputList.Add(multi26);

            var multi27 = new MultiState();
            multi27.ListState.Add(new State(1, "Turn_On", 1));
            multi27.ListState.Add(new State(2, "Turn_Off", 2));
            multi27.ListState.Add(new State(3, "Toggle", 3));
            multi27.ListState.Add(new State(4, "Automation_Enable", 4));
            multi27.ListState.Add(new State(5, "Automation_Disable", 5));
            multi27.ListState.Add(new State(6, "Automation_Toggle", 6));
            multi27.MultiStateId = 27;
            this._multiStateOutputList.Add(multi27);

            var multi28 = new MultiState();
            multi28.ListState.Add(new State(1, "Start", 1));
            multi28.ListState.Add(new State(2, "Stop", 2));
            multi28.ListState.Add(new State(3, "Pause", 3));
            multi28.MultiStateId = 28;
            this._multiStateOutputList.Add(multi28);
        }

        internal MultiState GetMultiStateOutput(ElementQualifier elementQualifier)
        {
            // PrimaryUId selects the installation element. SecondaryUid is consulted only in the
            // smart-light case.
            int elementUid = elementQualifier.PrimaryUId;
            string partialObjectName = elementQualifier.SecondaryUid;

            Function function;
            IElement element = CurInstallation[elementUid];
            // A null element fails the is test just as a non-Function element does, and both
            // return null.
            if (element is Function)
            {
                function = element as Function;
            }
            else
            {
                return null;
            }

            // Stays null unless a case assigns it, and the smart-light case can leave it null.
            int? multiStateOutputId = null;

            // Part numbers match exactly and case-sensitively. Several share a group: FN__LGT002,
            // FN__LGT005, FN__TempSysCool001 and FN__TempSysHeat002 all give 1, and the three
            // timers and FN__CarHeating001 give 4. An unlisted part number returns null before the
            // list is searched.
            switch (function.PartNumber)
            {
                case "FN__LGT002":
                case "FN__LGT005":
                    multiStateOutputId = 1;
                    break;

                case "FN__TempZone001":
                    multiStateOutputId = 8;
                    break;

                case "FN__IntruderMain001":
                    multiStateOutputId = 2;
                    break;

                case "FN__IntruderSec002":
                    multiStateOutputId = 9;
                    break;

                case "FN__SmokeAlarm001":
                case "FN__WaterAlarm001":
                    multiStateOutputId = 3;
                    break;

                case "FN__SIREN001":
                    multiStateOutputId = 5;
                    break;

                case "FN__TempSysCool001":
                case "FN__TempSysHeat002":
                    multiStateOutputId = 1;
                    break;

                case "FN__Timer001":
                case "FN__Timer002":
                case "FN__Timer003":
                    multiStateOutputId = 4;
                    break;

                case "FN__Sequence001":
                case "FN__DimmerSequence001":
                    multiStateOutputId = 6;
                    break;

                case "FN__CarHeating001":
                    multiStateOutputId = 4;
                    break;

                case "FN__Playback001":
                    multiStateOutputId = 7;
                    break;

                case "FN__Rollerblind010":
                    multiStateOutputId = 23;
                    break;

                case "FN__WindowControl010":
                    multiStateOutputId = 24;
                    break;

                case "FN_LightGroupCommand001":
                    multiStateOutputId = 25;
                    break;

                case "FN__SmartLight":
                    // Only the Trigger_S1_Action sub-object gets group 26; any other leaves the id
                    // null. SecondaryUid must be non-null here, because Equals is called on it.
                    if (partialObjectName.Equals(PartialObjectName.TriggerS1Action))
                    {
                        multiStateOutputId = 26;
                    }
                    break;

                case "FN__Switch":
                    multiStateOutputId = 27;
                    break;

                case "FN__Program":
                    multiStateOutputId = 28;
                    break;

                default:
                    return null;
            }

            // Example: a Function with part number FN__Timer002 sets the id to 4, and the
            // predicate selects the Start/Stop group. A null id compared with an int MultiStateId
            // is false for every entry, so nothing matches. The message and the BacnetManager tag
            // go to the helper for the case where more than one entry has the same id.
            return CollectionHelper.GetSingleOrDefault(MultiStateOutputList, m => m.MultiStateId == multiStateOutputId, String.Format("In MultiStateOutputList: MultiStateOutput with MultiStateId: {0} has more then one occurence", multiStateOutputId), "BacnetManager");
        }

        #endregion Methods
    }
}
