/*
 * Builds the JSON form of a Counter function. After BaseJson records the part number and signals,
 * the counter's options go to AddToProperties on the shared Project instance. The value of the
 * Mode option then decides which link lists go to AddToLinks. Feedbacks are added in every mode.
 */
using System;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels;

namespace FENTATIA.Model.Project.Serialization.Functions
{
  /// <summary>
  ///   Clase <see cref="FjCounter"/> con la implementación de la función Counter.
  /// </summary>
  public class FjCounter : BaseJson
  {
    /// <summary>
    /// PartNumber and Signals are set by the base constructor before this body runs.
    /// </summary>
    public FjCounter(IFunction iFun) : base(iFun)
    {
      // Any other function type returns here with Properties and Links left empty.
      if(FunHelper.GetAsPredefinedFunction(iFun) is not FnCounter fun) {
        return;
      }

      // Mode is written as a property below and read again afterwards to choose the links, so both
      // use the same current value.
      Project.GetInstance().AddToProperties(this, fun.Printf, null);
      Project.GetInstance().AddToProperties(this, fun.Status, null);
      Project.GetInstance().AddToProperties(this, fun.Action, null);
      Project.GetInstance().AddToProperties(this, fun.Icon, null);
      Project.GetInstance().AddToProperties(this, fun.LabelUnit, null);
      Project.GetInstance().AddToProperties(this, fun.Resolution, null);
      Project.GetInstance().AddToProperties(this, fun.LimitMax, null);
      Project.GetInstance().AddToProperties(this, fun.LimitMin, null);
      Project.GetInstance().AddToProperties(this, fun.Mode, null);
      Project.GetInstance().AddToProperties(this, fun.RollOver, null);
      Project.GetInstance().AddToProperties(this, fun.CustomOptions, null);
      Project.GetInstance().AddToProperties(this, fun.RtcLocal, null);

      // Mode 0, mode 1 and any value not listed get only LocalCommands. Mode 2 adds LocalInputs
      // after LocalCommands. For example, a mode of 5 falls to default and behaves like 0.
      switch(fun.Mode.Content.CurrentValue) {
        case 0:
        case 1:
        default:
          Project.GetInstance().AddToLinks(this, fun.LocalCommands, null);
          break;
        case 2:
          Project.GetInstance().AddToLinks(this, fun.LocalCommands, null);
          Project.GetInstance().AddToLinks(this, fun.LocalInputs, null);
          break;
      }
      // This call sits outside the switch, so feedbacks are added for every mode. No LocalOutputs
      // list is passed for a counter.
      Project.GetInstance().AddToLinks(this, fun.LocalFeedbacks, null);
    }

  }
}
