/*
 * Builds the JSON form of an Alarm function. BaseJson first records the part number and the signal
 * identifiers. This constructor then passes the alarm's options to AddToProperties and its four
 * local link lists to AddToLinks, both on the shared Project instance.
 */
using System;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels;

namespace FENTATIA.Model.Project.Serialization.Functions
{
  /// <summary>
  ///   Clase <see cref="FjAlarm"/> con la implementación de la función Alarm.
  /// </summary>
  public class FjAlarm : BaseJson
  {
    /// <summary>
    /// The base constructor runs before this body, so PartNumber and Signals are already set even
    /// when the type check below ends construction early.
    /// </summary>
    public FjAlarm(IFunction iFun) : base(iFun)
    {
      // A function that is not an FnAlarm, including a null result from the helper, returns here
      // with no properties or links added.
      if(FunHelper.GetAsPredefinedFunction(iFun) is not FnAlarm fun) {
        return;
      }

      //Prop: Options.
      Project.GetInstance().AddToProperties(this, fun.Printf, null);
      Project.GetInstance().AddToProperties(this, fun.Status, null);
      Project.GetInstance().AddToProperties(this, fun.Action, null);
      Project.GetInstance().AddToProperties(this, fun.Icon, null);
      Project.GetInstance().AddToProperties(this, fun.ResetTimer, null);
      Project.GetInstance().AddToProperties(this, fun.AutoReset, null);
      Project.GetInstance().AddToProperties(this, fun.AutoSiren, null);
      Project.GetInstance().AddToProperties(this, fun.SirenTimer, null);
      Project.GetInstance().AddToProperties(this, fun.Isa, null);
      Project.GetInstance().AddToProperties(this, fun.TitleAlarm, null);
      Project.GetInstance().AddToProperties(this, fun.DiagOptions, null);
      Project.GetInstance().AddToProperties(this, fun.RtcLocal, null);

      //Prop: Links.
      Project.GetInstance().AddToLinks(this, fun.LocalAlarms, null);
      // Alarms are the only local list passed before the command list, then outputs and feedbacks
      // follow.
      Project.GetInstance().AddToLinks(this, fun.LocalCommands, null);
      Project.GetInstance().AddToLinks(this, fun.LocalOutputs, null);
      Project.GetInstance().AddToLinks(this, fun.LocalFeedbacks, null);
    }
  }
}
