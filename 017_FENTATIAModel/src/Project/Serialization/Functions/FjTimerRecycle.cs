/*
 * Serializes a recycle-timer function. After the base constructor, it resolves the predefined v2
 * recycle type and registers its display and status properties, its on and off times, the
 * StartFromOff setting and custom options with the Project singleton, plus its command, output and
 * feedback links.
 */
using System;

namespace FENTATIA.Model.Project.Serialization.Functions
{
    public class FjTimerRecycle : BaseJson
    {
        public FjTimerRecycle(Core.Functions.IFunction iFun) : base(iFun)
        {
            var function = Core.Functions.FunHelper.GetAsPredefinedFunction(iFun) as Core.Functions.v2.FnTimerRecycle;
            // A function of any other type stops here with only the base state.
            if (function == null)
            {
                return;
            }
            Project.GetInstance().AddToProperties(this, function.Printf);
            Project.GetInstance().AddToProperties(this, function.Status);
            Project.GetInstance().AddToProperties(this, function.Action);
            Project.GetInstance().AddToProperties(this, function.Icon);
            Project.GetInstance().AddToProperties(this, function.TimerRecycleOn);
            Project.GetInstance().AddToProperties(this, function.TimerRecycleOff);
            Project.GetInstance().AddToProperties(this, function.StartFromOff);
            Project.GetInstance().AddToProperties(this, function.CustomOptions);
            Project.GetInstance().AddToLinks(this, function.LocalCommands);
            Project.GetInstance().AddToLinks(this, function.LocalOutputs);
            Project.GetInstance().AddToLinks(this, function.LocalFeedbacks);
        }
    }
}
