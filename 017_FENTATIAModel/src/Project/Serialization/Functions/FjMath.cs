/*
 * Registers a math function with the shared Project instance for JSON output, writing only the
 * formulas its enable flags switch on. Formula1 and the flags themselves are always registered.
 * Formula2 to Formula4 each depend on one bit of the flags, and the input links are always added
 * last.
 */
using Newtonsoft.Json;
using System;
using FENTATIA.Assets;
using FENTATIA.DataAccess;
using static FENTATIA.DataAccess.Extensions;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMath;

namespace FENTATIA.Model.Project.Serialization.Functions
{
    public class FjMath : BaseJson
    {
        public FjMath(IFunction iFun) : base(iFun)
        {
            // A null or non-FnMath predefined function returns here, before any property or the
            // flags value is touched.
            if (!(iFun.GetAsPredefinedFunction() is FnMath fun)) return;
            // properties
            Project.GetInstance().AddToProperties(this, fun.Printf);
            Project.GetInstance().AddToProperties(this, fun.Status);
            Project.GetInstance().AddToProperties(this, fun.Action);
            Project.GetInstance().AddToProperties(this, fun.Icon);
            Project.GetInstance().AddToProperties(this, fun.Flags);
            Project.GetInstance().AddToProperties(this, fun.Formula1);

            // The Flags value just registered decides which optional formulas follow. Each bit is
            // tested on its own: with Enable2 and Enable4 set but Enable3 clear, Formula2 and
            // Formula4 are registered and Formula3 is not.
            var enabledValues = (MathEnum.FlagEnable)(fun.Flags.Content).Value;
            if (enabledValues.HasFlag(MathEnum.FlagEnable.Enable2))
                Project.GetInstance().AddToProperties(this, fun.Formula2);
            if (enabledValues.HasFlag(MathEnum.FlagEnable.Enable3))
                Project.GetInstance().AddToProperties(this, fun.Formula3);
            if (enabledValues.HasFlag(MathEnum.FlagEnable.Enable4))
                Project.GetInstance().AddToProperties(this, fun.Formula4);
            // links
            Project.GetInstance().AddToLinks(this, fun.LocalInputs);
        }
    }
}
