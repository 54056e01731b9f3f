/*
 * Registers a multigate function with the shared Project instance for JSON output. Formula1 and
 * the flags are always registered. The flags value, cast to MultigateEnum.FlagEnable, then decides
 * Formula2 to Formula4, one bit each. The input and output links are always added.
 */
using Newtonsoft.Json;
using System;
using FENTATIA.Assets;
using FENTATIA.DataAccess;
using static FENTATIA.DataAccess.Extensions;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMultigate;

namespace FENTATIA.Model.Project.Serialization.Functions
{
    public class FjMultigate : BaseJson
    {
        public FjMultigate(IFunction iFun) : base(iFun)
        {
            // A null or differently typed predefined function ends the constructor here, with
            // nothing registered.
            if (!(iFun.GetAsPredefinedFunction() is FnMultigate fun)) return;
            // properties
            Project.GetInstance().AddToProperties(this, fun.Printf);
            Project.GetInstance().AddToProperties(this, fun.Status);
            Project.GetInstance().AddToProperties(this, fun.Action);
            Project.GetInstance().AddToProperties(this, fun.Icon);
            Project.GetInstance().AddToProperties(this, fun.Flags);
            Project.GetInstance().AddToProperties(this, fun.Formula1);

            // Each enable bit stands alone: with only Enable3 set, Formula1 and Formula3 are
            // registered, while Formula2 and Formula4 are not.
            var enabledValues = (MultigateEnum.FlagEnable)(fun.Flags.Content).Value;
            if (enabledValues.HasFlag(MultigateEnum.FlagEnable.Enable2))
                Project.GetInstance().AddToProperties(this, fun.Formula2);
            if (enabledValues.HasFlag(MultigateEnum.FlagEnable.Enable3))
                Project.GetInstance().AddToProperties(this, fun.Formula3);
            if (enabledValues.HasFlag(MultigateEnum.FlagEnable.Enable4))
                Project.GetInstance().AddToProperties(this, fun.Formula4);
            // links
            Project.GetInstance().AddToLinks(this, fun.LocalInputs);
            // Unlike the math function, this one links outputs as well as inputs.
            Project.GetInstance().AddToLinks(this, fun.LocalOutputs);
        }
    }
}
