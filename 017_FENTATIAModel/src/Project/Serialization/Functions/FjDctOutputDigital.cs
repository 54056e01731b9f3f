/*
 * Builds the JSON form of a DCT_Output_Digital function. After BaseJson records the part number
 * and signals, the common four options, Settings, three timers, custom options and RtcLocal go to
 * AddToProperties on the shared Project instance. The input, command, output and feedback lists go
 * to AddToLinks. The sequence matches the analog output.
 */
using System;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels;

namespace FENTATIA.Model.Project.Serialization.Functions
{
  /// <summary>
  ///   Clase <see cref="FjDctOutputDigital"/> con la implementación de la función DCT_Output_Digital.
  /// </summary>
  public class FjDctOutputDigital : BaseJson
  {
    /// <summary>
    /// The base constructor has already set PartNumber and Signals when this body starts.
    /// </summary>
    public FjDctOutputDigital(IFunction iFun) : base(iFun)
    {
      // Anything that is not an FnDctOutputDigital, including null, returns here with no
      // properties or links added.
      if(FunHelper.GetAsPredefinedFunction(iFun) is not FnDctOutputDigital fun) {
        return;
      }

      //Prop: Options.
      Project.GetInstance().AddToProperties(this, fun.Printf, null);
      Project.GetInstance().AddToProperties(this, fun.Status, null);
      Project.GetInstance().AddToProperties(this, fun.Action, null);
      Project.GetInstance().AddToProperties(this, fun.Icon, null);
      Project.GetInstance().AddToProperties(this, fun.Settings, null);
      Project.GetInstance().AddToProperties(this, fun.TimerDisable, null);
      // The refresh and wait-for-write timers sit between TimerDisable and CustomOptions in the
      // call order.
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
