/*
 * Builds the command panel state for one function, identified by fxId, that resolves to
 * FnIntruderSec002. The constructor stores that function and creates SendData. It then maps the
 * function's PredefinedFunctionCommand1 and PredefinedFunctionCommand2 live commands to their own
 * tooltip, icon path and parameter, named TurnOn and TurnOff. Setters raise PropertyChanged only
 * when the value changes.
 */
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.ZoneAlarmFunction
{
    using Commands = global::FENTATIA.Model.LiveCommands.Commands;

    public class UcZoneAlarmCommandViewModel : CommandViewModel
    {
        public UcZoneAlarmCommandViewModel(int fxId)
        {
            FxId = fxId;

            // A helper result that isn't FnIntruderSec002 becomes null here instead of throwing.
            FnIntruderSec002 currTempPreFunction = PredefinedFunctionHelper.GetAsPredefinedFunction(Installation.GetInstance()[fxId] as IFunction) as FnIntruderSec002;
            // Returning early leaves CurrentFunction and SendData null and every TurnOn and
            // TurnOff property at its default.
            if (currTempPreFunction == null)
                return;
            CurrentFunction = currTempPreFunction;

            // SendData only exists once a function was found, unlike the twin group view model,
            // which always creates it.
            SendData = new SendDataCommand(this);

            foreach (var cmd in CurrentFunction.RawFunction.AvailableLiveCommands)
            {

                // Only these two commands are mapped; any others are ignored. For example, a
                // function offering only PredefinedFunctionCommand2 fills the TurnOff properties
                // and leaves TurnOnTooltip and TurnOnImagePath null and TurnOnParameter at the
                // Commands default.
                switch (cmd.Key)
                {
                    case Commands.PredefinedFunctionCommand1:
                        // Tooltip text comes from the function's state label for this command
                        // entry; the icon comes from GetImagePath by command and part number.
                        TurnOnTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(cmd.Value);
                        TurnOnImagePath = GetImagePath(Commands.PredefinedFunctionCommand1, CurrentFunction.RawFunction.PartNumber);
                        TurnOnParameter = Commands.PredefinedFunctionCommand1;
                        break;
                    case Commands.PredefinedFunctionCommand2:
                        TurnOffTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(cmd.Value);
                        TurnOffImagePath = GetImagePath(Commands.PredefinedFunctionCommand2, CurrentFunction.RawFunction.PartNumber);
                        TurnOffParameter = Commands.PredefinedFunctionCommand2;
                        break;
                }
            }
        }

        // ---------- Properties that connect the commands with the buttons

        private SendDataCommand _SendData;
        private FnIntruderSec002 _CurrentFunction;
        private string _TurnOnTooltip;
        private string _TurnOffTooltip;
        private string _TurnOnImagePath;
        private string _TurnOffImagePath;
        /// <summary>
        /// These keep the Commands default value until the matching command is found in the
        /// constructor's loop.
        /// </summary>
        private Commands _TurnOnParameter;
        private Commands _TurnOffParameter;

        public SendDataCommand SendData { get => _SendData; set
            {
                if (Equals(_SendData, value))
                    return;
                _SendData = value;

                OnPropertyChanged();
            } }
        public FnIntruderSec002 CurrentFunction { get => _CurrentFunction;  set
            {
                if (Equals(_CurrentFunction, value))
                    return;
                _CurrentFunction = value;
                OnPropertyChanged();
            } }
        /// <summary>
        /// string.Equals here is ordinal, so setting identical text, or null over null, raises no
        /// notification.
        /// </summary>
        public string TurnOnTooltip { get => _TurnOnTooltip; set
            {
                if (string.Equals(_TurnOnTooltip, value))
                    return;
                _TurnOnTooltip = value;
                OnPropertyChanged();
            } }
        public string TurnOffTooltip { get => _TurnOffTooltip; set
            {
                if (string.Equals(_TurnOffTooltip, value))
                    return;
                _TurnOffTooltip = value;
                OnPropertyChanged();
            } }
        public string TurnOnImagePath { get => _TurnOnImagePath; set
            {
                if (string.Equals(_TurnOnImagePath, value))
                    return;
                _TurnOnImagePath = value;
                OnPropertyChanged();
            } }
        public string TurnOffImagePath { get => _TurnOffImagePath; set
            {
                if (string.Equals(_TurnOffImagePath, value))
                    return;
                _TurnOffImagePath = value;
                OnPropertyChanged();
            } }
        public Commands TurnOnParameter
        {
            get => _TurnOnParameter;
            set
            {
                if (_TurnOnParameter == value)
                    return;
                _TurnOnParameter = value;
                OnPropertyChanged();
            }
        }
        public Commands TurnOffParameter
        {
            get => _TurnOffParameter;
            set
            {
                if (_TurnOffParameter == value)
                    return;
                _TurnOffParameter = value;
                OnPropertyChanged();
            }
        }
    }
}
