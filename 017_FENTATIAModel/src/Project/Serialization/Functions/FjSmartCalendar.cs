/*
 * Registers a smart-calendar function with the shared Project instance for JSON output. An
 * FnSmartCalendar hands over seven property values and its command and feedback links, and none of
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
    public class FjSmartCalendar : BaseJson
    {
        public FjSmartCalendar(IFunction iFun) : base(iFun)
        {
            // Null or another predefined type returns here with nothing registered.
            if (!(iFun.GetAsPredefinedFunction() is FnSmartCalendar fun)) return;
            // properties
            Project.GetInstance().AddToProperties(this, fun.Printf);
            Project.GetInstance().AddToProperties(this, fun.Status);
            Project.GetInstance().AddToProperties(this, fun.Action);
            Project.GetInstance().AddToProperties(this, fun.Icon);
            Project.GetInstance().AddToProperties(this, fun.TimerDisable);
            Project.GetInstance().AddToProperties(this, fun.CustomOptions);
            // The RTC setting here comes from RtcSmart, not from RtcLocal as in the switch,
            // sequence and motor functions.
            Project.GetInstance().AddToProperties(this, fun.RtcSmart);
            // links
            Project.GetInstance().AddToLinks(this, fun.LocalCommands);
            Project.GetInstance().AddToLinks(this, fun.LocalFeedbacks);
        }
    }
}
