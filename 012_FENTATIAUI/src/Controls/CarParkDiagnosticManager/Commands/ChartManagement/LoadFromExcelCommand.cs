/*
 * Reads fifteen numbers from clipboard text, one per line, into the view model's custom mask
 * fields. The first module's firmware revision decides how the fifteen values map to those fields.
 * The command is available only while the controller is connected and the view model is not
 * working. PropertyChanged notifications re-raise CanExecuteChanged on the dispatcher, and
 * DeregisterEvents detaches that handler.
 */
namespace FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.ChartManagement
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;
    using FENTATIA.Model.Installation;

    using FENTATIA.UI.Extensions;
    public class LoadFromExcelCommand : ICommand
    {
        private readonly UcCarParkDiagnosticManagerViewModel _carParkDiagnosticManagerViewModel;
        private readonly Dispatcher _dispatcher;

        /// <inheritdoc />
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Gets the dispatcher
        /// </summary>
        protected Dispatcher Dispatcher => _dispatcher;

        /// <summary>
        /// Unlike the chart commands, the selected-module count plays no part here, even though the
        /// handler below listens for it.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (_carParkDiagnosticManagerViewModel == null)
            {
                return false;
            }

            return _carParkDiagnosticManagerViewModel.IsControllerConnected && !_carParkDiagnosticManagerViewModel.IsWorking;
        }

        public LoadFromExcelCommand(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _carParkDiagnosticManagerViewModel = carParkDiagnosticManagerViewModel;
            _carParkDiagnosticManagerViewModel.PropertyChanged += CarParkDiagnosticManagerViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _carParkDiagnosticManagerViewModel.PropertyChanged -= CarParkDiagnosticManagerViewModel_PropertyChanged;
        }

        private void CarParkDiagnosticManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // NumberOfSelectedModule changes also trigger a re-query, although CanExecute does not
            // read that property.
            if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals(nameof(UcCarParkDiagnosticManagerViewModel.NumberOfSelectedModule)) || e.PropertyName.Equals(nameof(UcCarParkDiagnosticManagerViewModel.IsControllerConnected)))
            {
                Dispatcher.InvokeIfRequired(() => { CanExecuteChanged?.Invoke(this, new EventArgs()); }, DispatcherPriority.Normal);
            }
        }

        public void Execute(object parameter)
        {
            // Splits only on "\r\n" and drops empty entries. Trailing or doubled line breaks
            // therefore do not count, but text that uses bare "\n" stays one entry.
            var stringFromClipBoard = Clipboard.GetText();
            var excelData = stringFromClipBoard.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            // Exactly fifteen non-empty lines are required. For example, 14 or 16 lines leave
            // every field unchanged.
            if (excelData.Count() == 15)
            {
                try
                {
                    var module = _carParkDiagnosticManagerViewModel.GetFirstModule();
                    // Modules at or below the CanadaCarparkFwRev revision use the A to E pairs
                    // plus five separate H values. A null module falls through to the other
                    // layout.
                    if (module != null && module.Revision.Current <= Constants.CanadaCarparkFwRev)
                    {
                        _carParkDiagnosticManagerViewModel.CustomMaskA0 = Convert.ToDouble(excelData[0]);
                        _carParkDiagnosticManagerViewModel.CustomMaskA1 = Convert.ToDouble(excelData[1]);
                        _carParkDiagnosticManagerViewModel.CustomMaskB0 = Convert.ToDouble(excelData[2]);
                        _carParkDiagnosticManagerViewModel.CustomMaskB1 = Convert.ToDouble(excelData[3]);
                        _carParkDiagnosticManagerViewModel.CustomMaskC0 = Convert.ToDouble(excelData[4]);
                        _carParkDiagnosticManagerViewModel.CustomMaskC1 = Convert.ToDouble(excelData[5]);
                        _carParkDiagnosticManagerViewModel.CustomMaskD0 = Convert.ToDouble(excelData[6]);
                        _carParkDiagnosticManagerViewModel.CustomMaskD1 = Convert.ToDouble(excelData[7]);
                        _carParkDiagnosticManagerViewModel.CustomMaskE0 = Convert.ToDouble(excelData[8]);
                        _carParkDiagnosticManagerViewModel.CustomMaskE1 = Convert.ToDouble(excelData[9]);
                        _carParkDiagnosticManagerViewModel.CustomMaskHA = Convert.ToDouble(excelData[10]);
                        _carParkDiagnosticManagerViewModel.CustomMaskHB = Convert.ToDouble(excelData[11]);
                        _carParkDiagnosticManagerViewModel.CustomMaskHC = Convert.ToDouble(excelData[12]);
                        _carParkDiagnosticManagerViewModel.CustomMaskHD = Convert.ToDouble(excelData[13]);
                        _carParkDiagnosticManagerViewModel.CustomMaskHE = Convert.ToDouble(excelData[14]);
                    }
                    else
                    {
                        // Newer revisions use the A to G pairs and a single height value.
                        _carParkDiagnosticManagerViewModel.CustomMaskA0 = Convert.ToDouble(excelData[0]);
                        _carParkDiagnosticManagerViewModel.CustomMaskA1 = Convert.ToDouble(excelData[1]);
                        _carParkDiagnosticManagerViewModel.CustomMaskB0 = Convert.ToDouble(excelData[2]);
                        _carParkDiagnosticManagerViewModel.CustomMaskB1 = Convert.ToDouble(excelData[3]);
                        _carParkDiagnosticManagerViewModel.CustomMaskC0 = Convert.ToDouble(excelData[4]);
                        _carParkDiagnosticManagerViewModel.CustomMaskC1 = Convert.ToDouble(excelData[5]);
                        _carParkDiagnosticManagerViewModel.CustomMaskD0 = Convert.ToDouble(excelData[6]);
                        _carParkDiagnosticManagerViewModel.CustomMaskD1 = Convert.ToDouble(excelData[7]);
                        _carParkDiagnosticManagerViewModel.CustomMaskE0 = Convert.ToDouble(excelData[8]);
                        _carParkDiagnosticManagerViewModel.CustomMaskE1 = Convert.ToDouble(excelData[9]);
                        _carParkDiagnosticManagerViewModel.CustomMaskF0 = Convert.ToDouble(excelData[10]);
                        _carParkDiagnosticManagerViewModel.CustomMaskF1 = Convert.ToDouble(excelData[11]);
                        _carParkDiagnosticManagerViewModel.CustomMaskG0 = Convert.ToDouble(excelData[12]);
                        _carParkDiagnosticManagerViewModel.CustomMaskG1 = Convert.ToDouble(excelData[13]);
                        // The fifteenth line feeds CustomMaskHeight here, where the older layout
                        // uses it for CustomMaskHE.
                        _carParkDiagnosticManagerViewModel.CustomMaskHeight = Convert.ToDouble(excelData[14]);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Resolves the installation singleton on each access.
        /// </summary>
        private Installation CurrInstallation => Installation.GetInstance();
    }
}
