/*
 * Serializes a timer-delay function. After the base constructor, it resolves the predefined v2
 * timer-delay type and registers its display, status, on and off delay and custom option
 * properties with the Project singleton, plus its command, output and feedback links.
 */
using System;

namespace FENTATIA.Model.Project.Serialization.Functions
{
    public class FjTimerDelay : BaseJson
    {
        public FjTimerDelay(Core.Functions.IFunction iFun) : base(iFun)
        {
            var function = Core.Functions.FunHelper.GetAsPredefinedFunction(iFun) as Core.Functions.v2.FnTimerDelay;
            // A function of any other type stops here with only the base state.
            if (function == null)
            {
                return;
            }

            Project.GetInstance().AddToProperties(this, function.Printf);
            Project.GetInstance().AddToProperties(this, function.Status);
            Project.GetInstance().AddToProperties(this, function.Action);
            Project.GetInstance().AddToProperties(this, function.Icon);
            Project.GetInstance().AddToProperties(this, function.TimerDelayOn);
            Project.GetInstance().AddToProperties(this, function.TimerDelayOff); 
            Project.GetInstance().AddToProperties(this, function.CustomOptions);
            Project.GetInstance().AddToLinks(this, function.LocalCommands);
            Project.GetInstance().AddToLinks(this, function.LocalOutputs);    
            Project.GetInstance().AddToLinks(this, function.LocalFeedbacks);
        }
    }
}
