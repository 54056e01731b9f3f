/*
 * View model for the hour-counting function's command panel, resolved from the installation by
 * function id. The constructor casts the function at fxId to FnHourCounting001. When that function
 * offers SetTimerValue, the constructor fills a tooltip, an icon path, the command parameter and a
 * 0 to 1000000 value range with a start value of 50, all for binding. SendDataCommand reads
 * ValueCurrentValue back when the timer command is executed. Every property raises PropertyChanged
 * only when its value actually changes.
 */
using System;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.HourCountingFunction
{
    using Commands = FENTATIA.Model.LiveCommands.Commands;

    public class UcHourCountingCommandViewModel : CommandViewModel
    {
        #region Fields

        /// <summary>
        /// dmh backs SendData and dmi backs CurrentFunction. dmj and dmk back the tooltip and image
        /// path, and dml backs the command parameter. dmm, dmn and dmo back the minimum, maximum
        /// and current value.
        /// </summary>
        private SendDataCommand dmh;
        private FnHourCounting001 dmi;
        private string dmj;
        private string dmk;
        private Commands dml;
        private int dmm;
        private int dmn;
        private int dmo;

        #endregion

        public UcHourCountingCommandViewModel(int fxId)
        {
            FxId = fxId;

            // Get actual Function Model.
            var selectedFunction =
                PredefinedFunctionHelper.GetAsPredefinedFunction(Installation.GetInstance()[fxId] as FENTATIA.Model.Interfaces.IFunction)
                    as FnHourCounting001;

            // If the id does not resolve to an FnHourCounting001, construction stops here.
            // CurrentFunction, SendData and all Value properties keep their defaults: null, 0 or
            // the default Commands value.
            if (selectedFunction == null) return;

            CurrentFunction = selectedFunction;

            // Get function commands
            if (CurrentFunction != null)
                foreach (var liveCommands in CurrentFunction.RawFunction.AvailableLiveCommands)
                    if (liveCommands.Key == Commands.SetTimerValue)
                    {
                        // Set up related properties
                        ValueTooltip =
                            CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommands.Value);
                        // GetImagePath comes from CommandViewModel and is given the command and
                        // the function's part number.
                        ValueImagePath = GetImagePath(Commands.SetTimerValue,
                            CurrentFunction.RawFunction.PartNumber);
                        ValueParameter = Commands.SetTimerValue;
                        // The range and start value are fixed here, not read from the function. If
                        // the function does not list SetTimerValue, these stay 0 and the tooltip
                        // and image path stay null.
                        ValueMinValue = 0;
                        ValueMaxValue = 1000000;
                        ValueCurrentValue = 50;
                    }

            // SendData is created last and only for a resolved function.
            SendData = new SendDataCommand(this);
        }

        public SendDataCommand SendData
        {
            get => dmh;
            set
            {
                // object.Equals treats two nulls as equal and otherwise defers to the instance's
                // Equals, so re-assigning the same command raises no PropertyChanged.
                if (object.Equals(dmh, value)) return;
                dmh = value;
                OnPropertyChanged("SendData");
            }
        }

        public FnHourCounting001 CurrentFunction
        {
            get => dmi;
            set
            {
                if (object.Equals(dmi, value)) return;
                dmi = value;
                OnPropertyChanged("CurrentFunction");
            }
        }

        public string ValueTooltip
        {
            get => dmj;
            set
            {
                // Ordinal comparison: null to null is unchanged, while a tooltip that differs only
                // in letter case counts as a change and is announced.
                if (string.Equals(dmj, value, StringComparison.Ordinal)) return;

                dmj = value;
                OnPropertyChanged("ValueTooltip");
            }
        }

        public string ValueImagePath
        {
            get => dmk;
            set
            {
                if (string.Equals(dmk, value, StringComparison.Ordinal)) return;

                dmk = value;
                OnPropertyChanged("ValueImagePath");
            }
        }

        public Commands ValueParameter
        {
            get => dml;
            set
            {
                if (dml == value) return;

                dml = value;
                OnPropertyChanged("ValueParameter");
            }
        }

        public int ValueMinValue
        {
            get => dmm;
            set
            {
                if (dmm == value) return;

                dmm = value;
                OnPropertyChanged("ValueMinValue");
            }
        }

        public int ValueMaxValue
        {
            get => dmn;
            set
            {
                if (dmn == value) return;

                dmn = value;
                OnPropertyChanged("ValueMaxValue");
            }
        }

        public int ValueCurrentValue
        {
            get => dmo;
            set
            {
                // Any int is stored as given; the setter does not compare it with ValueMinValue or
                // ValueMaxValue.
                if (dmo == value) return;

                dmo = value;
                OnPropertyChanged("ValueCurrentValue");
            }
        }
    }
}
