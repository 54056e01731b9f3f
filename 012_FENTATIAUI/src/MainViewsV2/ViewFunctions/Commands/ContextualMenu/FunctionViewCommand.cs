/*
 * Shared base for function-view commands, where a subclass names one view model property and
 * supplies its boolean value. The command is enabled when the view model is set and that value is
 * true. OnViewModelPropertyChanged raises CanExecuteChanged, through the UI dispatcher if needed,
 * only when the changed property matches that name. With the default empty name no event is ever
 * raised, and the default value true keeps the command permanently enabled.
 */
namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.ContextualMenu
{
    using System;
    using FENTATIA.UI.Extensions;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Threading;
    using FENTATIA.UI.Controls;

    public abstract class FunctionViewCommand : CommandBase
    {
        protected UcFunctionViewModel UcFunctionViewModel { get; }
        protected Dispatcher Dispatcher { get; }

        public override bool CanExecute(object parameter)
        {
            return (UcFunctionViewModel != null) && UcFunctionViewModelProperty;
        }

        public FunctionViewCommand(UcFunctionViewModel ucFunctionViewModel)
            : base(ucFunctionViewModel)
        {
            // Without a WPF Application object, the dispatcher of the constructing thread is used.
            Dispatcher = Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;
            UcFunctionViewModel = ucFunctionViewModel;
        }

        protected override void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(UcFunctionViewModelPropertyName))
                return;

            if (!e.PropertyName.Equals(UcFunctionViewModelPropertyName)) return;

            Dispatcher.InvokeIfRequired(() =>
            {
                OnCanExecuteChanged(new EventArgs());
            });
        }

        protected virtual bool UcFunctionViewModelProperty
        {
            get
            {
                return true;
            }
        }

        protected virtual string UcFunctionViewModelPropertyName
        {
            get
            {
                return string.Empty;
            }
        }
    }
}
