/*
 * Drives a compile run from the UI and mirrors its progress into UcCompileViewModel. Execute marks
 * the view model busy, resets the compile log and the UI, and asks the ConfigurationCompileManager
 * singleton to start. The manager's FeedbackReady events then reach OnCompileManagerFeedbackReady,
 * which updates progress, closes the row of the preceding step if it is still rotating, and
 * applies the reported status to the reported step. A Done status on MoveToController ends the
 * run. Changes to IsWorking or IsDownloading on the view model become CanExecuteChanged through
 * the dispatcher.
 */
namespace FENTATIA.UI.Controls.Compile.Commands
{
    using System;
    using System.ComponentModel;
    using System.Threading;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;
    using FENTATIA.Model.Management;
    using FENTATIA.Model.Management.Common.EventArgs;
    using FENTATIA.Model.Management.ConfigurationCompile;
    using FENTATIA.UI.Controls.Compile.LogControl;
    using FENTATIA.UI.Logs;
    using FENTATIA.UI.Extensions;

    public class CompileCommand
        : ICommand
    {
        protected static NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();

        private readonly UcCompileViewModel _compileViewModel;
        private readonly Dispatcher _dispatcher;
        public event EventHandler CanExecuteChanged;

        protected Dispatcher Dispatcher =>
            _dispatcher;

        public bool CanExecute(object parameter)
        {
            if (_compileViewModel == null)
            {
                return false;
            }

            // Compiling is blocked while a compile runs or a download is in progress;
            // IsDownloading is copied into this view model by the compile/download view model.
            return !_compileViewModel.IsWorking && !_compileViewModel.IsDownloading;
        }

        public CompileCommand(UcCompileViewModel compileManagerViewModel)
        {
            // Falls back to the current thread's dispatcher when no Application exists.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;

            _compileViewModel = compileManagerViewModel;
            _compileViewModel.PropertyChanged += _bacnetManagerViewModel_PropertyChanged;

            // Subscribes to the manager singleton, so each feedback event it raises reaches this
            // instance.
            CompileManager.FeedbackReady += OnCompileManagerFeedbackReady;
        }

        private void OnCompileManagerFeedbackReady(object sender, FeedbackEventArgs e)
        {
            // Feedback other than compile feedback carries no step or status and is ignored.
            if (!(e is FeedbackCompileEventArgs ev))
            {
                return;
            }

            // just to manage a prolem in visualizing data
            _compileViewModel.SetupUInRunning(ev.CurrentStep);
            _compileViewModel.UpdateProgressValue(ev.CurrentStep);


            _compileViewModel.SetupUInRunning(ev.CurrentStep);
            _compileViewModel.UpdateProgressValue(ev.CurrentStep);

            // Runs before the reported step's status is applied, so the earlier row is closed
            // first.
            CheckAndTerminatePreviousStep(ev.CurrentStep);
            ManageUiSteps(ev.CurrentStatus, ev.CurrentStep);
            // ManageUiSteps is applied twice, with a 50 ms pause that blocks the thread raising
            // the feedback event.
            Thread.Sleep(50);
            ManageUiSteps(ev.CurrentStatus, ev.CurrentStep);

            // The run ends here only on Done for MoveToController, the last step in the chain
            // below; errors and timeouts end it earlier through ManageUiSteps.
            if (ev.CurrentStatus == Status.Done &&
                ev.CurrentStep == Steps.MoveToController)
            {
                _compileViewModel.UpdateProgressBarToFinish();
                _compileViewModel.IsWorking = false;
            }
        }

        /// <summary>
        /// Maps the reported step to the step before it and, if that step's row is still rotating,
        /// marks it Done. Example: feedback for Compilation looks up GenerationOfSourceCodeFiles;
        /// if that row IsRotating, ManageUiSteps(Status.Done, GenerationOfSourceCodeFiles) calls
        /// SetupUInDone on it. Both Validation and ConfigurationFilesCreation map back to
        /// CopyingConfigurationFiles.
        /// </summary>
        private void CheckAndTerminatePreviousStep(Steps steps)
        {
            CompileStepObject stepToTerminate = null;
            Steps newStep = Steps.None;

            switch (steps)
            {
                case Steps.Validation:
                {
                    stepToTerminate = _compileViewModel.GetStepRowEnum(Steps.CopyingConfigurationFiles);
                    newStep = Steps.CopyingConfigurationFiles;
                    break;
                }

                case Steps.ConfigurationFilesCreation:
                {
                    stepToTerminate = _compileViewModel.GetStepRowEnum(Steps.CopyingConfigurationFiles);
                    newStep = Steps.CopyingConfigurationFiles;
                    break;
                }

                case Steps.BackupOfConfigurationCfgFile:
                {
                    stepToTerminate = _compileViewModel.GetStepRowEnum(Steps.ConfigurationFilesCreation);
                    newStep = Steps.ConfigurationFilesCreation;
                    break;
                }

                case Steps.ConfigurationCfgPreprocessing:
                {
                    stepToTerminate =
                        _compileViewModel.GetStepRowEnum(Steps.BackupOfConfigurationCfgFile);
                    newStep = Steps.BackupOfConfigurationCfgFile;
                    break;
                }

                case Steps.BalAndHotLinkedObjectsCreation:
                {
                    stepToTerminate =
                        _compileViewModel.GetStepRowEnum(Steps.ConfigurationCfgPreprocessing);
                    newStep = Steps.ConfigurationCfgPreprocessing;
                    break;
                }

                case Steps.VariableClearing:
                {
                    stepToTerminate =
                        _compileViewModel.GetStepRowEnum(Steps.BalAndHotLinkedObjectsCreation);
                    newStep = Steps.BalAndHotLinkedObjectsCreation;
                    break;
                }

                case Steps.BACnetCompilation:
                {
                    stepToTerminate =
                        _compileViewModel.GetStepRowEnum(Steps.VariableClearing);
                    newStep = Steps.VariableClearing;
                    break;
                }

                case Steps.GenerationOfSourceCodeFiles:
                {
                    stepToTerminate =
                        _compileViewModel.GetStepRowEnum(Steps.BACnetCompilation);
                    newStep = Steps.BACnetCompilation;
                    break;
                }

                case Steps.Compilation:
                {
                    stepToTerminate =
                        _compileViewModel.GetStepRowEnum(Steps.GenerationOfSourceCodeFiles);
                    newStep = Steps.GenerationOfSourceCodeFiles;
                    break;
                }

                case Steps.ExportInformation_ExportNxvFiles:
                {
                    stepToTerminate =
                        _compileViewModel.GetStepRowEnum(Steps.Compilation);
                    newStep = Steps.Compilation;
                    break;
                }

                case Steps.MoveToController:
                {
                    stepToTerminate =
                        _compileViewModel.GetStepRowEnum(Steps.ExportInformation_ExportNxvFiles);
                    newStep = Steps.ExportInformation_ExportNxvFiles;
                    break;
                }

                // CopyingConfigurationFiles and unlisted steps have no predecessor here, so
                // stepToTerminate stays null and nothing is closed.
                case Steps.CopyingConfigurationFiles:
                {
                    break;
                }

                default:
                {
                    break;
                }
            }

            if (stepToTerminate != null &&
                stepToTerminate.IsRotating)
            {
                ManageUiSteps(Status.Done, newStep);
            }
        }

        /// <summary>
        /// Lets the containing view force a CanExecute re-query without any property having
        /// changed, as the compile tab setter does on each assignment.
        /// </summary>
        public void ForceExecuteStatusNotification()
        {
            Dispatcher.InvokeIfRequired(() =>
            {
                CanExecuteChanged?.Invoke(this, new EventArgs());
            }, DispatcherPriority.Normal);
        }

        private void _bacnetManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Both flags feed CanExecute, so a change in either needs a re-query.
            if (!e.PropertyName.Equals("IsWorking") &&
                !e.PropertyName.Equals("IsDownloading"))
            {
                return;
            }

            Dispatcher.InvokeIfRequired(() =>
            {
                CanExecuteChanged?.Invoke(this, new EventArgs());
            }, DispatcherPriority.Normal);
        }

        public void Execute(object parameter)
        {
            // Setting IsWorking first disables this command through the property handler before
            // the log and UI are reset; IsANewCompile is later read and cleared when the download
            // tab is opened.
            _compileViewModel.IsWorking = true;
            _compileViewModel.IsANewCompile = true;

            // Looks up the log view model by the name UcCompileLogViewModel registers under; if
            // none is registered or it has another type, vm is null and the reset is skipped.
            var vm = LogViewModelManager.Instance.GetObeserverByName("UcCompileLogView") as UcCompileLogViewModel;
            vm?.Reset();

            _compileViewModel.InizializeUiForNewCompiling();

            if (_compileViewModel.ResetPreviousCompileData)
            {
                CompileManager.UserReset();
            }

            CompileManager.ProcessSetDialogHelper();
            // The flag is cleared after the start request, so a requested reset of previous
            // compile data applies to this run only.
            _compileViewModel.ResetPreviousCompileData = false;
        }

        private ConfigurationCompileManager CompileManager => ConfigurationCompileManager.Instance;

        /// <summary>
        /// Applies a status to one step's row. InError and TimeOut mark the step in error, clear
        /// IsWorking to end the run and return true; Warning, BlockingWarning and Done only change
        /// the row's look and return false; any other status changes nothing.
        /// </summary>
        private bool ManageUiSteps(Status retState, Steps steps)
        {
            if (retState == Status.InError || retState == Status.TimeOut)
            {
                _compileViewModel.SetStepInError(steps);
                _compileViewModel.IsWorking = false;
                return true;
            }
            else if (retState == Status.Warning)
            {
                _compileViewModel.SetupUInWarning(steps);
            }
            else if (retState == Status.BlockingWarning)
            {
                _compileViewModel.SetupUInBlockedWarning(steps);
            }
            else if (retState == Status.Done)
            {
                _compileViewModel.SetupUInDone(steps);
            }

            return false;
        }
    }
}
