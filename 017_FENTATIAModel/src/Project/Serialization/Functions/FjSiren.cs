/*
 * Registers a siren function with the shared Project instance for JSON output. After BaseJson
 * takes the function, an FnSiren hands over ten property values, including three siren timers and
 * a force-off setting. It then hands over its group, command and feedback links, all
 * unconditionally.
 */
using Newtonsoft.Json;
using System;
using FENTATIA.DataAccess;
using static FENTATIA.DataAccess.Extensions;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;

namespace FENTATIA.Model.Project.Serialization.Functions
{
    public class FjSiren : BaseJson
    {
        public FjSiren(IFunction iFun) : base(iFun)
        {
            // The pattern fails for null and for other predefined types, so the constructor
            // returns with nothing registered.
            if (!(iFun.GetAsPredefinedFunction() is FnSiren fun)) return;
            // properties
            Project.GetInstance().AddToProperties(this, fun.Printf);
            Project.GetInstance().AddToProperties(this, fun.Status);
            Project.GetInstance().AddToProperties(this, fun.Action);
            Project.GetInstance().AddToProperties(this, fun.Icon);
            Project.GetInstance().AddToProperties(this, fun.ResetTimer);
            Project.GetInstance().AddToProperties(this, fun.SirenTimerP1);
            Project.GetInstance().AddToProperties(this, fun.SirenTimerP2);
            Project.GetInstance().AddToProperties(this, fun.SirenTimerP3);
            Project.GetInstance().AddToProperties(this, fun.ForceOff);
            Project.GetInstance().AddToProperties(this, fun.DiagOptions);
            // links
            Project.GetInstance().AddToLinks(this, fun.LocalGroups);
            Project.GetInstance().AddToLinks(this, fun.LocalCommands);
            Project.GetInstance().AddToLinks(this, fun.LocalFeedbacks);
        }
    }
}
