/*
 * Checks two parts of the DALI discovery window. The first is a mapping row's view model: when its
 * ballast address becomes -1 it disables switching, raises the change notification and changes its
 * image, and it restores a cleared name from OldName. The second is the strategy factory, which
 * maps each user action type to its own strategy class, checked by class name; a new advanced
 * set-up strategy starts in the Created state.
 */
using System.Collections.Generic;
using FENTATIA.UI.Options;
using FENTATIA.UI.Windows.DaliDiscovery;
using FENTATIA.UI.Windows.DaliDiscovery.UserActions;
using Xunit;

namespace FENTATIA.Tests.UI.Windows
{
    // The DALI mapping rows and the advanced set-up's dispatch of the user's actions to their strategies.
    public class DaliDiscoveryTests
    {
        [Fact]
        public void ARowWithoutABallastAddressCannotBeSwitchedAndKeepsAName()
        {
            var row = new VmDaliSignal { BallastId = 3, CanTurnOnOff = true };
            var changed = new List<string>();
            row.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            Assert.True(row.CanTurnOnOff);

            // With -1 as the ballast address, CanTurnOnOff reads false even though it was set true
            // above.
            row.BallastId = -1;
            Assert.False(row.CanTurnOnOff);
            Assert.Contains("CanTurnOnOff", changed);
            Assert.EndsWith("_bn.png", row.Img);

            // A cleared name falls back to the signal's name read when the list was built.
            row.OldName = "Ballast 1";
            row.Name = "";
            Assert.Equal("Ballast 1", row.Name);
        }

        [Fact]
        public void EachActionGoesToItsOwnStrategy()
        {
            // Only the strategy's class name is compared; the address strings just have to be
            // accepted by the action constructors.
            Assert.Equal("RandomAddressStrategy", ActionToControllerStrategyFactory.GetStrategy(
                new RandomAddress("1.2.3", "4.5.6", RandomAddress.Commands.SelectNext)).GetType().Name);
            Assert.Equal("ResolveShortAddressConflitStrategy", ActionToControllerStrategyFactory.GetStrategy(
                new ResolveShortAddress("1.2.3", "4.5.6", 2, new List<int> { 0, 1 })).GetType().Name);
            Assert.Equal("DaliUserCommandStrategy", ActionToControllerStrategyFactory.GetStrategy(
                new DaliUserCommand("1.2.3", "4.5.6", "FindConflicts")).GetType().Name);
            // For the set-up start only the initial state is checked, not the class.
            Assert.Equal(ActionStates.Created, ActionToControllerStrategyFactory.GetStrategy(
                new StartAdvancedSetup("1.2.3", "4.5.6")).CurrentState);
        }
    }
}
