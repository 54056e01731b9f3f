using System.Collections.Generic;
using FENTATIA.ObjectModel.OptionModels.Functions.FnProgram;
using FENTATIA.UI.LiveDataControls.Functions;
using Xunit;

namespace FENTATIA.Tests.UI.LiveDataControls
{
    // A live-data view refreshes an option only when the controller's update names its parameter;
    // an update that names no parameter refreshes every option.
    public class FunctionOptionsHelperTests
    {
        [Fact]
        public void AnOptionIsInvolvedOnlyWhenTheUpdateNamesItsParameter()
        {
            var option = new ProgramUiPreferences(7, 1, "UiPreferences");

            Assert.True(option.IsInvolved(new List<int> { 3, 7 }));
            Assert.False(option.IsInvolved(new List<int> { 3, 8 }));
        }

        [Fact]
        public void AnUpdateNamingNoParameterInvolvesEveryOption()
        {
            var option = new ProgramUiPreferences(7, 1, "UiPreferences");

            Assert.True(option.IsInvolved(null));
            Assert.True(option.IsInvolved(new List<int>()));
        }
    }
}
