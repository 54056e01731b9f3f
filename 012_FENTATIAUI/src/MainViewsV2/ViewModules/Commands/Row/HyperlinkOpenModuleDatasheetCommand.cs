/*
 * Row hyperlink command that shows the datasheet for the row's part. It looks up descriptive
 * information by the displayed part number and opens the datasheet from it. When no information
 * matches that part number, the lookup returns null and nothing is shown. It is executable
 * whenever a row was given, and its row subscription does not change that.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewModules.Commands.Row
{
    public class HyperlinkOpenModuleDatasheetCommand : ICommand
    {
        private readonly RowModuleViewModel _rowModuleViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        public bool CanExecute(object parameter)
        {
            if (_rowModuleViewModel == null) return false;

            return true;
        }

        public HyperlinkOpenModuleDatasheetCommand(RowModuleViewModel rowModuleViewModel)
        {

            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _rowModuleViewModel = rowModuleViewModel;
            _rowModuleViewModel.PropertyChanged += _rowModuleViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _rowModuleViewModel.PropertyChanged -= _rowModuleViewModel_PropertyChanged;
        }

        private void _rowModuleViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }
        private static Installation CurrInstallation => Installation.GetInstance();

        public void Execute(object parameter)
        {
            // The key is the display string, so a part number that reads differently from the
            // catalog entry finds nothing.
            var info = DescriptiveInformationHelper.GetInstance().GetInfoByPartNumber(_rowModuleViewModel.PartNumberDisplay);
            info?.ShowDataSheet();
        }

        private CopyPasteHelper CopyManager
        {
            get { return CopyPasteHelper.GetInstance(); }
        }
    }
}
