/*
 * Builds the JSON form of a Comparator function. BaseJson records the part number and signals. The
 * constructor then reads the configuration flags once and passes the comparator's options to
 * AddToProperties on the shared Project instance. It passes the input, command, output and
 * feedback lists to AddToLinks. A fifth link list, LocalComparator, is added only when the RefExt
 * flag is set.
 */
using System;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.FnComparator;
using FENTATIA.ObjectModel.OptionModels;

namespace FENTATIA.Model.Project.Serialization.Functions
{
  /// <summary>
  ///   Clase <see cref="FjComparator"/> con la implementación de la función Comparator.
  /// </summary>
  public class FjComparator : BaseJson
  {
    /// <summary>
    /// The base constructor fills PartNumber and Signals before this body runs.
    /// </summary>
    public FjComparator(IFunction iFun) : base(iFun)
    {
      // Any function that is not an FnComparator returns here, before the flags are read, so no
      // cast of ConfigFlags happens for it.
      if(FunHelper.GetAsPredefinedFunction(iFun) is not FnComparator fun) {
        return;
      }

      // The raw content value is cast straight to the flag enum before any option is added; only
      // the RefExt bit is tested below.
      ComparatorEnum.ConfigFlagEnum cfgFlags = (ComparatorEnum.ConfigFlagEnum)fun.ConfigFlags.Content.Value;

      //Prop: Options.
      Project.GetInstance().AddToProperties(this, fun.Printf, null);
      Project.GetInstance().AddToProperties(this, fun.Status, null);
      Project.GetInstance().AddToProperties(this, fun.Action, null);
      Project.GetInstance().AddToProperties(this, fun.Icon, null);
      Project.GetInstance().AddToProperties(this, fun.LabelUnit, null);
      Project.GetInstance().AddToProperties(this, fun.Resolution, null);
      Project.GetInstance().AddToProperties(this, fun.RefMax, null);
      Project.GetInstance().AddToProperties(this, fun.RefMin, null);
      Project.GetInstance().AddToProperties(this, fun.InDef, null);
      // ConfigFlags is written as a property in full whether or not RefExt is set; the flag only
      // changes which links follow.
      Project.GetInstance().AddToProperties(this, fun.ConfigFlags, null);
      Project.GetInstance().AddToProperties(this, fun.SignalModeInput, null);
      Project.GetInstance().AddToProperties(this, fun.SignalModeReferenceHigh, null);
      Project.GetInstance().AddToProperties(this, fun.SignalModeReferenceLow, null);
      Project.GetInstance().AddToProperties(this, fun.OutputValueHigh, null);
      Project.GetInstance().AddToProperties(this, fun.OutputValueLow, null);
      Project.GetInstance().AddToProperties(this, fun.CustomOptions, null);
      Project.GetInstance().AddToProperties(this, fun.RtcLocal, null);

      //Prop: Links.
      Project.GetInstance().AddToLinks(this, fun.LocalInputs, null);
      Project.GetInstance().AddToLinks(this, fun.LocalCommands, null);
      Project.GetInstance().AddToLinks(this, fun.LocalOutputs, null);
      Project.GetInstance().AddToLinks(this, fun.LocalFeedbacks, null);

      // The comparator link list is written only when the RefExt flag is set (the manager keeps the
      // comparator links only then); otherwise it is left out of Links altogether.
      if(cfgFlags.HasFlag(ComparatorEnum.ConfigFlagEnum.RefExt)) {
        // Being the last call, the comparator list always comes after the four common link lists.
        Project.GetInstance().AddToLinks(this, fun.LocalComparator, null);
      }
    }
  }
}
