/*
 * Imports or exports driver XML files for the driver list view model, with the direction given by
 * the command parameter. GetCommandType turns the parameter into Import, Export or Unknown.
 * CanExecute always allows Import, allows Export only for an unlocked selected driver that is
 * Built or AutoBuilt, and refuses Unknown. Execute dispatches on the same mapping to the view
 * model's import or export method. Re-queries follow RowHasBeenUpdated notifications and go
 * through the captured dispatcher.
 */
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverList;
using System;
using FENTATIA.UI.Extensions;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.Commands
{
    internal class XmlFileCommand : ICommand
    {
        private UcDriverPanelListViewModel _vm;

        /// <summary>
        /// The members take the implicit values 0, 1 and 2, which is what an int parameter is
        /// matched against.
        /// </summary>
        public enum CommandType
        {
            Import,
            Export,
            Unknown
        }

        #region -- Constructors ------------------------------
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public XmlFileCommand(UcDriverPanelListViewModel vm)
        {
            _vm = vm;
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _vm.PropertyChanged += _viewModel_PropertyChanged;
        }
        #endregion -- Constructors -----------------------------

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        private void _viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "RowHasBeenUpdated")
            {
                this.Dispatcher.InvokeIfRequired(() =>
                {
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                }, DispatcherPriority.Normal);
            }
        }

        public bool CanExecute(object parameter)
        {
            if (GetCommandType(parameter) == CommandType.Import)
            {
                return true;
            }
            else if (GetCommandType(parameter) == CommandType.Export)
            {
                if (_vm.MeterDriverSelectedItem != null)
                {
                    if (!_vm.MeterDriverSelectedItem.DriverLock)
                    {
                        var driverStatus = _vm.MeterDriverSelectedItem.StatusCode;
                        // Activated drivers cannot be exported here, although they can be tested.
                        if (driverStatus == ObjectModel.ModbusDriverEditor.Common.StatusCodeEnum.Built || driverStatus == ObjectModel.ModbusDriverEditor.Common.StatusCodeEnum.AutoBuilt)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public void Execute(object parameter)
        {
            switch (GetCommandType(parameter))
            {
                case CommandType.Import:
                    ImportXmlFiles();
                    break;
                case CommandType.Export:
                    ExportXmlFile();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// A string must match a member name exactly, including case, because Enum.IsDefined is
        /// case-sensitive. So "Export" maps to Export, but "export" gives Unknown even though
        /// Enum.Parse below ignores case. An int is matched by value: 1 gives Export and 5 gives
        /// Unknown. A null parameter, or one of another type such as long, makes Enum.IsDefined
        /// throw; this is caught and also yields Unknown.
        /// </summary>
        private CommandType GetCommandType(object parameter)
        {
            var commandType = CommandType.Unknown;
            try
            {
                // Enum.IsDefined() can throw an exception
                if (Enum.IsDefined(typeof(CommandType), parameter))
                {
                    if (parameter.GetType() == typeof(string))
                    {
                        commandType = (CommandType)Enum.Parse(typeof(CommandType), parameter.ToString(), true);
                    }
                    else if (parameter.GetType() == typeof(int))
                    {
                        commandType = (CommandType)Convert.ToInt32(parameter);
                    }
                }
            }
            catch (Exception ex)
            {
                commandType = CommandType.Unknown;
                // The exception is only written to the console; callers just see Unknown.
                Console.WriteLine("Exception caught:");
                Console.WriteLine(ex.ToString());
            }
            return commandType;
        }

        private void ImportXmlFiles()
        {
            _vm.ImportXmlFiles();
        }

        private void ExportXmlFile()
        {
            _vm.ExportXmlFile();
        }
    }
}
