/*
 * Asks the user to confirm, then copies the discovered ballast rows into DaliBallastContent
 * records and passes them to the shared CommandManager to clone onto the selected module.
 * CanExecute requires a selected module, a connected controller, a connected master DALI and no
 * discovery running. The PropertyChanged handler re-raises CanExecuteChanged on the captured
 * dispatcher whenever one of those inputs or IsWorking changes. Execute copies each row field by
 * field and packs its sixteen group booleans into one integer through GetGroupValue.
 * DeregisterEvents detaches the handler from the view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Configurations;
using DialogChoices = FENTATIA.Model.Interfaces.DialogChoices;
using FENTATIA.Model.Controller.Commands;
using CommandManager = FENTATIA.Model.Controller.Commands.CommandManager;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.DaliModuleType8Manager.Commands.MainCommands
{
    public class CloneMasterCommand : ICommand
    {
        private readonly UcDaliModuleType8ViewModel _ucDaliModuleType8ViewModel;
        /// <summary>
        /// Captured once at construction so CanExecuteChanged is raised through this dispatcher.
        /// </summary>
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        public bool CanExecute(object parameter)
        {
            if (_ucDaliModuleType8ViewModel == null)
            {
                return false;
            }

            // All four must hold. The module is tested first, so with no module the && chain stops
            // before any connection flag is read.
            return _ucDaliModuleType8ViewModel.CurrentSelectedModule != null &&
                _ucDaliModuleType8ViewModel.IsControllerConnected &&
                _ucDaliModuleType8ViewModel.MasterDaliIsConnected &&
                !_ucDaliModuleType8ViewModel.IsInDiscovery;
        }

        public CloneMasterCommand(UcDaliModuleType8ViewModel carParkDiagnosticManagerViewModel)
        {
            // Without a WPF Application object, falls back to the dispatcher of the constructing
            // thread.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucDaliModuleType8ViewModel = carParkDiagnosticManagerViewModel;
            _ucDaliModuleType8ViewModel.PropertyChanged += _ucDaliModuleType8ViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _ucDaliModuleType8ViewModel.PropertyChanged -= _ucDaliModuleType8ViewModel_PropertyChanged;
        }

        public event EventHandler CanExecuteChanged;

        private void _ucDaliModuleType8ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // These names are the inputs of CanExecute plus IsWorking. Any new condition added to
            // CanExecute needs its property name here too, or the bound button will not refresh
            // when it changes.
            if (e.PropertyName.Equals(nameof(UcDaliModuleType8ViewModel.IsWorking)) ||
                e.PropertyName.Equals(nameof(UcDaliModuleType8ViewModel.CurrentSelectedModule)) ||
                e.PropertyName.Equals(nameof(UcDaliModuleType8ViewModel.IsControllerConnected)) ||
                e.PropertyName.Equals(nameof(UcDaliModuleType8ViewModel.MasterDaliIsConnected)) ||
                e.PropertyName.Equals(nameof(UcDaliModuleType8ViewModel.IsInDiscovery)))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                    {
                        CanExecuteChanged(this, new System.EventArgs());
                    }
                }, System.Windows.Threading.DispatcherPriority.Normal);
            }
        }

        public void Execute(object parameter)
        {
            var dialogResult = ConfigurationModel.Instance.Dialog.ShowDialogInfo("Clone master dali info?", DialogChoices.YesNo);
            // A null dialog result and a false result both end the method without sending
            // anything; only an explicit yes goes on.
            if (dialogResult.HasValue && dialogResult.Value)
            {
                List<DaliBallastContent> ballasts = new List<DaliBallastContent>();
                // Keeps only rows with RowNumber below 64 and an InstallationSa not greater than
                // 63, the 0 to 63 range of DALI short addresses; other rows are dropped without
                // notice. If no row passes, the clone command is still sent with an empty list.
                foreach (var ballast in _ucDaliModuleType8ViewModel.InstallationBallastSource.Where(p => p.RowNumber < 64 && !(p.InstallationSa > 63)))
                {
                    DaliBallastContent ballastContent = new DaliBallastContent();
                    ballastContent.Index = ballast.Index;
                    ballastContent.Status = ballast.BallastStatus;
                    ballastContent.Rdn0 = ballast.Rdn0;
                    ballastContent.Rdn1 = ballast.Rdn1;
                    ballastContent.Rdn2 = ballast.Rdn2;
                    // Sa is filled from the edited NewSA and OldSa from OldSA, so each record
                    // carries both addresses.
                    ballastContent.Sa = ballast.NewSA;
                    ballastContent.OldSa = ballast.OldSA;
                    ballastContent.Cnterr = ballast.ErrorCounter;
                    // Sixteen booleans become one integer, for example Group1 and Group3 set give
                    // 5.
                    ballastContent.Groups = GetGroupValue(ballast);
                    ballastContent.Type0 = ballast.TypeByte0;
                    ballastContent.Type1 = ballast.TypeByte1;
                    ballastContent.Type2 = ballast.TypeByte2;
                    ballastContent.Type3 = ballast.TypeByte3;
                    ballastContent.PhyMin = ballast.PhysicalMinLevel;
                    ballastContent.Min = ballast.MinLevel;
                    ballastContent.Max = ballast.MaxLevel;
                    ballastContent.PowerOn = ballast.PowerOnLevel;
                    ballastContent.System = ballast.SystemFailureLevel;
                    ballastContent.FadeTime = ballast.FadeTime;
                    ballastContent.FadeRate = ballast.FadeRate;
                    ballastContent.TcPhyMin = ballast.TcPhysicalMin;
                    ballastContent.TcPhyMax = ballast.TcPhysicalMax;
                    ballastContent.TcMin = ballast.TcMin;
                    ballastContent.TcMax = ballast.TcMax;
                    ballastContent.TcPowerOn = ballast.TcPowerOnLevel;
                    ballastContent.TcSystem = ballast.TcSystemFailureLevel;
                    ballasts.Add(ballastContent);
                }
                // Needs CurrentSelectedModule to be non-null, as CanExecute requires. The three
                // Sin parts and the module's network address select where the list is sent.
                CommandManager.GetInstance().CloneMasterModuleTaskCmd(_ucDaliModuleType8ViewModel.CurrentSelectedModule.SinHigh, _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinMed, _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinLow, _ucDaliModuleType8ViewModel.CurrentSelectedModule.GetNetwork().NetworkAddress, ballasts);
            }
        }

        /// <summary>
        /// Builds a bit mask with Group1 as bit 0 (value 1) up to Group16 as bit 15 (value 32768).
        /// For example, Group2 and Group4 set give 2 + 8 = 10, no flags give 0 and all sixteen give
        /// 65535. Each flag adds a distinct power of two, so the sums never overlap and the result
        /// always fits in 16 bits.
        /// </summary>
        private int GetGroupValue(InstallationDiscoveredBallastViewModel ballast)
        {
            int groupValue = 0;
            if (ballast.Group1)
            {
                groupValue++;
            }
            if (ballast.Group2)
            {
                groupValue += 2;
            }
            if (ballast.Group3)
            {
                groupValue += 4;
            }
            if (ballast.Group4)
            {
                groupValue += 8;
            }
            if (ballast.Group5)
            {
                groupValue += 16;
            }
            if (ballast.Group6)
            {
                groupValue += 32;
            }
            if (ballast.Group7)
            {
                groupValue += 64;
            }
            if (ballast.Group8)
            {
                groupValue += 128;
            }
            if (ballast.Group9)
            {
                groupValue += 256;
            }
            if (ballast.Group10)
            {
                groupValue += 512;
            }
            if (ballast.Group11)
            {
                groupValue += 1024;
            }
            if (ballast.Group12)
            {
                groupValue += 2048;
            }
            if (ballast.Group13)
            {
                groupValue += 4096;
            }
            if (ballast.Group14)
            {
                groupValue += 8192;
            }
            if (ballast.Group15)
            {
                groupValue += 16384;
            }
            if (ballast.Group16)
            {
                groupValue += 32768;
            }
            return groupValue;
        }
    }
}
