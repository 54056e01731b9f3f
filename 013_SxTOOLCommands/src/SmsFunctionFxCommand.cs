/*
 * Starts the SMS function wizard for the last selected location. It is enabled by its own
 * ExecuteSmsFunctionFx flag instead of the common Fx rule.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Wizards;
namespace SxTOOL.Commands
{
    internal class SmsFunctionFxCommand : MainViewExecuteFxCommand
    {
        public SmsFunctionFxCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        protected override bool MainViewProperty
        {
            get
            {
                return this.MainViewViewModel.ExecuteSmsFunctionFx;
            }
        }

        protected override string MainViewPropertyName
        {
            // nameof ties this name to the property read above, so renaming that property updates
            // both.
            get { return nameof(this.MainViewViewModel.ExecuteSmsFunctionFx); }
        }

        public override void Execute(object parameter)
        {
            WizardHelper.AddFunctionSms001(Context.LastSelectedLocation);
        }
    }
}
