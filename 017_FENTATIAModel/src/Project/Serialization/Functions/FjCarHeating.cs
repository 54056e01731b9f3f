/*
 * Builds the JSON form of a Car Heating function. After BaseJson records the part number and
 * signals, fourteen options go to AddToProperties on the shared Project instance. These are the
 * common four, two temperatures, two advance times, a fail state, three timers, custom options and
 * RtcLocal. Then four local link lists go to AddToLinks.
 */
using System;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels;

namespace FENTATIA.Model.Project.Serialization.Functions
{
  /// <summary>
  ///   Clase <see cref="FjCarHeating"/> con la implementación de la función Car Heating.
  /// </summary>
  public class FjCarHeating : BaseJson
  {
    /// <summary>
    /// PartNumber and Signals come from the base constructor, which runs before the check below.
    /// </summary>
    public FjCarHeating(IFunction iFun) : base(iFun)
    {
      // A function of any other type, or a null helper result, leaves Properties and Links empty.
      if(FunHelper.GetAsPredefinedFunction(iFun) is not FnCarHeating fun) {
        return;
      }

      //Prop: Options.
      Project.GetInstance().AddToProperties(this, fun.Printf, null);
      Project.GetInstance().AddToProperties(this, fun.Status, null);
      Project.GetInstance().AddToProperties(this, fun.Action, null);
      Project.GetInstance().AddToProperties(this, fun.Icon, null);
      // Each numbered temperature and advance time is a separate option, so each needs its own
      // call.
      Project.GetInstance().AddToProperties(this, fun.Temperature1, null);
      Project.GetInstance().AddToProperties(this, fun.Temperature2, null);
      Project.GetInstance().AddToProperties(this, fun.AdvanceTime1, null);
      Project.GetInstance().AddToProperties(this, fun.AdvanceTime2, null);
      Project.GetInstance().AddToProperties(this, fun.TemperatureFailState, null);
      Project.GetInstance().AddToProperties(this, fun.TimerComparator, null);
      Project.GetInstance().AddToProperties(this, fun.TimerManual, null);
      Project.GetInstance().AddToProperties(this, fun.TimerDisable, null);
      Project.GetInstance().AddToProperties(this, fun.CustomOptions, null);
      Project.GetInstance().AddToProperties(this, fun.RtcLocal, null);

      //Prop: Links.
      Project.GetInstance().AddToLinks(this, fun.LocalInputs, null);
      // Like the other output-driving functions here, the input list is passed ahead of commands,
      // outputs and feedbacks.
      Project.GetInstance().AddToLinks(this, fun.LocalCommands, null);
      Project.GetInstance().AddToLinks(this, fun.LocalOutputs, null);
      Project.GetInstance().AddToLinks(this, fun.LocalFeedbacks, null);
    }
  }
}
