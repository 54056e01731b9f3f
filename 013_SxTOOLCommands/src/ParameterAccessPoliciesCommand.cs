/*
 * Opens the parameter access policies window with Show, not ShowDialog, so it is modeless and
 * Execute returns at once. Each click creates a new window, so repeated clicks can open several.
 */
using System.Windows;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Windows.Paramenters;

namespace SxTOOL.Commands
{
    internal class ParameterAccessPoliciesCommand : MainViewExecuteNotLiveDataEnabledCommand
    {
        public ParameterAccessPoliciesCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }
        public override void Execute(object parameter)
        {
            var window = new ParameterAccessPolicies();
            window.Show();
        }
    }
}
