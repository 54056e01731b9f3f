using FENTATIA.Model.Management.CarParkLlpManager;
using FENTATIA.Model.Management.CarParkLlpManager.Tokens.Response;
using Xunit;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// The lane/line/position book the module match addresses car-park sensors from: the automatic
    /// addressing of a line starts at its first free bay, and a reset clears only the bays it names.
    /// </summary>
    [Collection("EventService")]
    public class CarParkLlpAddressingTests
    {
        private const int LineId = 9100;

        private static CarParkLlpManager Book()
        {
            var manager = CarParkLlpManager.Instance;
            manager.Reset();
            manager.ProcessToken(TokenFactory.UpdateLlpElementTokenRequestLine(LineId, 2, 3, 0));
            manager.ProcessToken(TokenFactory.UpdateLlpElementTokenRequestModule(9101, 2, 3, 1));
            manager.ProcessToken(TokenFactory.UpdateLlpElementTokenRequestModule(9102, 2, 3, 2));
            manager.ProcessToken(TokenFactory.UpdateLlpElementTokenRequestModule(9105, 2, 3, 5));
            manager.ProcessToken(TokenFactory.UpdateLlpElementTokenRequestModule(9203, 2, 4, 3));
            return manager;
        }

        [Fact]
        public void AutoAddressingOfALineStartsAtItsFirstFreeBayUpToTheNextTakenOne()
        {
            var manager = Book();
            try
            {
                // Bays 1 and 2 are taken, so the first free bay is 3; bay 5 is the next taken one,
                // which leaves bays 3 and 4, so MaxAvailablePosition is 2.
                var start = (GetFirstAvailableLlpElementTokenResponse)manager.ProcessToken(TokenFactory.GetFirstAvailableLlpElementTokenRequest(LineId));

                Assert.Equal((2, 3, 3, 2), (start.Lane, start.Line, start.Position, start.MaxAvailablePosition));
            }
            finally { manager.Reset(); }
        }

        [Fact]
        public void ResettingALineFreesItsBaysAndLeavesTheOtherLines()
        {
            var manager = Book();
            try
            {
                manager.ProcessToken(TokenFactory.ResetLlpModuleTokenRequest(2, 3, 0));

                var reset = (GetLlpElementTokenResponse)manager.ProcessToken(TokenFactory.GetLlpElementTokenRequest(9102));
                var kept = (GetLlpElementTokenResponse)manager.ProcessToken(TokenFactory.GetLlpElementTokenRequest(9203));
                var start = (GetFirstAvailableLlpElementTokenResponse)manager.ProcessToken(TokenFactory.GetFirstAvailableLlpElementTokenRequest(LineId));
                // The reset module is back at lane, line and position 0.
                Assert.Equal((0, 0, 0), (reset.CarParkLlpObj.Lane, reset.CarParkLlpObj.Line, reset.CarParkLlpObj.Position));
                Assert.Equal((2, 4, 3), (kept.CarParkLlpObj.Lane, kept.CarParkLlpObj.Line, kept.CarParkLlpObj.Position));
                // With its bays freed, the line's first free bay is 1 again.
                Assert.Equal(1, start.Position);
            }
            finally { manager.Reset(); }
        }
    }
}
