/*
 * Resets every row of the view model's ballast list to fixed values after the user accepts a
 * dialog. The reset covers the name from the installation signal, the index from the row number,
 * the addresses, the SetupRdn bytes, all sixteen group flags with their Db copies, the levels, the
 * fade and Tc limits, and the match and link state. CanExecute requires a selected module, a
 * connected controller and master DALI line, and no discovery in progress. The PropertyChanged
 * handler raises CanExecuteChanged when any of those properties or IsWorking changes.
 * DeregisterEvents detaches the handler.
 */
using System;
using System.Windows;
using System.Windows.Input;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Extensions;
using FENTATIA.Model.Interfaces;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.Controls.DaliModuleType8Manager.Commands.MainCommands
{
    public class ClearMasterDataCommand : ICommand
    {
        #region Fields

        private readonly UcDaliModuleType8ViewModel _ucDaliModuleType8ViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        #endregion
        #region ICommand members

        public event EventHandler CanExecuteChanged;

        #endregion
        #region Properties

        protected System.Windows.Threading.Dispatcher Dispatcher
        { get { return _dispatcher; } }

        #endregion

        #region Methds

        public bool CanExecute(object parameter)
        {
            // All four conditions must hold. For example, with CurrentSelectedModule null the
            // command stays disabled even when both connections are up.
            return !(_ucDaliModuleType8ViewModel == null)
                && _ucDaliModuleType8ViewModel.CurrentSelectedModule != null
                && _ucDaliModuleType8ViewModel.IsControllerConnected
                && _ucDaliModuleType8ViewModel.MasterDaliIsConnected
                   && !_ucDaliModuleType8ViewModel.IsInDiscovery;
        }

        /// <summary>Initializes a new instance of the ClearMasterDataCommand class.</summary>
        public ClearMasterDataCommand(UcDaliModuleType8ViewModel carParkDiagnosticManagerViewModel)
        {
            _dispatcher = (Application.Current != null) ?
                Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucDaliModuleType8ViewModel = carParkDiagnosticManagerViewModel;
            _ucDaliModuleType8ViewModel.PropertyChanged += UcDaliModuleType8ViewModel_PropertyChanged;

        }

        public void DeregisterEvents()
        {
            _ucDaliModuleType8ViewModel.PropertyChanged -= UcDaliModuleType8ViewModel_PropertyChanged;
        }
        /// <summary>
        /// The names tested are the properties that CanExecute reads, plus IsWorking, so a change
        /// in any of them makes bound controls call CanExecute again.
        /// </summary>
        private void UcDaliModuleType8ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // This is used to manage Label Controls IsEnabled updating status.
            if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("CurrentSelectedModule")
                || e.PropertyName.Equals("IsControllerConnected") || e.PropertyName.Equals("MasterDaliIsConnected") || e.PropertyName.Equals("IsInDiscovery"))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                    {
                        CanExecuteChanged(this, new EventArgs());
                    }
                }, System.Windows.Threading.DispatcherPriority.Normal);
            }
        }

        public void Execute(object parameter)
        {
            // The dialog result decides everything. Only true continues; false or null leaves
            // every row untouched.
            bool? dlgResult = ConfigurationModel.Instance.Dialog.ShowDialogInfo(Model.Common.Infos.ClearMasterData.Localize(), Model.Interfaces.DialogChoices.Ok);
            if (dlgResult != null && dlgResult == true)
            {
                // Every row is reset, whether it is checked or not and whatever its RowNumber is.
                foreach (InstallationDiscoveredBallastViewModel ballast in _ucDaliModuleType8ViewModel.InstallationBallastSource)
                {
                    // The installation entry is looked up by InstallationId. If it is not an
                    // ISignal, the cast yields null and the row keeps its current name.
                    IIdentificable sig = Installation.GetInstance()[ballast.InstallationId] as ISignal;
                    if (sig != null)
                    {
                        ballast.Name = sig.GetDefaultName;
                    }
                    // Index is set back to the row's own position; for example, row 5 gets Index
                    // 5.
                    ballast.Index = ballast.RowNumber;
                    // The chained assignment gives OldSA and NewSA the same value, 255.
                    ballast.OldSA = ballast.NewSA = 255;
                    ballast.SetupRdn(255, 255, 255);
                    // The chain is evaluated right to left, so every GroupN and its GroupNDb copy
                    // end up false together.
                    ballast.Group1 = ballast.Group1Db
                                   = ballast.Group2 = ballast.Group2Db
                                   = ballast.Group3 = ballast.Group3Db
                                   = ballast.Group4 = ballast.Group4Db
                                   = ballast.Group5 = ballast.Group5Db
                                   = ballast.Group6 = ballast.Group6Db
                                   = ballast.Group7 = ballast.Group7Db
                                   = ballast.Group8 = ballast.Group8Db
                                   = ballast.Group9 = ballast.Group9Db
                                   = ballast.Group10 = ballast.Group10Db
                                   = ballast.Group11 = ballast.Group11Db
                                   = ballast.Group12 = ballast.Group12Db
                                   = ballast.Group13 = ballast.Group13Db
                                   = ballast.Group14 = ballast.Group14Db
                                   = ballast.Group15 = ballast.Group15Db
                                   = ballast.Group16 = ballast.Group16Db = false;
                    // The remaining fields receive fixed values, and each row gets the same set
                    // regardless of its previous contents.
                    ballast.DiscoveryItemStatus = 255;
                    ballast.ErrorCounter = 0;
                    ballast.TypeByte0 = 0;
                    ballast.TypeByte1 = 255;
                    ballast.TypeByte2 = 255;
                    ballast.TypeByte3 = 255;
                    ballast.PhysicalMinLevel = 1;
                    ballast.MinLevel = 50;
                    ballast.MaxLevel = 254;
                    ballast.PowerOnLevel = 255;
                    ballast.SystemFailureLevel = 255;
                    ballast.FadeTime = 0;
                    ballast.FadeRate = 0;
                    ballast.TcPhysicalMin = 1;
                    ballast.TcPhysicalMax = 0xFFFE;
                    ballast.TcMin = 150;
                    ballast.TcMax = 350;
                    ballast.TcPowerOnLevel = 0xFFFF;
                    ballast.TcSystemFailureLevel = 0xFFFF;
                    // Called only after the group flags and the other fields are reset, so it sees
                    // the final values for this row.
                    ballast.CheckIfGroupsAreEdited();
                    ballast.IsMatched = false;
                    ballast.IsLinked = false;
                    ballast.InstallationSa = 255;
                    // Called last for each row, once all of the row's fields hold their reset
                    // values.
                    ballast.SetModuleInizialized();
                }
            }
        }

        #endregion

    }
}
