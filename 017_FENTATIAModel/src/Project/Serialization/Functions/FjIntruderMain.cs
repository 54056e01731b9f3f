/*
 * Registers the main intruder-alarm function with the shared Project instance for JSON output.
 * After BaseJson takes the function, an FnIntruderMain hands over eight property values and four
 * link lists, all of them unconditionally.
 */
using Newtonsoft.Json;
using System;
using FENTATIA.DataAccess;
using static FENTATIA.DataAccess.Extensions;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;

namespace FENTATIA.Model.Project.Serialization.Functions
{
    public class FjIntruderMain : BaseJson
    {
        public FjIntruderMain(IFunction iFun) : base(iFun)
        {
            // Any function that is not an FnIntruderMain, or a null result, ends the constructor
            // here and nothing is registered with Project.
            if (!(iFun.GetAsPredefinedFunction() is FnIntruderMain fun)) return;
            // properties
            Project.GetInstance().AddToProperties(this, fun.Printf);
            Project.GetInstance().AddToProperties(this, fun.Status);
            Project.GetInstance().AddToProperties(this, fun.Action);
            Project.GetInstance().AddToProperties(this, fun.Icon);
            Project.GetInstance().AddToProperties(this, fun.TitleAlarm);
            Project.GetInstance().AddToProperties(this, fun.TimerReset);
            Project.GetInstance().AddToProperties(this, fun.DiagOptions);
            Project.GetInstance().AddToProperties(this, fun.RtcLocal);
            // links
            Project.GetInstance().AddToLinks(this, fun.LocalIntruderZones);
            Project.GetInstance().AddToLinks(this, fun.LocalCommands);
            Project.GetInstance().AddToLinks(this, fun.LocalOutputs);
            Project.GetInstance().AddToLinks(this, fun.LocalFeedbacks);
        }
    }
}
