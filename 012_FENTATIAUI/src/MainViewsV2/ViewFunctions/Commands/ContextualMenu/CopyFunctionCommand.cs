/*
 * Copies the function behind the view model's selected item through the shared CopyPasteHelper
 * singleton, bound to Alt+C. The command is enabled only when an item is selected, live data is
 * off, no installation task is running and the helper allows copying. It listens to the view
 * model's PropertyChanged and re-raises CanExecuteChanged on the dispatcher for the three names
 * that affect those conditions.
 */
using System;
using FENTATIA.UI.Extensions;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Controls;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.ContextualMenu
{
  /// <summary>
  ///   Command to copy a single function
  /// </summary>
  public class CopyFunctionCommand : ICommand
  {
    #region Fields and Properties

    private readonly UcFunctionViewModel _ucFunctionViewModel;

    protected static CopyPasteHelper CopyManager => CopyPasteHelper.GetInstance();

    private static Installation CurrInstallation => Installation.GetInstance();

    #endregion

    #region C'tor

    public CopyFunctionCommand(UcFunctionViewModel ucFunctionViewModel)
    {
      // Outside a running WPF Application, Application.Current is null, so the dispatcher of the
      // constructing thread is used instead.
      Dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

      _ucFunctionViewModel = ucFunctionViewModel;
      _ucFunctionViewModel.PropertyChanged += UcFunctionViewModelOnPropertyChanged;

      // The display text and the KeyGesture are set together so the shown shortcut matches the
      // bound keys.
      InputGestureText = "Alt+C";
      Gesture = new KeyGesture(Key.C, ModifierKeys.Alt);
    }

    #endregion

    #region ICommand interface implementation

    public event EventHandler CanExecuteChanged;
    protected System.Windows.Threading.Dispatcher Dispatcher { get; }
    public KeyGesture Gesture { get; set; }
    public string InputGestureText { get; set; }

    private void UcFunctionViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // The names are compared against events raised by the view model, so the IsTaskInProgress
      // name only triggers a refresh when the view model itself raises it.
      if (e.PropertyName.Equals(nameof(_ucFunctionViewModel.IsLiveDataEnabled)) ||
          e.PropertyName.Equals(nameof(CurrInstallation.IsTaskInProgress)) ||
          e.PropertyName.Equals(nameof(_ucFunctionViewModel.SelectedItem)))
      {
        Dispatcher.InvokeIfRequired(() => { CanExecuteChanged?.Invoke(this, new EventArgs()); },
                                    DispatcherPriority.Normal);
      }
    }

    public bool CanExecute(object parameter)
    {
      if (_ucFunctionViewModel.SelectedItem == null)
      {
        // no selected item in the list
        return false;
      }

      // Example: with an item selected and live data off, a running installation task still makes
      // this false.
      return !_ucFunctionViewModel.IsLiveDataEnabled && !CurrInstallation.IsTaskInProgress && CopyManager.IsCopyEnable;
    }


    public void Execute(object parameter)
    {
      // SelectedItem is read without a null check, so callers must honour CanExecute, which
      // returns false when nothing is selected.
      var fxId = _ucFunctionViewModel.SelectedItem.FxId;
      var fx = CurrInstallation.GetInstalled(fxId) as IFunction;

      if (fx == null)
      {
        return;
      }
 
      // A wait cursor is shown for the duration of the copy and cleared afterwards.
      Mouse.OverrideCursor = Cursors.Wait;
      CopyManager.Copy(fx);
      Mouse.OverrideCursor = null;
    }

    #endregion
  }
}
