/*
 * Registers a switch function with the shared Project instance for JSON output. An FnSwitch hands
 * over ten property values, including the off timer, the on and off titles and the RTC setting.
 * Its command, output and feedback links follow, all registered unconditionally.
 */
using Newtonsoft.Json;
using System;
using FENTATIA.DataAccess;
using static FENTATIA.DataAccess.Extensions;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;

namespace FENTATIA.Model.Project.Serialization.Functions
{
    public class FjSwitch : BaseJson
    {
        public FjSwitch(IFunction iFun) : base(iFun)
        {
            // Null or another predefined type returns here and leaves only the base constructor's
            // state.
            if (!(iFun.GetAsPredefinedFunction() is FnSwitch fun)) return;
            // properties
            Project.GetInstance().AddToProperties(this, fun.Printf);
            Project.GetInstance().AddToProperties(this, fun.Status);
            Project.GetInstance().AddToProperties(this, fun.Action);
            Project.GetInstance().AddToProperties(this, fun.Icon);
            Project.GetInstance().AddToProperties(this, fun.TimerOff);
            Project.GetInstance().AddToProperties(this, fun.TimerDisable);
            Project.GetInstance().AddToProperties(this, fun.TitleOff);
            Project.GetInstance().AddToProperties(this, fun.TitleOn);
            Project.GetInstance().AddToProperties(this, fun.CustomOptions);
            Project.GetInstance().AddToProperties(this, fun.RtcLocal);
            // links  
            Project.GetInstance().AddToLinks(this, fun.LocalCommands);
            Project.GetInstance().AddToLinks(this, fun.LocalOutputs);
            Project.GetInstance().AddToLinks(this, fun.LocalFeedbacks);
        }
    }
}
