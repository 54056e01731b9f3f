using System.Collections.Generic;
using System.Linq;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMath;
using Xunit;

namespace FENTATIA.Tests.ObjectModel
{
    // The math action panel (its view model needs WPF) lists the math function's actions, one row
    // per action bit of the formulas in use; a checked action hides the other actions of its
    // formula, and the command's text names the checked bits.
    public class MathActionTests
    {
        [Fact]
        public void ActionBitsOfTheFormulasInUseAndACheckedOneHidesTheRestOfItsFormula()
        {
            Assert.Equal(new[] { 0, 1, 2 }, MathEnum.GetMapActionReal(0).Keys.OrderBy(k => k));
            var two = MathEnum.GetMapActionReal((int)MathEnum.FlagEnable.P1);
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, two.Keys.OrderBy(k => k));

            var hide = MathEnum.GetActionHideList(new List<int> { (int)EnumFnActionMath.Sub, (int)EnumFnActionMath.Set2 });
            Assert.Equal(new[] { 0, 1, 3, 4 }, hide.OrderBy(k => k));

            var cmd = new ActionMath { Action = 1 << (int)EnumFnActionMath.Sub | 1 << (int)EnumFnActionMath.Set2 };
            Assert.Equal(two[2] + ", " + two[5], MathEnum.GetActionString(0, cmd));
        }

        [Fact]
        public void TheNotesKeyTheActionsByBitPlusOneAndFormulaOnesOnIsActOne()
        {
            Assert.Equal(12, MathEnum.GetMapActionReal(7).Count);
            Assert.Equal(MathEnum.GetMapActionReal(7)[11], MathEnum.GetMapAction()[12]);
            Assert.Equal(MathEnum.GetMapActionReal(0)[(int)EnumFnActionMath.Set], MathEnum.GetActionString(1));
            Assert.Equal(new[] { 4, 32, 256, 2048 }, new[] { EnumFnActionMath.Sub, EnumFnActionMath.Set2, EnumFnActionMath.Sum2, EnumFnActionMath.Sub3 }.Select(a => 1 << (int)a));
        }
    }
}
