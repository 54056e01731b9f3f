/*
 * Holds one function's serialized configuration: lists of lux, analog, wind and temperature
 * intervals, related function ids, input links, outputs and additional outputs, plus autoreset
 * delays and a PIR-off option, each tagged for serialization. The constructor creates every list
 * empty so the Add overloads can append at once. Input links and dimmer outputs are added only
 * when their isActive flag is set. Input links can also be checked against entries recorded
 * through FileSerializationHelper, which drops repeated links.
 */
using FENTATIA.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Configurations.Helpers;
using FENTATIA.Model.Extensions;

namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
  using System.Collections.Generic;

  [SerializationTag(FunctionConfigurationTags.function)]
  internal class FCFunction : FCUniqueBase
  {
    #region Private variables
    /// <summary>
    /// Fetched through GetInstance on every access rather than stored in a field.
    /// </summary>
    protected static FileSerializationHelper FileSerializationHelper => FileSerializationHelper.GetInstance();
    #endregion

    #region Constructor
    public FCFunction(int uniqueId) : 
      base(uniqueId)
      {
        // AutoresetDelays and FCPirOff are not set here and stay null until assigned.
        FCLuxIntervals = new List<FCSerializableBase>();
        FCAnalogIntervals = new List<FCSerializableBase>();
        FCWindIntervals = new List<FCSerializableBase>(); 
        FCTempIntervals = new List<FCSerializableBase>();
        FCInputLinks = new List<FCSerializableBase>();
        FCOutputFunctions = new List<FCSerializableBase>();
        FCRelatedFunctionsIds = new List<FCSerializableBase>();
        FCAdditionalOutputs = new List<FCSerializableBase>();

    }
     #endregion

    #region Public properties


    [SerializationTag(FunctionConfigurationTags.lux_intervals)]
    public List<FCSerializableBase> FCLuxIntervals { get; set; }

    [SerializationTag(FunctionConfigurationTags.analog_intervals)]
    public List<FCSerializableBase> FCAnalogIntervals { get; set; }

    [SerializationTag(FunctionConfigurationTags.wind_intervals)]
    public List<FCSerializableBase> FCWindIntervals { get; set; }

    [SerializationTag(FunctionConfigurationTags.temperature_intervals)]
    public List<FCSerializableBase> FCTempIntervals { get; set; }

    [SerializationTag(FunctionConfigurationTags.related_functions)]
    public List<FCSerializableBase> FCRelatedFunctionsIds { get; set; }

    [SerializationTag(FunctionConfigurationTags.inputs)]
    public List<FCSerializableBase> FCInputLinks { get; set; }

    [SerializationTag(FunctionConfigurationTags.autoreset_delays)]
    public FCAutoresetDelayFunction AutoresetDelays { get; set; }

    [SerializationTag(FunctionConfigurationTags.outputs)]
    public List<FCSerializableBase> FCOutputFunctions { get; set; }

    [SerializationTag(FunctionConfigurationTags.pir_off)]
    public FCPirOnOffOptionsDimmer FCPirOff { get; set; }

    [SerializationTag(FunctionConfigurationTags.additional_outputs)]
    public List<FCSerializableBase>FCAdditionalOutputs { get; set; }

    #endregion

    #region Public functions
    public void Add(FCLuxInterval fcIntervalToAdd)
    {
      FCLuxIntervals.Add(fcIntervalToAdd);
    }
    public void Add(FCTempInterval fcIntervalToAdd)
    {
      FCTempIntervals.Add(fcIntervalToAdd);
    }
    public void Add(FCRelatedFunctionsId fcRelatedId)
    {
      FCRelatedFunctionsIds.Add(fcRelatedId);
    }
    public void Add(FCAnalogInterval fcIntervalToAdd)
    {
      FCAnalogIntervals.Add(fcIntervalToAdd);
    }
    public void Add(FCWindInterval fcIntervalToAdd)
    {
      FCWindIntervals.Add(fcIntervalToAdd);
    }
    /// <summary>
    /// Inactive links are dropped. A link whose UId matches the raw function of an already added
    /// database is also dropped. Otherwise isDupCh decides whether the duplicate check runs.
    /// </summary>
    public void Add(FCInputLink fcInLinkToAdd,bool isActive,bool isDupCh)
    {
      if (isActive)
      {
        if (!Installation.IsDatabaseAlreadyAdded || fcInLinkToAdd.UId != Installation.FnDataBase.RawFunction.UId)
        {
          if (isDupCh == true)
          {
            var str = CreateStringOfInputlink(fcInLinkToAdd);
            // The check is keyed by the link's UId and a string built from this function's UId and
            // the link's input type. A second link with the same UId and input type for the same
            // function is therefore rejected.
            if (!FileSerializationHelper.CheckInLinkIfSame(fcInLinkToAdd.UId, str))
            {
             FCInputLinks.Add(fcInLinkToAdd);
             // Recording after the add makes later calls with the same pair fail the check above.
             FileSerializationHelper.InsertInputLinkObjectToCheck(fcInLinkToAdd.UId, str);

            }
            else
            {
              // The repeated link is only logged and is not added.
              _logger.AddWarn(string.Format(LogsLabels.NotAllConsumedModeMaybeApply.Localize()), "Model", "Serializzation", "Function_Configration");
            }

          }
          else
          {
            FCInputLinks.Add(fcInLinkToAdd);
          }
        }
      }
    }
    /// <summary>
    /// Uses this function's UId, not the link's. For function 7 with input type X the result is
    /// "&lt;id_fx&gt;7&lt;/id_fx&gt;&lt;input_type&gt;X&lt;/input_type&gt;".
    /// </summary>
    private string CreateStringOfInputlink(FCInputLink fcInLinkToAdd)
    {
      string toReturn = "<id_fx>";
      toReturn += UId.ToString();
      toReturn += "</id_fx>";
      toReturn += "<input_type>";
      toReturn += fcInLinkToAdd.InputType.ToString();
      toReturn += "</input_type>";
      return toReturn;
    }
    /// <summary>
    /// Dimmer channel outputs share FCOutputFunctions with plain outputs but are added only when
    /// active.
    /// </summary>
    public void Add(FCDimmerChannelOutputFunction fcOutputFunction, bool isActive)
    {
      if (isActive)
      {
        FCOutputFunctions.Add(fcOutputFunction);
      }
    }

    /// <summary>
    /// Unlike the dimmer overload, this adds unconditionally.
    /// </summary>
    public void Add(FCOutputFunction fcOutputFunction)
    {
      FCOutputFunctions.Add(fcOutputFunction); 
    }

    internal void Add(FCAdditionalOutput additionalOutput) 
    {
      FCAdditionalOutputs.Add(additionalOutput);
    }

    #endregion

    #region private variables
    /// <summary>
    /// Static logger shared by all instances; only the repeated input link branch writes to it.
    /// </summary>
    private static readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();
    #endregion
  }
}
