/*
 * Collects chart data for every checked module, one module after another, and writes the result as
 * semicolon-separated columns. Execute filters and orders the modules, then hands them to Waiter
 * on a new thread. For each module, Waiter starts an all-graphs task and blocks on an
 * AutoResetEvent. ContinueProcess formats that module's data into one text block, appends it to a
 * shared list and signals the event, which lets Waiter move to the next module. When the loop ends
 * or is cancelled, the blocks are transposed into rows, copied to the clipboard, and written to a
 * file chosen through a save dialog.
 */
namespace FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.ChartManagement
{
    using System.ComponentModel;
    using FENTATIA.Model.Extensions;
    using FENTATIA.Model.Helpers;
    using FENTATIA.Model.Installation;
    using IModule = FENTATIA.Model.Interfaces.IModule;
    using FENTATIA.Model.Management.CarParkLlpManager;
    using FENTATIA.Model.Management.CarParkLlpManager.Tokens.Response;
    using FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;
    using FENTATIA.Assets;

    using FENTATIA.UI.Extensions;
    using FENTATIA.Model.Configurations;
    public class GenerateChartsFileCommand : ICommand
    {
        /// <summary>
        /// Signalled by ContinueProcess after each module's block is stored; Waiter waits on it
        /// once per started task.
        /// </summary>
        private readonly AutoResetEvent _forceSyncSave = new AutoResetEvent(false);
        /// <summary>
        /// One formatted text block per processed module, in processing order; Execute clears it at
        /// the start of each run.
        /// </summary>
        private List<string> tmpStringToSave;

        /// <summary>
        /// Holds the text of the block being built; ContinueProcess resets it each time.
        /// </summary>
        private string clpTxt;
        private readonly UcCarParkDiagnosticManagerViewModel _carParkDiagnosticManagerViewModel;
        private readonly Dispatcher _dispatcher;

        /// <inheritdoc />
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Gets the dispatcher
        /// </summary>
        protected Dispatcher Dispatcher => _dispatcher;

        public bool CanExecute(object parameter)
        {
            if (_carParkDiagnosticManagerViewModel == null)
            {
                return false;
            }

            if (_carParkDiagnosticManagerViewModel.IsControllerConnected)
            {
                // The command stays enabled while a chart-file run is in progress even though the
                // view model is working, as long as at least one module is selected.
                if (!_carParkDiagnosticManagerViewModel.IsWorking || _carParkDiagnosticManagerViewModel.IsChartFileCreationIsExecution)
                {
                    return _carParkDiagnosticManagerViewModel.NumberOfSelectedModule > 0;
                }
            }

            return false;
        }


        public GenerateChartsFileCommand(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel)
        {
            tmpStringToSave = new List<string>();
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _carParkDiagnosticManagerViewModel = carParkDiagnosticManagerViewModel;
            _carParkDiagnosticManagerViewModel.PropertyChanged += CarParkDiagnosticManagerViewModel_PropertyChanged;
        }

        /// <summary>
        /// Besides detaching from the view model, this clears any collected blocks so a later run
        /// starts empty.
        /// </summary>
        public void DeregisterEvents()
        {
            _carParkDiagnosticManagerViewModel.PropertyChanged -= CarParkDiagnosticManagerViewModel_PropertyChanged;
            tmpStringToSave.Clear();
            clpTxt = string.Empty;
        }

        private void CarParkDiagnosticManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals(nameof(UcCarParkDiagnosticManagerViewModel.NumberOfSelectedModule)) || e.PropertyName.Equals(nameof(UcCarParkDiagnosticManagerViewModel.IsControllerConnected)))
            {
                Dispatcher.InvokeIfRequired(() => { CanExecuteChanged?.Invoke(this, new EventArgs()); }, DispatcherPriority.Normal);
            }
        }

        public void Execute(object parameter)
        {
            tmpStringToSave.Clear();
            var modToCreateGraph = new List<IModule>();
            clpTxt = string.Empty;
            // Ordering by Lane, then Line, then Position fixes the left-to-right column order of
            // the output.
            var allSelectedModules = _carParkDiagnosticManagerViewModel.SensorsSource.Where(p => p.IsChecked).ToList().OrderBy(p => p.Lane).ThenBy(p => p.Line).ThenBy(p => p.Position);
            foreach (var row in allSelectedModules)
            {
                // A row is kept only if it has a positive id, resolves to an IModule in the
                // installation, and has a nonzero address byte. Rows that fail any test are
                // skipped without notice.
                if (row.Id > 0)
                {
                    if (CurrInstallation[row.Id] is IModule module)
                    {
                        if (module.AddressAsByte() > 0)
                        {
                            modToCreateGraph.Add(module);
                        }
                    }
                }
            }

            // Waiter blocks once per module, so it runs on its own thread to keep the UI thread
            // free.
            var t = new Thread(() =>
            {
                Waiter(modToCreateGraph);
            });
            t.Start();
        }

        private void Waiter(IEnumerable<IModule> modToCreateGraph)
        {
            // Clears any stale signal so the first WaitOne really waits for this run's first
            // ContinueProcess call.
            _forceSyncSave.Reset();
            foreach (var module in modToCreateGraph)
            {
                _carParkDiagnosticManagerViewModel.CurrentGraphDataInReading = module.FormattedSin + " " + module.Name;
                // Cancellation: once IsChartFileCreationIsExecution is false, no further module is
                // started. The blocks collected so far are still exported.
                if (!_carParkDiagnosticManagerViewModel.IsChartFileCreationIsExecution)
                {
                    break;
                }

                var taskParams = TaskParameterFactory.GetStartParametersForAllGraphs(module, true);
                FENTATIA.Model.Tasks.V2.TasksHolder.Instance.RemoteSmart.Start(taskParams);
                // Blocks until ContinueProcess calls Set. If that call never comes for a started
                // task, this thread never proceeds.
                _forceSyncSave.WaitOne();
            }

            // Clears the run flag, which also makes the next Waiter loop stop immediately until
            // the flag is set again.
            _carParkDiagnosticManagerViewModel.IsChartFileCreationIsExecution = false;
            _carParkDiagnosticManagerViewModel.CurrentGraphDataInReading = string.Empty;

            var output = new List<string[]>();
            var stringCreations = string.Empty;
            // Each block is split into lines so that each line becomes one cell in that block's
            // column.
            foreach (var tmpstring in tmpStringToSave)
            {
                output.Add(tmpstring.Split(new[] { Environment.NewLine }, StringSplitOptions.None));
            }

            if (tmpStringToSave.Any())
            {
                // Row j joins line j of every block, each followed by ";". For example, blocks
                // "a/b" and "c" give rows "a;c;" and "b;". A short block contributes no cell, so
                // the cells after it shift left.
                var lineCount = output.Max(lines => lines.Length);
                for (var j = 0; j < lineCount; j++)
                {
                    foreach (var strings in output)
                    {
                        if (strings.Length > j)
                        {
                            var result = strings[j];
                            stringCreations += result + ";";

                        }
                    }

                    stringCreations += Environment.NewLine;
                }
            }

            // The clipboard is marshalled to the dispatcher because this code runs on the
            // background thread and the WPF clipboard needs the UI thread. An empty run copies an
            // empty string.
            Dispatcher.InvokeIfRequired(() =>
            {
                Clipboard.SetText(stringCreations);
            }, DispatcherPriority.Normal);

            // The suggested file name carries the current local time with invariant formatting,
            // for example data_2024-03-05_14-30. A null result means the dialog was cancelled, and
            // no file is written.
            var fileInfo = ConfigurationModel.DialogHelper.GetSaveFileDialog("txt", "Txt (*.txt)|*.txt", "data_" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm", CultureInfo.InvariantCulture));
            if (fileInfo != null)
            {
                // Any exception from the write is discarded, so a failed save gives no feedback.
                try
                {
                    File.WriteAllText(fileInfo.FullName, stringCreations);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Formats one module's data and releases the waiting loop. The block holds, in order: an
        /// address line, the image values, the mask values, the array values, the table-1 RAM
        /// input, the value at key -1, and the value at key 14, with blank lines between groups. It
        /// must run once for each task Waiter started, or the loop stays blocked.
        /// </summary>
        public void ContinueProcess(IModule modToUpdate, Dictionary<int, int> echoImageRaw, Dictionary<int, int> echoArrayRaw, Dictionary<int, int> echoMaskRaw)
        {
            var txtAddress = string.Empty;
            clpTxt = string.Empty;
            // The address line becomes "Lane,Line,Position" when the manager returns an element
            // response with an object. Otherwise the address line is empty.
            if (CarParkLlpManager.Instance.ProcessToken(TokenFactory.GetLlpElementTokenRequest(modToUpdate.UId)) is GetLlpElementTokenResponse carParkInfo)
            {
                if (carParkInfo.CarParkLlpObj != null)
                {
                    txtAddress = carParkInfo.CarParkLlpObj.Lane + "," + carParkInfo.CarParkLlpObj.Line + "," + carParkInfo.CarParkLlpObj.Position;
                }
            }

            clpTxt += txtAddress + Environment.NewLine + Environment.NewLine;
            foreach (var row in echoImageRaw)
            {
                clpTxt += row.Value + Environment.NewLine;
            }

            clpTxt += Environment.NewLine;

            foreach (var row in echoMaskRaw)
            {
                clpTxt += row.Value + Environment.NewLine;
            }

            clpTxt += Environment.NewLine;

            // Negative keys and key 14 are left out of this group because they are written
            // separately further down.
            foreach (var row in echoArrayRaw.Where(p => p.Key >= 0 && p.Key != 14))
            {
                clpTxt += row.Value + Environment.NewLine;
            }

            clpTxt += Environment.NewLine;

            if (modToUpdate != null)
            {
                var cpModuleTable1RamInput = ModuleEepromConfigurationHelper.GetInstance().GetCpModuleTable1RamInput(modToUpdate);
                // Sensor modules get two extra "0" lines before the RAM input values.
                if (modToUpdate.PartNumber.IsCarParkSensorModule())
                {
                    clpTxt += "0" + Environment.NewLine;
                    clpTxt += "0" + Environment.NewLine;
                }

                foreach (var data in cpModuleTable1RamInput)
                {
                    clpTxt += data + Environment.NewLine;
                }

                clpTxt += Environment.NewLine;

                // When key -1 is missing, a blank line is written in its place, so later lines
                // keep their positions.
                if (echoArrayRaw.ContainsKey(-1))
                {
                    clpTxt += echoArrayRaw[-1] + Environment.NewLine;
                }
                else
                {
                    clpTxt += Environment.NewLine;
                }

                clpTxt += Environment.NewLine;

                // Key 14 is written only when the dictionary holds exactly 16 entries. In any
                // other case the block ends after the blank line above.
                if (echoArrayRaw.Count == 16)
                {
                    clpTxt += echoArrayRaw[14] + Environment.NewLine;
                }
            }

            // The block is added before Set, so Waiter sees it in the list once WaitOne returns.
            tmpStringToSave.Add(clpTxt);
            _forceSyncSave.Set();
        }

        private Installation CurrInstallation => Installation.GetInstance();
    }
}
