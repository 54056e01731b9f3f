/*
 * Models one activity inside a FunctionItemValuedCalendarV2. An activity has a calendar window
 * made of months, days, a week-day value and start and end times. It also has three double action
 * ranges (raise, fall, steady) and eight int ranges split between the raise and fall sides. Given
 * a non-null owner, the constructor requires that owner to be the calendar. It then takes the next
 * Id after the calendar's existing activities and builds every range through FactoryOption,
 * attaching each range to the calendar's owner function. Given a null owner, the object keeps
 * placeholder ranges and Id 0. The public range properties hand out the live range objects, so
 * callers edit them in place.
 */
using Newtonsoft.Json;
using FENTATIA.Localization;

using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using System.Linq;
using System.Collections.Generic;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using IFunction = FENTATIA.Model.Interfaces.IFunction;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// Its identity within the owning calendar is Id, which the constructor derives from the
    /// sibling activities rather than from any counter.
    /// </summary>
    [Serializable]
    public class OptionCalendarActivityV2 : Option, IComparable<OptionCalendarActivityV2>
    {
        /// <summary>
        /// These become the ParameterSystemName of the three double ranges in SetupDefaultActions;
        /// the int ranges are given no system name.
        /// </summary>
        protected const string ActRaise = "act_raise_a";
        protected const string ActFall = "act_fall_a";
        protected const string ActSteady = "act_steady_a";

        /// <summary>
        /// SetupDefaultActions bounds these to 0..100.
        /// </summary>
        protected OptionRangeValued<double> ActionsRaise;
        protected OptionRangeValued<double> ActionsFall;
        protected OptionRangeValued<double> ActionsSteady;

        /// <summary>
        /// SetupDefaultActions bounds each of these to 0..10; the fall group below mirrors this
        /// group field for field.
        /// </summary>
        protected OptionRangeValued<int> ActionsRaiseEnableAutomationSignalCheckEs;
        protected OptionRangeValued<int> ActionsRaiseLevelSet;
        protected OptionRangeValued<int> ActionsRaiseColorSet;
        protected OptionRangeValued<int> ActionsRaiseOption;

        protected OptionRangeValued<int> ActionsFallEnableAutomationSignalCheckEs;
        protected OptionRangeValued<int> ActionsFallLevelSet;
        protected OptionRangeValued<int> ActionsFallColorSet;
        protected OptionRangeValued<int> ActionsFallOption;

        /// <summary>
        /// Placeholder ranges are created first so every field is non-null even when owner is null.
        /// In that case nothing after this runs and Id stays at its default of 0.
        /// </summary>
        public OptionCalendarActivityV2(IElement owner) : base(OptionFamilies.Calendar_CalendarActivityV2, owner)
        {
            ActionsRaise = new OptionRangeValued<double>();
            ActionsFall = new OptionRangeValued<double>();
            ActionsSteady = new OptionRangeValued<double>();

            ActionsRaiseEnableAutomationSignalCheckEs = new OptionRangeValued<int>();
            ActionsRaiseLevelSet = new OptionRangeValued<int>();
            ActionsRaiseColorSet = new OptionRangeValued<int>();
            ActionsRaiseOption = new OptionRangeValued<int>();

            ActionsFallEnableAutomationSignalCheckEs = new OptionRangeValued<int>();
            ActionsFallLevelSet = new OptionRangeValued<int>();
            ActionsFallColorSet = new OptionRangeValued<int>();
            ActionsFallOption = new OptionRangeValued<int>();

            if (owner != null)
            {
                // The only non-null owner accepted is a FunctionItemValuedCalendarV2; any other
                // element type throws before any range is configured.
                var valuedCalendarFunction = owner as FunctionItemValuedCalendarV2;
                if (valuedCalendarFunction != null)
                {

                    // Casting each Id to int? makes Max return null for an empty Activities list
                    // instead of throwing. Example: ids 0, 2 and 5 give maxId 5, so this activity
                    // gets Id 6; gaps left by removed activities are not reused.
                    var maxId = valuedCalendarFunction.Activities.Max(u => (int?)u.Id);
                    if (maxId.HasValue)
                    {
                        Id = (int)maxId + 1;
                    } else
                    {
                        Id = 0;
                    }                 
                }
                else
                {
                    throw new Exception("SCHEDULER NON TROVATO per la calendar activity");
                }

                // The ranges are owned by the calendar's owner function, not by the calendar or by
                // this activity.
                SetupDefaultActions(valuedCalendarFunction.OwnerFunction);
            }
        }

        /// <summary>
        /// Replaces each placeholder with a fresh factory instance and sets its bounds and owner.
        /// Each as-cast yields null if the factory returns a different type, and the next MaxValue
        /// assignment would then throw. The factory must therefore map SingleRangeDouble to
        /// OptionRangeValued&lt;double&gt; and SingleRangeInt to OptionRangeValued&lt;int&gt;.
        /// </summary>
        private void SetupDefaultActions(IFunction fun)
        {
            double min = 0;
            double max = 100;
            

            ActionsRaise = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble) as OptionRangeValued<double>;
            ActionsRaise.MaxValue = max;
            ActionsRaise.MinValue = min;
            ActionsRaise.ParameterSystemName = ActRaise;
            ActionsRaise.Owner = fun;

            ActionsFall = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble) as OptionRangeValued<double>;
            ActionsFall.MaxValue = max;
            ActionsFall.MinValue = min;
            ActionsFall.ParameterSystemName = ActFall;
            ActionsFall.Owner = fun;

            ActionsSteady = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble) as OptionRangeValued<double>;
            ActionsSteady.MaxValue = max;
            ActionsSteady.MinValue = min;
            ActionsSteady.ParameterSystemName = ActSteady;
            ActionsSteady.Owner = fun;


            // All eight int ranges share 0..10 and, unlike the double ranges, carry no
            // ParameterSystemName.
            ActionsRaiseEnableAutomationSignalCheckEs = FactoryOption.GetOption(OptionFamilies.SingleRangeInt) as OptionRangeValued<int>;
            ActionsRaiseEnableAutomationSignalCheckEs.MaxValue = 10;
            ActionsRaiseEnableAutomationSignalCheckEs.MinValue = 0;
            ActionsRaiseEnableAutomationSignalCheckEs.Owner = fun;

            ActionsRaiseLevelSet = FactoryOption.GetOption(OptionFamilies.SingleRangeInt) as OptionRangeValued<int>;
            ActionsRaiseLevelSet.MaxValue = 10;
            ActionsRaiseLevelSet.MinValue = 0;
            ActionsRaiseLevelSet.Owner = fun;

            ActionsRaiseColorSet = FactoryOption.GetOption(OptionFamilies.SingleRangeInt) as OptionRangeValued<int>;
            ActionsRaiseColorSet.MaxValue = 10;
            ActionsRaiseColorSet.MinValue = 0;
            ActionsRaiseColorSet.Owner = fun;

            ActionsRaiseOption = FactoryOption.GetOption(OptionFamilies.SingleRangeInt) as OptionRangeValued<int>;
            ActionsRaiseOption.MaxValue = 10;
            ActionsRaiseOption.MinValue = 0;
            ActionsRaiseOption.Owner = fun;



            ActionsFallEnableAutomationSignalCheckEs = FactoryOption.GetOption(OptionFamilies.SingleRangeInt) as OptionRangeValued<int>;
            ActionsFallEnableAutomationSignalCheckEs.MaxValue = 10;
            ActionsFallEnableAutomationSignalCheckEs.MinValue = 0;
            ActionsFallEnableAutomationSignalCheckEs.Owner = fun;

            ActionsFallLevelSet = FactoryOption.GetOption(OptionFamilies.SingleRangeInt) as OptionRangeValued<int>;
            ActionsFallLevelSet.MaxValue = 10;
            ActionsFallLevelSet.MinValue = 0;
            ActionsFallLevelSet.Owner = fun;

            ActionsFallColorSet = FactoryOption.GetOption(OptionFamilies.SingleRangeInt) as OptionRangeValued<int>;
            ActionsFallColorSet.MaxValue = 10;
            ActionsFallColorSet.MinValue = 0;
            ActionsFallColorSet.Owner = fun;

            ActionsFallOption = FactoryOption.GetOption(OptionFamilies.SingleRangeInt) as OptionRangeValued<int>;
            ActionsFallOption.MaxValue = 10;
            ActionsFallOption.MinValue = 0;
            ActionsFallOption.Owner = fun;
        }

        /// <summary>
        /// The constructor sets this from the owning calendar; the public setter can overwrite it,
        /// and nothing here checks that it is unique.
        /// </summary>
        public int Id { get; set; }

        public string ActivityName { get; set; }


        /// <summary>
        /// The window fields are stored exactly as given; this class checks neither month, day or
        /// time ranges nor that start comes before end.
        /// </summary>
        public int StartMonth { get; set; }

        public int EndMonth { get; set; }

        public int StartDay { get; set; }

        public  int EndDay { get; set;  }

        public int WeekDaysNum { get; set; }

        public TimeSpan StartTime { get; set; }
        public TimeSpan EndTime { get; set; }

        public int ActivityType { get; set; }


        /// <summary>
        /// These return the range objects themselves, so callers change values on the shared
        /// instance. After construction with an owner, they are the factory instances configured in
        /// SetupDefaultActions.
        /// </summary>
        public OptionRangeValued<double> Raise { get { return ActionsRaise; } }

        public OptionRangeValued<double> Fall { get { return ActionsFall; } }

        public OptionRangeValued<double> Steady { get { return ActionsSteady; } }


        public OptionRangeValued<int> RaiseEnableAutomationSignalCheckEs { get { return ActionsRaiseEnableAutomationSignalCheckEs; } }

        public OptionRangeValued<int> RaiseLevelSet { get { return ActionsRaiseLevelSet; } }

        public OptionRangeValued<int> RaiseColorSet { get { return ActionsRaiseColorSet; } }

        public OptionRangeValued<int> RaiseOption { get { return ActionsRaiseOption; } }

        public OptionRangeValued<int> FallEnableAutomationSignalCheckEs { get { return ActionsFallEnableAutomationSignalCheckEs; } }

        public OptionRangeValued<int> FallLevelSet { get { return ActionsFallLevelSet; } }

        public OptionRangeValued<int> FallColorSet { get { return ActionsFallColorSet; } }

        public OptionRangeValued<int> FallOption { get { return ActionsFallOption; } }

        /// <summary>
        /// Both lookup tables are keyed by SmartLight enums and stay null until a caller assigns
        /// them.
        /// </summary>
        public Dictionary<SmartLightEnableAutomationSet, string> AvailableAutomations { get; set; }

        public Dictionary<SmartLightOptionSet, string> AvailableOptionsSet { get; set; }

        /// <summary>
		/// Return string value to be stored in the ParameterEntity table
		/// </summary>
		public override string GetAsTag()
        {
            string result = string.Empty;
            return result;
        }

        public override void Reset()
        {
        }

        public int CompareTo(OptionCalendarActivityV2 other)
        {
            return 0;
        }
    }
}
