/*
 * View model for the legacy command panel. It accepts whatever predefined function the helper
 * returns for an id rather than one specific type. The constructor resolves the function at fxId,
 * stores it, creates an empty CommandSource collection of user controls and wires SendData.
 * UpdateData fills CommandSource with one editor control per live command, chosen by that
 * command's EditorType.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.LegacyFunction
{
    public class UcLegacyCommandViewModel : CommandViewModel
    {
        #region Fields

        /// <summary>
        /// dmf backs SendData and dmg backs CommandSource.
        /// </summary>
        private SendDataCommand dmf;
        private FnBase _currentFunction;
        private ObservableCollection<UserControl> dmg;

        #endregion

        public UcLegacyCommandViewModel(int fxId)
        {
            FxId = fxId;

            // Get actual Function Model.
            var selectedFunction =
                PredefinedFunctionHelper.GetAsPredefinedFunction(
                    Installation.GetInstance()[fxId] as FENTATIA.Model.Interfaces.IFunction);

            // On an id that does not resolve, CurrentFunction, CommandSource and SendData all stay
            // null.
            if (selectedFunction == null) return;

            CurrentFunction = selectedFunction;

            // The collection starts empty, and only UpdateData adds controls to it.
            CommandSource = new ObservableCollection<UserControl>();

            SendData = new SendDataCommand(this);
        }

        /// <summary>
        /// obsolete function.Based on RawFunction.AvailableLiveCommands Property
        /// Creates an instance of class based on function command and adds it to CommandSource collection.
        /// </summary>
        private void UpdateData()
        {
            // Needs both CurrentFunction and CommandSource to be set, as the constructor does for
            // a resolved function; otherwise this line throws NullReferenceException.
            foreach (var liveCommand in CurrentFunction.RawFunction.AvailableLiveCommands)
                switch (liveCommand.Value.EditorType)
                {
                    // Switch and Raiser both get a TraskBarEditWithLabel, and RollerText and
                    // RollerFixed both get a TraskBarEditWithLabelForRoller. Any other EditorType
                    // adds nothing, so CommandSource can end up shorter than
                    // AvailableLiveCommands.
                    case ParameterEditorTypes.Switch:
                        var switchEditor = new Controls.TraskBarEditWithLabel();
                        CommandSource.Add(switchEditor);
                        break;
                    case ParameterEditorTypes.Raiser:
                        var raiser = new TraskBarEditWithLabel();
                        CommandSource.Add(raiser);
                        break;
                    case ParameterEditorTypes.RollerText:
                        var frollerText = new TraskBarEditWithLabelForRoller();
                        CommandSource.Add(frollerText);
                        break;
                    case ParameterEditorTypes.RollerFixed:
                        var froller = new TraskBarEditWithLabelForRoller();
                        CommandSource.Add(froller);
                        break;
                }
        }

        public SendDataCommand SendData
        {
            get => dmf;
            set
            {
                if (object.Equals(dmf, value)) return;
                dmf = value;
                OnPropertyChanged("SendData");
            }
        }

        public FnBase CurrentFunction
        {
            get => _currentFunction;
            set
            {
                // Uses !=, which compares references for a class unless FnBase overloads the
                // operator; the other setters here use object.Equals.
                if (_currentFunction != value)
                {
                    _currentFunction = value;
                    OnPropertyChanged("CurrentFunction");
                }
            }
        }

        public ObservableCollection<UserControl> CommandSource { get => dmg; set { if (object.Equals(dmg, value)) return; dmg = value;OnPropertyChanged("CommandSource"); } }
    }
}
