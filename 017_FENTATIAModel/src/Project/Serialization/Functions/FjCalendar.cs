/*
 * Builds the JSON form of a Calendar function. BaseJson first fills the part number and signals.
 * The calendar's options then go to AddToProperties and its command, output and feedback lists go
 * to AddToLinks on the shared Project instance. The last option passed is RtcLocalLevel rather
 * than RtcLocal.
 */
using System;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels;

namespace FENTATIA.Model.Project.Serialization.Functions
{
  /// <summary>
  ///   Clase <see cref="FjCalendar"/> con la implementación de la función Calendar.
  /// </summary>
  public class FjCalendar : BaseJson
  {
    public FjCalendar(IFunction iFun) : base(iFun)
    {
      // If the helper does not yield an FnCalendar, construction stops with only the base data
      // filled.
      if(FunHelper.GetAsPredefinedFunction(iFun) is not FnCalendar fun) {
        return;
      }

      //Prop: Options.
      Project.GetInstance().AddToProperties(this, fun.Printf, null);
      Project.GetInstance().AddToProperties(this, fun.Status, null);
      Project.GetInstance().AddToProperties(this, fun.Action, null);
      Project.GetInstance().AddToProperties(this, fun.Icon, null);
      Project.GetInstance().AddToProperties(this, fun.TimerDisable, null);
      Project.GetInstance().AddToProperties(this, fun.CustomOptions, null);
      Project.GetInstance().AddToProperties(this, fun.RtcLocalLevel, null);

      //Prop: Links.
      Project.GetInstance().AddToLinks(this, fun.LocalCommands, null);
      Project.GetInstance().AddToLinks(this, fun.LocalOutputs, null);
      Project.GetInstance().AddToLinks(this, fun.LocalFeedbacks, null);
    }
  }
}
