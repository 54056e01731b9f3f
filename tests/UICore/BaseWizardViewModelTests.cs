using System.Collections.Generic;
using FENTATIA.UI.Core.Wizards;
using Xunit;

namespace FENTATIA.Tests.UICore
{
    // WizardController, Wizard3 and WizardStepPage are WPF objects (a DXWindow, UserControls and
    // the visibility of their menu items), so next, back and the disabled Next button of a step
    // that is not valid cannot run here. These tests cover the wizard model they rest on.
    public class BaseWizardViewModelTests
    {
        private class TestWizardViewModel : BaseWizardViewModel
        {
            public readonly List<string> Calls = new List<string>();

            public override void OnWizardClosedWithConfirm()
            {
                Calls.Add("confirm");
            }

            public override void OnWizardClosedWithCancel()
            {
                Calls.Add("cancel");
            }

            public override string OnValidateProperty(string propertyName)
            {
                return propertyName == "Name" ? "Name is empty" : string.Empty;
            }

            protected override void OnDispose()
            {
                Calls.Add("dispose");
                // Subscribers are gone before OnDispose runs.
                CustomActionNotify(new WizardCustomActionArgs { ActionName = "late" });
            }
        }

        [Theory]
        [InlineData(true, "confirm")]
        [InlineData(false, "cancel")]
        [InlineData(null, "cancel")]
        public void OnlyAnExplicitTrueClosesTheWizardWithConfirm(bool? dialogResult, string expected)
        {
            var model = new TestWizardViewModel();

            model.OnWizardClose(dialogResult);

            Assert.Equal(new[] { expected }, model.Calls);
        }

        [Fact]
        public void PropertyErrorComesFromTheStepsValidation()
        {
            IWizardViewModel model = new TestWizardViewModel();

            Assert.Equal("Name is empty", model["Name"]);
            Assert.Equal(string.Empty, model["Other"]);
            Assert.Null(model.Error);
        }

        [Fact]
        public void CustomActionReachesSubscribersUntilDisposed()
        {
            var model = new TestWizardViewModel();
            var received = new List<string>();
            model.ActionInvoked += (sender, e) => received.Add(e.TargetName);

            ((IWizardActions)model).CustomActionNotify(new WizardCustomActionArgs { TargetDestination = WizardParts.UpperRightPanel, TargetName = "DataSheet" });
            model.Dispose();
            model.CustomActionNotify(new WizardCustomActionArgs { TargetName = "after" });

            Assert.Equal(new[] { "DataSheet" }, received);
            Assert.Equal(new[] { "dispose" }, model.Calls);
        }
    }
}
