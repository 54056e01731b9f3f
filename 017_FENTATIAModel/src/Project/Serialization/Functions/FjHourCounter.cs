/*
 * Registers an hour-counter function with the shared Project instance so it can be written out as
 * JSON. The base BaseJson constructor takes the generic function first. If the function is an
 * FnHourCounter, its twelve property values and four link lists are then handed to Project, always
 * attached to this object. No flag is read here, so every listed item is registered on each call.
 */
using Newtonsoft.Json;
using System;
using FENTATIA.DataAccess;
using static FENTATIA.DataAccess.Extensions;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;

namespace FENTATIA.Model.Project.Serialization.Functions
{
    public class FjHourCounter : BaseJson
    {
        public FjHourCounter(IFunction iFun) : base(iFun) 
        {
            // The pattern test is false both for null and for any other predefined type, so such
            // input leaves the object with only what the base constructor set.
            if (!(iFun.GetAsPredefinedFunction() is FnHourCounter fun)) return;
            // properties
            Project.GetInstance().AddToProperties(this, fun.Printf);
            Project.GetInstance().AddToProperties(this, fun.Status);
            Project.GetInstance().AddToProperties(this, fun.Action);
            Project.GetInstance().AddToProperties(this, fun.Icon);
            Project.GetInstance().AddToProperties(this, fun.TitleAlarm);
            Project.GetInstance().AddToProperties(this, fun.TimeUnit);
            Project.GetInstance().AddToProperties(this, fun.Resolution);
            Project.GetInstance().AddToProperties(this, fun.LimitMax);
            Project.GetInstance().AddToProperties(this, fun.WarningLimit);
            Project.GetInstance().AddToProperties(this, fun.AlarmLimit);
            Project.GetInstance().AddToProperties(this, fun.InputMode);
            Project.GetInstance().AddToProperties(this, fun.CustomOptions);
            // links
            Project.GetInstance().AddToLinks(this, fun.LocalAlarms);
            Project.GetInstance().AddToLinks(this, fun.LocalCommands);
            Project.GetInstance().AddToLinks(this, fun.LocalOutputs);
            Project.GetInstance().AddToLinks(this, fun.LocalFeedbacks);
        }
    }
}
