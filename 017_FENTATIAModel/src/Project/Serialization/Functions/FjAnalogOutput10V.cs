using System;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels;

namespace FENTATIA.Model.Project.Serialization.Functions
{
  /// <summary>
  ///   Clase <see cref="FjAnalogOutput10V"/> con la implementación de la función Analog_Output_10V.
  /// </summary>
  public class FjAnalogOutput10V : BaseJson
  {
    /// <summary>
    /// A function that is not a predefined 0-10 V analog output keeps only the base data, with no
    /// properties or links.
    /// </summary>
    public FjAnalogOutput10V(IFunction iFun) : base(iFun)
    {
      if(FunHelper.GetAsPredefinedFunction(iFun) is not FnAnalogOutput10V fun) {
        return;
      }

      //Prop: Options.
      Project.GetInstance().AddToProperties(this, fun.Printf, null);
      Project.GetInstance().AddToProperties(this, fun.Status, null);
      Project.GetInstance().AddToProperties(this, fun.Action, null);
      Project.GetInstance().AddToProperties(this, fun.Icon, null);
      Project.GetInstance().AddToProperties(this, fun.Settings, null);
      Project.GetInstance().AddToProperties(this, fun.TimerDisable, null);
      Project.GetInstance().AddToProperties(this, fun.TimerRefresh, null);
      Project.GetInstance().AddToProperties(this, fun.TimerWaitForWrite, null);
      Project.GetInstance().AddToProperties(this, fun.CustomOptions, null);
      Project.GetInstance().AddToProperties(this, fun.RtcLocal, null);

      //Prop: Links.
      Project.GetInstance().AddToLinks(this, fun.LocalInputs, null);
      Project.GetInstance().AddToLinks(this, fun.LocalCommands, null);
      Project.GetInstance().AddToLinks(this, fun.LocalOutputs, null);
      Project.GetInstance().AddToLinks(this, fun.LocalFeedbacks, null);
    }
  }
}
