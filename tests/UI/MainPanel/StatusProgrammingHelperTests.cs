using FENTATIA.UI.MainPanel.PanelIcon;
using Xunit;
using Smart = FENTATIA.Localization.Keys.Download.ToolTipFeedback.Smart;
using Widup = FENTATIA.Localization.Keys.Download.ToolTipFeedback.Widup;

namespace FENTATIA.Tests.UI.MainPanel
{
    // A module's programming icon shows the tooltip of its step (statenum) and state (1 pending,
    // 2 running, 3 ok, 4 error); a step or state outside the mapped ones shows no tooltip.
    public class StatusProgrammingHelperTests
    {
        [Fact]
        public void StepAndStateGiveTheirTooltip()
        {
            Assert.Equal((string)Smart.T01DiscoveryRunning, StatusProgrammingHelper.GetTooltipSmart(2, 0));
            Assert.Equal((string)Smart.T04ProgrammingErr, StatusProgrammingHelper.GetTooltipSmart(4, 3));
            Assert.Equal((string)Widup.T04ProgrammingRadioBlockOk, StatusProgrammingHelper.GetTooltipWidup(3, 3));
        }

        [Fact]
        public void UnmappedStepsAndStatesGiveNoTooltip()
        {
            Assert.Equal("", StatusProgrammingHelper.GetTooltipSmart(5, 0));
            Assert.Equal("", StatusProgrammingHelper.GetTooltipSmartMcg(1, 2));
            Assert.Equal("", StatusProgrammingHelper.GetTooltipWidup(1, 1));
        }
    }
}
