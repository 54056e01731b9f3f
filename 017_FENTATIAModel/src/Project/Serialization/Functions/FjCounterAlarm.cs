/*
 * Builds the JSON form of a Counter Alarm function. After BaseJson fills the part number and
 * signals, the options go to AddToProperties on the shared Project instance in a fixed order.
 * First come the common four, control mode and title. Then count settings, two start and stop
 * switches, time settings, inactivity settings, the timed algorithm, custom options and RtcLocal.
 * The input, command, output and feedback lists then go to AddToLinks.
 */
using System;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels;

namespace FENTATIA.Model.Project.Serialization.Functions
{
  /// <summary>
  ///   Clase <see cref="FjCounterAlarm"/> con la implementación de la función Counter Alarm.
  /// </summary>
  public class FjCounterAlarm : BaseJson
  {
    /// <summary>
    /// The base constructor runs first, so PartNumber and Signals exist even if the type check
    /// fails.
    /// </summary>
    public FjCounterAlarm(IFunction iFun) : base(iFun)
    {
      // A function that is not an FnCounterAlarm returns here, and no option or link is passed.
      if(FunHelper.GetAsPredefinedFunction(iFun) is not FnCounterAlarm fun) {
        return;
      }

      //Prop: Options.
      Project.GetInstance().AddToProperties(this, fun.Printf, null);
      Project.GetInstance().AddToProperties(this, fun.Status, null);
      Project.GetInstance().AddToProperties(this, fun.Action, null);
      Project.GetInstance().AddToProperties(this, fun.Icon, null);
      Project.GetInstance().AddToProperties(this, fun.ControlMode, null);
      Project.GetInstance().AddToProperties(this, fun.TitleAlarm, null);
      // The count block covers a label, a resolution, maximum and minimum limits and separate
      // warning and alarm levels.
      Project.GetInstance().AddToProperties(this, fun.CountLabel, null);
      Project.GetInstance().AddToProperties(this, fun.CountResolution, null);
      Project.GetInstance().AddToProperties(this, fun.CountMax, null);
      Project.GetInstance().AddToProperties(this, fun.CountMin, null);
      Project.GetInstance().AddToProperties(this, fun.CountWarning, null);
      Project.GetInstance().AddToProperties(this, fun.CountAlarm, null);
      Project.GetInstance().AddToProperties(this, fun.StartWhenAck, null);
      Project.GetInstance().AddToProperties(this, fun.StopWhenAlarm, null);
      // The time block mirrors the count block but starts with a unit option instead of a label.
      Project.GetInstance().AddToProperties(this, fun.TimeUnit, null);
      Project.GetInstance().AddToProperties(this, fun.TimeResolution, null);
      Project.GetInstance().AddToProperties(this, fun.TimeMax, null);
      Project.GetInstance().AddToProperties(this, fun.TimeMin, null);
      Project.GetInstance().AddToProperties(this, fun.TimeWarning, null);
      Project.GetInstance().AddToProperties(this, fun.TimeAlarm, null);
      // The inactivity settings are just a unit and a threshold.
      Project.GetInstance().AddToProperties(this, fun.InactivityUnit, null);
      Project.GetInstance().AddToProperties(this, fun.InactivityThres, null);
      Project.GetInstance().AddToProperties(this, fun.TimedAlgorithm, null);
      Project.GetInstance().AddToProperties(this, fun.CustomOptions, null);
      Project.GetInstance().AddToProperties(this, fun.RtcLocal, null);

      //Prop: Links.
      Project.GetInstance().AddToLinks(this, fun.LocalInputs, null);
      // The link lists follow the same order as the other functions here: inputs, commands,
      // outputs, feedbacks.
      Project.GetInstance().AddToLinks(this, fun.LocalCommands, null);
      Project.GetInstance().AddToLinks(this, fun.LocalOutputs, null);
      Project.GetInstance().AddToLinks(this, fun.LocalFeedbacks, null);
    }
  }
}
