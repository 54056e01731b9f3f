/*
 * Registers a sequence function with the shared Project instance for JSON output. Once BaseJson
 * has taken the function, an FnSequence hands over twelve property values, among them the steps,
 * recycle and delay settings, and then its command and feedback links. No flag decides what is
 * included.
 */
using Newtonsoft.Json;
using System;
using FENTATIA.DataAccess;
using static FENTATIA.DataAccess.Extensions;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;

namespace FENTATIA.Model.Project.Serialization.Functions
{
    public class FjSequence : BaseJson
    {
        public FjSequence(IFunction iFun) : base(iFun)
        {
            // A null or non-FnSequence predefined function leaves the object with only the base
            // constructor's state.
            if (!(iFun.GetAsPredefinedFunction() is FnSequence fun)) return;
            // properties
            Project.GetInstance().AddToProperties(this, fun.Printf);
            Project.GetInstance().AddToProperties(this, fun.Status);
            Project.GetInstance().AddToProperties(this, fun.Action);
            Project.GetInstance().AddToProperties(this, fun.Icon);
            Project.GetInstance().AddToProperties(this, fun.Steps);
            Project.GetInstance().AddToProperties(this, fun.NewStartWorkMode);
            Project.GetInstance().AddToProperties(this, fun.AutoRecycle);
            Project.GetInstance().AddToProperties(this, fun.TimerRecycle);
            Project.GetInstance().AddToProperties(this, fun.TimerDisable);
            Project.GetInstance().AddToProperties(this, fun.DefaultStepDelay);
            Project.GetInstance().AddToProperties(this, fun.CustomOptions);
            Project.GetInstance().AddToProperties(this, fun.RtcLocal);
            // links  
            Project.GetInstance().AddToLinks(this, fun.LocalCommands);
            Project.GetInstance().AddToLinks(this, fun.LocalFeedbacks);
        }
    }
}
