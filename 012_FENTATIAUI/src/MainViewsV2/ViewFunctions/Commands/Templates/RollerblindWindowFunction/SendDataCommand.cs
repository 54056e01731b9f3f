/*
 * Turns a button press in the rollerblind or window view into a live command and sends it through
 * the installation's communication manager. The view model given to the constructor supplies the
 * active function, checked in the order rollerblind 001, rollerblind 002, window control 001,
 * along with the PositionValue and TiltValue inputs. Execute reads a Commands value from the
 * parameter and looks up the matching entry in that function's AvailableLiveCommands. Position and
 * tilt commands first rewrite the Value of the MovePositionSpecified entry. Stop commands ask the
 * user to confirm in a warning dialog before anything is sent.
 */
using System;
using Application = System.Windows.Application;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.IO;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Interfaces;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.RollerblindWindowFunction
{
    using Commands = FENTATIA.Model.LiveCommands.Commands;

    /// <summary>
    /// Command sending live commands to the rollerblind or window function
    /// </summary>
    public class SendDataCommand : ICommand
    {
        #region Properties

        /// <summary>
        /// Event CanExecuteChanged
        /// </summary>
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Current Installation
        /// </summary>
        private static Installation CurrInstallation => Installation.GetInstance();

        /// <summary>
        /// Configuration model
        /// </summary>
        private static ConfigurationModel ConfigurationModel => ConfigurationModel.Instance;

        /// <summary>
        /// Dispacter of ViewModel
        /// </summary>
        protected System.Windows.Threading.Dispatcher Dispatcher { get; }

        /// <summary>
        /// Source of the active function and of the position and tilt inputs. It is set once in the
        /// constructor and may be null, which CanExecute reports as false.
        /// </summary>
        private readonly UcRollerblindWindowCommandViewModel _ucViewModel;

        #endregion

        #region Function

        /// <summary>
        /// defines the method that determines whether the command can execute in its current state
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public bool CanExecute(object parameter)
        {
            // The command is enabled whenever a view model was supplied. Execute checks whether a
            // function is selected and whether a parameter was given, and sends nothing if either
            // is missing.
            return _ucViewModel != null;
        }

        #endregion
        #region Constructor
        /// <summary>
        /// SendDataCommand constructor
        /// </summary>
        public SendDataCommand(UcRollerblindWindowCommandViewModel ucViewModel)
        {
            // Outside a running WPF Application (Application.Current is null), this falls back to
            // the dispatcher of the thread that creates the command.
            Dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            _ucViewModel = ucViewModel;
        }
        #endregion
        #region Methods
        /// <summary>
        /// defines the method to be called when the command is invoked
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            // Only the first non-null function among rollerblind 001, rollerblind 002 and window
            // control 001 is handled, so any later ones are ignored. A null parameter skips every
            // branch.
            if (_ucViewModel.CurrentFunctionRollerblind001 != null && parameter != null)
            {
                // The parameter must unbox to Commands, normally a CommandParameter bound to an
                // enum value. Any other boxed type throws InvalidCastException here.
                var command = (FENTATIA.Model.LiveCommands.Commands)parameter;
                switch (command)
                {
                    // These two labels share the default section, so they behave like any unlisted
                    // command: the stored entry is sent unchanged if the function offers it.
                    case Commands.RollerblindSetToLastPosition:
                    case Commands.RollerblindSetToDefaultValue:
                    default:
                        //MOVE UP or DOWN + Tilitng
                        if (_ucViewModel.CurrentFunctionRollerblind001.RawFunction.AvailableLiveCommands.ContainsKey(command))
                        {
                            // The entry is sent as stored, so its Value is whatever was last
                            // assigned to it.
                            CurrInstallation.CommunicationManager.SendCommand(_ucViewModel.CurrentFunctionRollerblind001.RawFunction.AvailableLiveCommands[command].GetSmartDuplineCommand());
                        }
                        break;
                    //Positionspecified e.g. Send 17% and 25°
                    case Commands.MoveRollerblindToPositionSpecified:
                        // Encodes position and tilt into one word and decodes it back into a
                        // Position, so the tilt part is kept in the helper's own form. Only
                        // Movement is then replaced. For example, PositionValue 17 and TiltValue
                        // 25 give a Position whose Movement is 17 and whose tilt comes from the
                        // word.
                        MovementAndTiltHelper.Position tempPos = MovementAndTiltHelper.GetPositionFromWord(MovementAndTiltHelper.GetWordFromMoveAndTilt(_ucViewModel.PositionValue, _ucViewModel.TiltValue));
                        tempPos.Movement = _ucViewModel.PositionValue;
                        // MoveRollerblindToPositionSpecified is carried out through the
                        // MovePositionSpecified entry. That entry is read by indexer without a
                        // ContainsKey check, and the new Value stays stored after sending.
                        _ucViewModel.CurrentFunctionRollerblind001.RawFunction.AvailableLiveCommands[Commands.MovePositionSpecified].Value = MovementAndTiltHelper.GetWordFromPosition(tempPos);
                        CurrInstallation.CommunicationManager.SendCommand(_ucViewModel.CurrentFunctionRollerblind001.RawFunction.AvailableLiveCommands[Commands.MovePositionSpecified].GetSmartDuplineCommand());
                        break;
                    //Tilitng Position only
                    case Commands.TiltRollerblindToPositionSpecified:
                        // Same round trip as the movement case, but Tilting is overwritten with
                        // TiltValue and the result goes into the same MovePositionSpecified entry.
                        // Only rollerblind 001 has this tilt case. For the other two functions, a
                        // tilt command falls to default.
                        MovementAndTiltHelper.Position position = MovementAndTiltHelper.GetPositionFromWord(MovementAndTiltHelper.GetWordFromMoveAndTilt(_ucViewModel.PositionValue, _ucViewModel.TiltValue));
                        position.Tilting = _ucViewModel.TiltValue;
                        _ucViewModel.CurrentFunctionRollerblind001.RawFunction.AvailableLiveCommands[Commands.MovePositionSpecified].Value = MovementAndTiltHelper.GetWordFromPosition(position);                          
                        CurrInstallation.CommunicationManager.SendCommand(_ucViewModel.CurrentFunctionRollerblind001.RawFunction.AvailableLiveCommands[Commands.MovePositionSpecified].GetSmartDuplineCommand());
                        break;
                    //STOP
                    case Commands.Stop:
                    case Commands.StopRollerblind:
                        // The dialog appears before the availability check, so the user is asked
                        // even when the function lacks this stop command.
                        var choice = ConfigurationModel.Dialog.ShowDialogWarning(Configuration.UserMessages.Warnings.ResetActionShouldNotBeStoppedDoYouWantProcede, DialogChoices.OkCancel);

                        // Sends only on an explicit true; a null or false choice drops the stop.
                        if (_ucViewModel.CurrentFunctionRollerblind001.RawFunction.AvailableLiveCommands.ContainsKey(command) && choice != null && (bool)choice)
                        {
                            CurrInstallation.CommunicationManager.SendCommand(_ucViewModel.CurrentFunctionRollerblind001.RawFunction.AvailableLiveCommands[command].GetSmartDuplineCommand());
                        }
                        break;
                }
            }
            else if (_ucViewModel.CurrentFunctionRollerblind002 != null && parameter != null)
            {
                // Same unboxing of the parameter as for rollerblind 001.
                var command = (FENTATIA.Model.LiveCommands.Commands)parameter;
                switch (command)
                {
                    // Rollerblind 002 handles movement by position but has no separate tilt case.
                    // TiltRollerblindToPositionSpecified and the set-to-last or set-to-default
                    // commands reach default and are sent only if listed.
                    case Commands.MoveRollerblindToPositionSpecified:
                        {
                            MovementAndTiltHelper.Position tempPos = MovementAndTiltHelper.GetPositionFromWord(MovementAndTiltHelper.GetWordFromMoveAndTilt(_ucViewModel.PositionValue, _ucViewModel.TiltValue));
                            tempPos.Movement = _ucViewModel.PositionValue;
                            _ucViewModel.CurrentFunctionRollerblind002.RawFunction.AvailableLiveCommands[Commands.MovePositionSpecified].Value = MovementAndTiltHelper.GetWordFromPosition(tempPos);                         
                            CurrInstallation.CommunicationManager.SendCommand(_ucViewModel.CurrentFunctionRollerblind002.RawFunction.AvailableLiveCommands[Commands.MovePositionSpecified].GetSmartDuplineCommand());
                            break;
                        }
                    //STOP
                    case Commands.Stop:
                    case Commands.StopRollerblind:
                        {
                            // Same confirmation as for rollerblind 001: the user is asked before
                            // the stop command's availability is checked.
                            var choice = ConfigurationModel.Dialog.ShowDialogWarning(Configuration.UserMessages.Warnings.ResetActionShouldNotBeStoppedDoYouWantProcede, DialogChoices.OkCancel);

                            // Only a true choice, together with an available stop command, leads
                            // to sending.
                            if (_ucViewModel.CurrentFunctionRollerblind002.RawFunction.AvailableLiveCommands.ContainsKey(command) && choice != null && (bool)choice)
                            {
                                CurrInstallation.CommunicationManager.SendCommand(_ucViewModel.CurrentFunctionRollerblind002.RawFunction.AvailableLiveCommands[command].GetSmartDuplineCommand());
                            }
                            break;
                        }
                    default:
                        // Unlisted commands are forwarded only if this function lists them, so
                        // unsupported commands are silently dropped.
                        if (_ucViewModel.CurrentFunctionRollerblind002.RawFunction.AvailableLiveCommands.ContainsKey(command))
                        {
                            CurrInstallation.CommunicationManager.SendCommand(_ucViewModel.CurrentFunctionRollerblind002.RawFunction.AvailableLiveCommands[command].GetSmartDuplineCommand());
                        }
                        break;
                }
            }
            else if (_ucViewModel.CurrentWindowControl001 != null && parameter != null)
            {
                // Same unboxing of the parameter as in the rollerblind branches.
                var command = (FENTATIA.Model.LiveCommands.Commands)parameter;
                switch (command)
                {
                    // The window control uses the same position-word round trip and the same
                    // MovePositionSpecified entry as the rollerblinds, keeping tilt from the
                    // encoded word.
                    case Commands.MoveRollerblindToPositionSpecified:
                        {
                            MovementAndTiltHelper.Position tempPos = MovementAndTiltHelper.GetPositionFromWord(MovementAndTiltHelper.GetWordFromMoveAndTilt(_ucViewModel.PositionValue, _ucViewModel.TiltValue));
                            tempPos.Movement = _ucViewModel.PositionValue;
                            _ucViewModel.CurrentWindowControl001.RawFunction.AvailableLiveCommands[Commands.MovePositionSpecified].Value = MovementAndTiltHelper.GetWordFromPosition(tempPos);
                            CurrInstallation.CommunicationManager.SendCommand(_ucViewModel.CurrentWindowControl001.RawFunction.AvailableLiveCommands[Commands.MovePositionSpecified].GetSmartDuplineCommand());
                            break;
                        }
                    //STOP
                    case Commands.Stop:
                    case Commands.StopRollerblind:
                        {
                            // Stopping a window also needs the user's confirmation, shown before
                            // the availability check.
                            var choice = ConfigurationModel.Dialog.ShowDialogWarning(Configuration.UserMessages.Warnings.ResetActionShouldNotBeStoppedDoYouWantProcede, DialogChoices.OkCancel);

                            // A null or false choice, or a missing stop entry, sends nothing.
                            if (_ucViewModel.CurrentWindowControl001.RawFunction.AvailableLiveCommands.ContainsKey(command) && choice != null && (bool)choice)
                            {
                                CurrInstallation.CommunicationManager.SendCommand(_ucViewModel.CurrentWindowControl001.RawFunction.AvailableLiveCommands[command].GetSmartDuplineCommand());
                            }
                            break;
                        }
                    default:
                        // Any other command, including tilt, is sent unchanged only when the
                        // window function offers it.
                        if (_ucViewModel.CurrentWindowControl001.RawFunction.AvailableLiveCommands.ContainsKey(command))
                        {
                            CurrInstallation.CommunicationManager.SendCommand(_ucViewModel.CurrentWindowControl001.RawFunction.AvailableLiveCommands[command].GetSmartDuplineCommand());
                        }
                        break;
                }
            }
        }
        #endregion
    }
}
