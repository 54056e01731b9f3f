/*
 * View model for the Dupline digital thermostat command view, built from a function id. The
 * constructor looks the id up in the installation singleton and converts it to its predefined
 * form. It keeps the result only when it is an FnDigitalThermostat010, and only then creates the
 * SendData command. Both properties raise a change notification only when the value actually
 * changes.
 */
namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.DuplineDigitalThermostatFunction
{
    using System;
    using System.Windows;
    using FENTATIA.IO;
    using FENTATIA.Model.Extensions;
    using FENTATIA.Model.Helpers;
    using FENTATIA.Model.Installation;
    using FENTATIA.Model.Interfaces;
    using FENTATIA.Model.LiveCommands;
    using FENTATIA.Model.Options;
    using FENTATIA.Model.PredefinedFunctions;

    /// <summary>
    /// ViewModel for Dupline digital thermostat
    /// </summary>
    /// <seealso cref="UWP.UI.MainViewsV2.ViewFunctions.CommandViewModel" />
    public class UcDuplineDigitalThermostatCommandViewModel : CommandViewModel
    {
        public UcDuplineDigitalThermostatCommandViewModel(int fxId)
        {
            FxId = fxId;
            var currentFunction = PredefinedFunctionHelper.GetAsPredefinedFunction(Installation.GetInstance()[fxId] as IFunction) as FnDigitalThermostat010;
            // A function of another type, or no IFunction at that id, leaves CurrentFunction and
            // SendData null while FxId stays set.
            if (currentFunction == null) return;
            CurrentFunction = currentFunction;
            SendData = new SendDataCommand(this);
        }

        private SendDataCommand _sendData;

        public SendDataCommand SendData
        {
            get { return _sendData; }
            set
            {
                // object.Equals treats two nulls as equal, so assigning null again raises nothing.
                if (object.Equals(_sendData, value))
                {
                    return;
                }
                _sendData = value;
                OnPropertyChanged(nameof(SendData));
            }
        }

        private FnDigitalThermostat010 _currentFunction;

        public FnDigitalThermostat010 CurrentFunction
        {
            get { return _currentFunction; }
            set
            {
                if (object.Equals(_currentFunction, value))
                {
                    return;
                }

                _currentFunction = value;
                OnPropertyChanged(nameof(CurrentFunction));
            }
        }
    }
}
