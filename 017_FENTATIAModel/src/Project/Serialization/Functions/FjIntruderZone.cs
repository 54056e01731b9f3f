/*
 * Registers a single intruder-zone function with the shared Project instance for JSON output. Once
 * BaseJson has taken the function, an FnIntruderZone hands over twelve property values, from its
 * four timers to the auto-reset and RTC settings. It then hands over five link lists, and none of
 * them depends on a flag.
 */
using Newtonsoft.Json;
using System;
using FENTATIA.DataAccess;
using static FENTATIA.DataAccess.Extensions;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;

namespace FENTATIA.Model.Project.Serialization.Functions
{
    public class FjIntruderZone : BaseJson
    {
        public FjIntruderZone(IFunction iFun) : base(iFun)
        {
            // When the predefined function is null or of another type, the pattern fails and the
            // object keeps only the base constructor's state.
            if (!(iFun.GetAsPredefinedFunction() is FnIntruderZone fun)) return;
            // properties
            Project.GetInstance().AddToProperties(this, fun.Printf);
            Project.GetInstance().AddToProperties(this, fun.Status);
            Project.GetInstance().AddToProperties(this, fun.Action);
            Project.GetInstance().AddToProperties(this, fun.Icon);
            Project.GetInstance().AddToProperties(this, fun.TitleAlarm);
            Project.GetInstance().AddToProperties(this, fun.TimerArming);
            Project.GetInstance().AddToProperties(this, fun.TimerDisarming);
            Project.GetInstance().AddToProperties(this, fun.TimerSiren);
            Project.GetInstance().AddToProperties(this, fun.TimerReset);
            Project.GetInstance().AddToProperties(this, fun.AutoReset);
            Project.GetInstance().AddToProperties(this, fun.DiagOptions);
            Project.GetInstance().AddToProperties(this, fun.RtcLocal);
            // links
            Project.GetInstance().AddToLinks(this, fun.LocalAlarms);
            Project.GetInstance().AddToLinks(this, fun.LocalCommands);
            Project.GetInstance().AddToLinks(this, fun.LocalOutputs);
            Project.GetInstance().AddToLinks(this, fun.LocalFeedbacks);
            // Compared with the main intruder function, a zone also links a stress-light list,
            // which is added last.
            Project.GetInstance().AddToLinks(this, fun.LocalStressLight);
        }
    }
}
