/*
 * Copies the selected module into the shared CopyPasteHelper singleton, from which the paste
 * command later reads NextElementToPaste. CanExecute requires a selection, no live data or running
 * task, copying enabled on the helper and an IModule as the context's last selected element. It
 * then rejects EV-family modules and the part number VMODULE_MODBUS_01. Gesture and
 * InputGestureText expose Alt+C for menus to show or bind. PropertyChanged on the view model
 * drives CanExecuteChanged until DeregisterEvents.
 */
using System;
using FENTATIA.UI.Extensions;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Controls;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.MainViewsV2.ViewModules.Commands
{
	public class CopyModuleCommand : ICommand
	{
		private readonly UcModuleViewModel _ucModuleViewModel;

		public event EventHandler CanExecuteChanged;

		private static CopyPasteHelper CopyManager => CopyPasteHelper.GetInstance();

		private static Installation CurrInstallation => Installation.GetInstance();

		protected System.Windows.Threading.Dispatcher Dispatcher { get; }

		public KeyGesture Gesture { get; set; }

		public string InputGestureText { get; set; }

		public bool CanExecute(object parameter)
		{
            if (_ucModuleViewModel?.SelectedItem == null)
                return false;

			if (CurrInstallation.IsLiveDataEnabled || CurrInstallation.IsTaskInProgress)
                return  false;

			if (!CopyManager.IsCopyEnable || !(_ucModuleViewModel.Context.LastSelectedElement is IModule))
            {
                return false;
            }

			var element = _ucModuleViewModel.Context.LastSelectedElement as IModule;

			// The check is made on Context.LastSelectedElement, while Execute copies the element
			// looked up by SelectedItem.Id.
			return element.Family != ElementFamilies.EV && element.PartNumber != "VMODULE_MODBUS_01";
        }

        public CopyModuleCommand(UcModuleViewModel ucModuleViewModel)
        {
            Dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucModuleViewModel = ucModuleViewModel;
            _ucModuleViewModel.PropertyChanged += _ucModuleViewModel_PropertyChanged;

            InputGestureText = "Alt+C";
            Gesture = new KeyGesture(Key.C, ModifierKeys.Alt);

        }

        public void DeregisterEvents()
        {
            _ucModuleViewModel.PropertyChanged -= _ucModuleViewModel_PropertyChanged;
        }

        private void _ucModuleViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(_ucModuleViewModel.SelectedItem)) || e.PropertyName.Equals("IsLiveDataEnabled"))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                });
            }
        }
        
       
        public void Execute(object parameter)
        {
            // The pattern match makes Execute a no-op when the Id does not resolve to an IModule.
            if (CurrInstallation[_ucModuleViewModel.SelectedItem.Id] is IModule module)
            {
                CopyManager.Copy(module);
                // UpdateSelectedModule runs only after a copy has been made.
                _ucModuleViewModel.UpdateSelectedModule();
            }

            return;
        }
	}
}
