/*
 * Placeholder wizard step with a header and no content: the constructor loads the XAML and sets
 * the step name and collapse flag, and the show and hide hooks do nothing.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Wizards.SharedSteps
{
    /// <summary>
    /// Interaction logic for EmptyStep.xaml
    /// </summary>
    public partial class EmptyStep : WizardStepPage
    {
        public EmptyStep(BaseKey header, bool isCollapsable = false)
        {
            InitializeComponent();
            UIStepName = header;
            IsCollapsable = isCollapsable;

            // A collapsible empty step starts out collapsed.
            if (IsCollapsable)
            {
                IsCollapsed = true;
            }
        }

        protected override void OnBeforeShow()
        {
        }

        protected override void OnBeforeHide()
        {
        }

        public override void OnBeforeAdvancedHide()
        {
        }
    }
}
