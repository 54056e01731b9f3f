/*
 * Swaps the selected ballast row's settings with those of the row whose Index is one lower, so the
 * content moves one row up while each row keeps its own Index. The constructor stores the view
 * model and subscribes to its PropertyChanged event. The handler raises CanExecuteChanged through
 * the captured dispatcher when IsWorking, SelectedBallast or SelectedModuleDaliType8 changes.
 * Execute copies the selected row's values into locals, overwrites that row with the previous
 * row's values, writes the copies into the previous row and then selects the previous row. Call
 * DeregisterEvents to drop the subscription once the command is no longer used.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.DaliModuleType8Manager.Commands.MainCommands
{
    /// <summary>
    /// A WPF ICommand tied to one view model instance; the row data lives in the view model, and
    /// the command only keeps references to it and to a dispatcher.
    /// </summary>
    public class MoveRowUpCommand : ICommand
    {
        /// <summary>
        /// View model read and changed by Execute and watched for property changes; it is assigned
        /// once in the constructor.
        /// </summary>
        private readonly UcDaliModuleType8ViewModel _ucDaliModuleType8ViewModel;

        /// <summary>
        /// Dispatcher taken at construction and used only to raise CanExecuteChanged.
        /// </summary>
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        /// <summary>
        /// Raised from the PropertyChanged handler once a subscriber exists; with no subscribers it
        /// is null and the raise is skipped.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        /// <summary>
        /// Enabled only when a row is selected, its Index is above 0 and SelectedModuleDaliType8 is
        /// positive. Example: Index 1 enables the command with target Index 0; Index 0 disables it
        /// because there is no lower row to move to.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            // Without a view model the command reports disabled rather than failing.
            if (_ucDaliModuleType8ViewModel == null)
                return false;
             return _ucDaliModuleType8ViewModel.SelectedBallast != null && _ucDaliModuleType8ViewModel.SelectedBallast.Index > 0 && _ucDaliModuleType8ViewModel.SelectedModuleDaliType8 > 0;
        }

        /// <summary>
        /// The event subscription made here keeps this command referenced by the view model until
        /// DeregisterEvents is called.
        /// </summary>
        public MoveRowUpCommand(UcDaliModuleType8ViewModel carParkDiagnosticManagerViewModel)
        {
            // Uses the application's dispatcher when an Application exists; otherwise it uses the
            // dispatcher of the thread that constructs the command.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            // Save the ViewModel when the class is constructed.
            _ucDaliModuleType8ViewModel = carParkDiagnosticManagerViewModel;

            // Listen to the PropertyChanged event on the ViewModel. We use this to
            // determine when to Fire or CanExecuteChanged
            _ucDaliModuleType8ViewModel.PropertyChanged += UcDaliModuleType8ViewModel_PropertyChanged;
        }

        /// <summary>
        /// Detaches the handler added in the constructor; until then, every matching property
        /// change keeps raising CanExecuteChanged on this command.
        /// </summary>
        public void DeregisterEvents()
        {
            _ucDaliModuleType8ViewModel.PropertyChanged -= UcDaliModuleType8ViewModel_PropertyChanged;
        }

        /// <summary>
        /// Only the three listed property names lead to CanExecuteChanged; every other name is
        /// ignored.
        /// </summary>
        private void UcDaliModuleType8ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Check if the event is for IsWorking, SelectedBallast, SelectedModuleDaliType8; if so Fire(CanExecuteChanged)

            if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("SelectedBallast") || e.PropertyName.Equals("SelectedModuleDaliType8"))
            {
                // The event is raised via InvokeIfRequired on the captured dispatcher rather than
                // directly on the thread that raised PropertyChanged.
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                        CanExecuteChanged(this, new EventArgs());
                });
            }
        }

        /// <summary>
        /// Only the selection is null-checked here; the Index and module conditions of CanExecute
        /// are not repeated, so a direct call depends on the lookup and range test below.
        /// </summary>
        public void Execute(object parameter)
        {
            if (_ucDaliModuleType8ViewModel.SelectedBallast == null)
                return;

            // The target is the row one Index lower; for example, selected Index 5 looks for Index
            // 4, and Index 0 looks for -1.
            var destIndex = _ucDaliModuleType8ViewModel.SelectedBallast.Index - 1;

            // FirstOrDefault gives null when no row has that Index, for example -1 from the first
            // row, and then nothing changes; with several matches the first is used.
            var dest = _ucDaliModuleType8ViewModel.InstallationBallastSource.Where(p => p.Index == destIndex).FirstOrDefault();

            // The upper bound 63 is applied to both rows here as well, although moving up lowers
            // the target Index; the lower end is covered by the lookup finding no row.
            if (dest != null && _ucDaliModuleType8ViewModel.SelectedBallast != null && dest.Index <= 63 && _ucDaliModuleType8ViewModel.SelectedBallast.Index <= 63)
            {
                // The flag is held true across all property writes and the selection change, and
                // is cleared only at the end.
                _ucDaliModuleType8ViewModel.IgnoreOfflineSaEdit = true;

                // All exchanged values of the selected row are saved before any write, because the
                // next block replaces them with the target's values; the target then takes these
                // saved copies instead of its own overwritten values.
                var sourceIsModuleInizialized = _ucDaliModuleType8ViewModel.SelectedBallast.IsModuleInizialized;
                var sourceIsModuleAlignByField = _ucDaliModuleType8ViewModel.SelectedBallast.IsModuleAlignByField;
                var sourceIsModuleModified = _ucDaliModuleType8ViewModel.SelectedBallast.IsModuleModified;

                var sourceNewSA = _ucDaliModuleType8ViewModel.SelectedBallast.NewSA;
                var sourceOldSA = _ucDaliModuleType8ViewModel.SelectedBallast.OldSA;
                var sourceRdn0 = _ucDaliModuleType8ViewModel.SelectedBallast.Rdn0;
                var sourceRdn1 = _ucDaliModuleType8ViewModel.SelectedBallast.Rdn1;
                var sourceRdn2 = _ucDaliModuleType8ViewModel.SelectedBallast.Rdn2;
                var sourceInstallationSa = _ucDaliModuleType8ViewModel.SelectedBallast.InstallationSa;
                var sourceErrorCounter = _ucDaliModuleType8ViewModel.SelectedBallast.ErrorCounter;
                var sourceGroup1 = _ucDaliModuleType8ViewModel.SelectedBallast.Group1;
                var sourceGroup2 = _ucDaliModuleType8ViewModel.SelectedBallast.Group2;
                var sourceGroup3 = _ucDaliModuleType8ViewModel.SelectedBallast.Group3;
                var sourceGroup4 = _ucDaliModuleType8ViewModel.SelectedBallast.Group4;
                var sourceGroup5 = _ucDaliModuleType8ViewModel.SelectedBallast.Group5;
                var sourceGroup6 = _ucDaliModuleType8ViewModel.SelectedBallast.Group6;
                var sourceGroup7 = _ucDaliModuleType8ViewModel.SelectedBallast.Group7;
                var sourceGroup8 = _ucDaliModuleType8ViewModel.SelectedBallast.Group8;
                var sourceGroup9 = _ucDaliModuleType8ViewModel.SelectedBallast.Group9;
                var sourceGroup10 = _ucDaliModuleType8ViewModel.SelectedBallast.Group10;
                var sourceGroup11 = _ucDaliModuleType8ViewModel.SelectedBallast.Group11;
                var sourceGroup12 = _ucDaliModuleType8ViewModel.SelectedBallast.Group12;
                var sourceGroup13 = _ucDaliModuleType8ViewModel.SelectedBallast.Group13;
                var sourceGroup14 = _ucDaliModuleType8ViewModel.SelectedBallast.Group14;
                var sourceGroup15 = _ucDaliModuleType8ViewModel.SelectedBallast.Group15;
                var sourceGroup16 = _ucDaliModuleType8ViewModel.SelectedBallast.Group16;
                var sourceIsMatched = _ucDaliModuleType8ViewModel.SelectedBallast.IsMatched;
                var sourceTypeByte0 = _ucDaliModuleType8ViewModel.SelectedBallast.TypeByte0;
                var sourceTypeByte1 = _ucDaliModuleType8ViewModel.SelectedBallast.TypeByte1;
                var sourceTypeByte2 = _ucDaliModuleType8ViewModel.SelectedBallast.TypeByte2;
                var sourceTypeByte3 = _ucDaliModuleType8ViewModel.SelectedBallast.TypeByte3;
                var sourcePhysicalMinLevel = _ucDaliModuleType8ViewModel.SelectedBallast.PhysicalMinLevel;
                var sourceMinLevel = _ucDaliModuleType8ViewModel.SelectedBallast.MinLevel;
                var sourceMaxLevel = _ucDaliModuleType8ViewModel.SelectedBallast.MaxLevel;
                var sourcePowerOnLevel = _ucDaliModuleType8ViewModel.SelectedBallast.PowerOnLevel;
                var sourceSystemFailureLevel = _ucDaliModuleType8ViewModel.SelectedBallast.SystemFailureLevel;
                var sourceFadeTime = _ucDaliModuleType8ViewModel.SelectedBallast.FadeTime;
                var sourceFadeRate = _ucDaliModuleType8ViewModel.SelectedBallast.FadeRate;
                var sourceTcPhysicalMin = _ucDaliModuleType8ViewModel.SelectedBallast.TcPhysicalMin;
                var sourceTcPhysicalMax = _ucDaliModuleType8ViewModel.SelectedBallast.TcPhysicalMax;
                var sourceTcMin = _ucDaliModuleType8ViewModel.SelectedBallast.TcMin;
                var sourceTcMax = _ucDaliModuleType8ViewModel.SelectedBallast.TcMax;
                var sourceTcPowerOnLevel = _ucDaliModuleType8ViewModel.SelectedBallast.TcPowerOnLevel;
                var sourceTcSystemFailureLevels = _ucDaliModuleType8ViewModel.SelectedBallast.TcSystemFailureLevel;

                // The selected row takes the target's values; Index is never written, so both rows
                // stay at their positions and only the content is exchanged.
                _ucDaliModuleType8ViewModel.SelectedBallast.NewSA = dest.NewSA;
                _ucDaliModuleType8ViewModel.SelectedBallast.OldSA = dest.OldSA;
                _ucDaliModuleType8ViewModel.SelectedBallast.InstallationSa = dest.InstallationSa;
                _ucDaliModuleType8ViewModel.SelectedBallast.ErrorCounter = dest.ErrorCounter;
                // The Rdn triple is set through SetupRdn in one call, in both directions of the
                // exchange.
                _ucDaliModuleType8ViewModel.SelectedBallast.SetupRdn(dest.Rdn0, dest.Rdn1, dest.Rdn2);
                _ucDaliModuleType8ViewModel.SelectedBallast.Group1 = dest.Group1;
                _ucDaliModuleType8ViewModel.SelectedBallast.Group2 = dest.Group2;
                _ucDaliModuleType8ViewModel.SelectedBallast.Group3 = dest.Group3;
                _ucDaliModuleType8ViewModel.SelectedBallast.Group4 = dest.Group4;
                _ucDaliModuleType8ViewModel.SelectedBallast.Group5 = dest.Group5;
                _ucDaliModuleType8ViewModel.SelectedBallast.Group6 = dest.Group6;
                _ucDaliModuleType8ViewModel.SelectedBallast.Group7 = dest.Group7;
                _ucDaliModuleType8ViewModel.SelectedBallast.Group8 = dest.Group8;
                _ucDaliModuleType8ViewModel.SelectedBallast.Group9 = dest.Group9;
                _ucDaliModuleType8ViewModel.SelectedBallast.Group10 = dest.Group10;
                _ucDaliModuleType8ViewModel.SelectedBallast.Group11 = dest.Group11;
                _ucDaliModuleType8ViewModel.SelectedBallast.Group12 = dest.Group12;
                _ucDaliModuleType8ViewModel.SelectedBallast.Group13 = dest.Group13;
                _ucDaliModuleType8ViewModel.SelectedBallast.Group14 = dest.Group14;
                _ucDaliModuleType8ViewModel.SelectedBallast.Group15 = dest.Group15;
                _ucDaliModuleType8ViewModel.SelectedBallast.Group16 = dest.Group16;
                _ucDaliModuleType8ViewModel.SelectedBallast.IsMatched = dest.IsMatched;
                _ucDaliModuleType8ViewModel.SelectedBallast.TypeByte0 = dest.TypeByte0;
                _ucDaliModuleType8ViewModel.SelectedBallast.TypeByte1 = dest.TypeByte1;
                _ucDaliModuleType8ViewModel.SelectedBallast.TypeByte2 = dest.TypeByte2;
                _ucDaliModuleType8ViewModel.SelectedBallast.TypeByte3 = dest.TypeByte3;
                _ucDaliModuleType8ViewModel.SelectedBallast.PhysicalMinLevel = dest.PhysicalMinLevel;
                _ucDaliModuleType8ViewModel.SelectedBallast.MinLevel = dest.MinLevel;
                _ucDaliModuleType8ViewModel.SelectedBallast.MaxLevel = dest.MaxLevel;
                _ucDaliModuleType8ViewModel.SelectedBallast.PowerOnLevel = dest.PowerOnLevel;
                _ucDaliModuleType8ViewModel.SelectedBallast.SystemFailureLevel = dest.SystemFailureLevel;
                _ucDaliModuleType8ViewModel.SelectedBallast.FadeTime = dest.FadeTime;
                _ucDaliModuleType8ViewModel.SelectedBallast.FadeRate = dest.FadeRate;
                _ucDaliModuleType8ViewModel.SelectedBallast.TcPhysicalMin = dest.TcPhysicalMin;
                _ucDaliModuleType8ViewModel.SelectedBallast.TcPhysicalMax = dest.TcPhysicalMax;
                _ucDaliModuleType8ViewModel.SelectedBallast.TcMin = dest.TcMin;
                _ucDaliModuleType8ViewModel.SelectedBallast.TcMax = dest.TcMax;
                _ucDaliModuleType8ViewModel.SelectedBallast.TcPowerOnLevel = dest.TcPowerOnLevel;
                _ucDaliModuleType8ViewModel.SelectedBallast.TcSystemFailureLevel = dest.TcSystemFailureLevel;
                _ucDaliModuleType8ViewModel.SelectedBallast.IsModuleInizialized = dest.IsModuleInizialized;
                _ucDaliModuleType8ViewModel.SelectedBallast.IsModuleAlignByField = dest.IsModuleAlignByField;
                _ucDaliModuleType8ViewModel.SelectedBallast.IsModuleModified = dest.IsModuleModified;

                // The target row receives the saved values, which completes the swap of every
                // property copied above.
                dest.NewSA = sourceNewSA;
                dest.OldSA = sourceOldSA;
                dest.InstallationSa = sourceInstallationSa;
                dest.ErrorCounter = sourceErrorCounter;
                dest.SetupRdn(sourceRdn0, sourceRdn1, sourceRdn2);
                dest.Group1 = sourceGroup1;
                dest.Group2 = sourceGroup2;
                dest.Group3 = sourceGroup3;
                dest.Group4 = sourceGroup4;
                dest.Group5 = sourceGroup5;
                dest.Group6 = sourceGroup6;
                dest.Group7 = sourceGroup7;
                dest.Group8 = sourceGroup8;
                dest.Group9 = sourceGroup9;
                dest.Group10 = sourceGroup10;
                dest.Group11 = sourceGroup11;
                dest.Group12 = sourceGroup12;
                dest.Group13 = sourceGroup13;
                dest.Group14 = sourceGroup14;
                dest.Group15 = sourceGroup15;
                dest.Group16 = sourceGroup16;
                dest.IsMatched = sourceIsMatched;
                dest.TypeByte0 = sourceTypeByte0;
                dest.TypeByte1 = sourceTypeByte1;
                dest.TypeByte2 = sourceTypeByte2;
                dest.TypeByte3 = sourceTypeByte3;
                dest.PhysicalMinLevel = sourcePhysicalMinLevel;
                dest.MinLevel = sourceMinLevel;
                dest.MaxLevel = sourceMaxLevel;
                dest.PowerOnLevel = sourcePowerOnLevel;
                dest.SystemFailureLevel = sourceSystemFailureLevel;
                dest.FadeTime = sourceFadeTime;
                dest.FadeRate = sourceFadeRate;
                dest.TcPhysicalMin = sourceTcPhysicalMin;
                dest.TcPhysicalMax = sourceTcPhysicalMax;
                dest.TcMin = sourceTcMin;
                dest.TcMax = sourceTcMax;
                dest.TcPowerOnLevel = sourceTcPowerOnLevel;
                dest.TcSystemFailureLevel = sourceTcSystemFailureLevels;
                dest.IsModuleInizialized = sourceIsModuleInizialized;
                dest.IsModuleAlignByField = sourceIsModuleAlignByField;
                dest.IsModuleModified = sourceIsModuleModified;

                // The selection moves with the content to the lower Index, so running the command
                // again keeps moving the same content upward until Index 0 disables it.
                _ucDaliModuleType8ViewModel.SelectedBallast = dest;
                // Reset last, so the selection change above also runs while the flag is still
                // true.
                _ucDaliModuleType8ViewModel.IgnoreOfflineSaEdit = false;
            }
            return;
        }
    }
}
