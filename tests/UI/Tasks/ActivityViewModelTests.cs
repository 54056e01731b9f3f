using FENTATIA.Model.Tasks;
using FENTATIA.UI.Tasks;
using Xunit;

namespace FENTATIA.Tests.UI.Tasks
{
    // The task windows show one row per activity; a row's state decides whether its indicator spins.
    public class ActivityViewModelTests
    {
        private sealed class Row : BaseActivityViewModel
        {
            public Row() : base("row") { }
        }

        [Fact]
        public void AResumedActivityKeepsItsIndicatorSpinning()
        {
            var row = new Row();

            row.CurrentState = StatesEnum.Resumed;

            Assert.True(row.IsRotating);
        }
    }
}
