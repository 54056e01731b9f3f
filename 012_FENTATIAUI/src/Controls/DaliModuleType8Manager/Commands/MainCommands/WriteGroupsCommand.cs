/*
 * Packs the 16 group flags of each present ballast row into one integer and sends all of them in
 * one write-groups task to the selected module, addressed by its SinHigh, SinMed and SinLow values
 * and its network address. Execute walks InstallationBallastSource, keying each value by the
 * ballast's Index. After reading a row it copies the row's GroupN flags into its GroupNDb fields,
 * so the stored and current values agree. CanExecute needs a connected controller and master, no
 * discovery and a selected module. The constructor's PropertyChanged subscription re-raises
 * CanExecuteChanged, and DeregisterEvents removes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Dispatcher.Library;
using FENTATIA.ObjectModel;
using FENTATIA.Model.Controller.Commands;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Extensions;
using CommandManager = FENTATIA.Model.Controller.Commands.CommandManager;

namespace FENTATIA.UI.Controls.DaliModuleType8Manager.Commands.MainCommands
{
    public class WriteGroupsCommand : ICommand
    {
        /// <summary>
        /// Parent view model supplying the row list, the selected module and the state CanExecute
        /// reads.
        /// </summary>
        private readonly UcDaliModuleType8ViewModel _ucDaliModuleType8ViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;
        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;
        /// <summary>
        /// There is no single row here, so unlike the row commands no flashing check is made.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (_ucDaliModuleType8ViewModel == null) return false;

            return _ucDaliModuleType8ViewModel.IsControllerConnected &&
                   _ucDaliModuleType8ViewModel.MasterDaliIsConnected &&
                   !_ucDaliModuleType8ViewModel.IsInDiscovery &&
                   _ucDaliModuleType8ViewModel.CurrentSelectedModule != null;
        }

        #region Constructor

        public WriteGroupsCommand(UcDaliModuleType8ViewModel carParkDiagnosticManagerViewModel)
        {
            // Falls back to the constructing thread's dispatcher when no Application object
            // exists.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher; // If it is not set, let's get the current value      
            _ucDaliModuleType8ViewModel = carParkDiagnosticManagerViewModel;
            _ucDaliModuleType8ViewModel.PropertyChanged += UcDaliModuleType8ViewModel_PropertyChanged;
        }
        
        public void DeregisterEvents()
        {
            // Until this runs the parent's event keeps the command reachable.
            _ucDaliModuleType8ViewModel.PropertyChanged -= UcDaliModuleType8ViewModel_PropertyChanged;
        }

        #endregion

        private void UcDaliModuleType8ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only these property names cause bound controls to re-query CanExecute.
            if (
                e.PropertyName.Equals(nameof(_ucDaliModuleType8ViewModel.IsWorking)) ||
                e.PropertyName.Equals(nameof(_ucDaliModuleType8ViewModel.IsControllerConnected)) ||
                e.PropertyName.Equals(nameof(_ucDaliModuleType8ViewModel.IsInDiscovery)) ||
                e.PropertyName.Equals(nameof(_ucDaliModuleType8ViewModel.MasterDaliIsConnected)) ||
                e.PropertyName.Equals(nameof(_ucDaliModuleType8ViewModel.CurrentSelectedModule))
            )
                Dispatcher.InvokeIfRequired(() =>
                {
                    // Raised via InvokeIfRequired on the dispatcher captured at construction.
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                });

        }

        public void Execute(object parameter)
        {
            /* DALI BALLAST */
            Dictionary<int, int> groupsValueDictionary = new Dictionary<int, int>();
            // Rows with IsBallastPresent false are left out entirely: they get no dictionary entry
            // and their Db fields are not aligned. Where is lazy, so the list is read as the loop
            // runs.
            var ballastOrderedList = _ucDaliModuleType8ViewModel.InstallationBallastSource.Where(p => p.IsBallastPresent);

            foreach (var ballast in ballastOrderedList)
            {
                // Dictionary.Add throws ArgumentException if two present rows share an Index; that
                // would stop the loop before anything is sent, with the earlier rows already
                // aligned.
                groupsValueDictionary.Add(ballast.Index, GetGroupValue(ballast));

                //always align after flash
                AlignGroupData(ballast);
            }

            // One request carries every present ballast; if no row is present the dictionary is
            // empty and the request is still sent.
            CommandManager.GetInstance()
                .SendWriteGroupsTaskCmd(_ucDaliModuleType8ViewModel.CurrentSelectedModule.SinHigh,
                    _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinMed,
                    _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinLow,
                    _ucDaliModuleType8ViewModel.CurrentSelectedModule.GetNetwork().NetworkAddress,
                    groupsValueDictionary);
        }

        /// <summary>
        /// Aligns group database values with current values
        /// </summary>
        private void AlignGroupData(InstallationDiscoveredBallastViewModel ballast)
        {
            // Each GroupNDb field takes its live GroupN value, so after a write the stored and
            // current flags agree for all 16 groups.
            ballast.Group1Db = ballast.Group1;
            ballast.Group2Db = ballast.Group2;
            ballast.Group3Db = ballast.Group3;
            ballast.Group4Db = ballast.Group4;
            ballast.Group5Db = ballast.Group5;
            ballast.Group6Db = ballast.Group6;
            ballast.Group7Db = ballast.Group7;
            ballast.Group8Db = ballast.Group8;
            ballast.Group9Db = ballast.Group9;
            ballast.Group10Db = ballast.Group10;
            ballast.Group11Db = ballast.Group11;
            ballast.Group12Db = ballast.Group12;
            ballast.Group13Db = ballast.Group13;
            ballast.Group14Db = ballast.Group14;
            ballast.Group15Db = ballast.Group15;
            ballast.Group16Db = ballast.Group16;
            
            // Called after all 16 copies so the edited check sees the aligned values.
            ballast.CheckIfGroupsAreEdited();
        }


        /// <summary>
        /// Converts 16 boolean of group value to integer value which is understood by hardware
        /// </summary>
        private int GetGroupValue(InstallationDiscoveredBallastViewModel ballast)
        {
            // Group N contributes bit N-1, that is 2 to the power N-1: Group1 and Group3 alone
            // give 1 + 4 = 5, Group16 alone gives 32768, and all 16 set give 65535, so the result
            // always lies in 0 to 65535 and fits in 16 bits.
            int groupValue = 0;

            if (ballast.Group1) groupValue += 1;
            if (ballast.Group2) groupValue += 2;
            if (ballast.Group3) groupValue += 4;
            if (ballast.Group4) groupValue += 8;
            if (ballast.Group5) groupValue += 16;
            if (ballast.Group6) groupValue += 32;
            if (ballast.Group7) groupValue += 64;
            if (ballast.Group8) groupValue += 128;
            if (ballast.Group9) groupValue += 256;
            if (ballast.Group10) groupValue += 512;
            if (ballast.Group11) groupValue += 1024;
            if (ballast.Group12) groupValue += 2048;
            if (ballast.Group13) groupValue += 4096;
            if (ballast.Group14) groupValue += 8192;
            if (ballast.Group15) groupValue += 16384;
            if (ballast.Group16) groupValue += 32768;
            
            return groupValue;
        }
    }
}
