/*
 * Turns one predefined system function into a serialized function entry and adds that entry to the
 * shared configuration. The constructor runs the whole conversion at once by calling Manage_Me.
 * Manage_Me fills in the identity fields and then clears every optional property block. It then
 * adds an output entry for each visible diagnostic signal in one of the two Modbus status work
 * modes. Last, it copies the Modbus master and slave timeouts and appends the finished entry to
 * Configuration.
 */
using System;
using System.Globalization;
using System.Linq;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Common;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
   /// <summary>
   /// Name          : <see cref="FCSystemFunction001"/>.
   /// Description   : Serializes the predefined system function 001.
   /// Creation Date : 12/06/2017.
   /// </summary>
   internal class FCSystemFunction001 : FCPredefinedBaseFunction<FnSystemFunction001>
   {
      #region Properties

      /// <summary>
      /// Name          : SequenceUsedBuffer.
      /// Description   : Get/Set the used sequence buffer.
      /// Creation Date : 12/06/2017.
      /// </summary>
      private FCSequenceUsed SequenceUsedBuffer { get; set; }

      #endregion Properties

      #region Constructor

      /// <summary>
      /// Name          : FCSystemFunction001.
      /// Description   : Constructor of class FCSystemFunction001.
      /// Creation Date : 12/06/2017.
      /// </summary>
      /// <param name="hourCounting">Function to serialize.</param>
      /// <param name="config">Configuration serializer.</param>
      /// <param name="autoBuffer">Global buffer.</param>
      /// <param name="_sequenceUsedBuffer">Sequence used buffer.</param>
      public FCSystemFunction001(FnSystemFunction001 hourCounting, FCConfiguration config, AutomaticGeneratedFunctionBuffer autoBuffer, FCSequenceUsed _sequenceUsedBuffer)
         : base(hourCounting, config, autoBuffer)
      {
         // The sequence buffer is stored before Manage_Me runs, so it is already set when
         // serialization starts during construction.
         SequenceUsedBuffer = _sequenceUsedBuffer;
         // Serialization happens here, inside the constructor, so just creating the object adds
         // the function to the configuration.
         Manage_Me();
      }

      #endregion Constructor

      #region Functions

      /// <summary>
      /// Name          : OnManageCalendarActivity.
      /// Description   : Called to serialize the predefined function calendar activity.
      /// Creation Date : 12/06/2017.
      /// </summary>
      /// <param name="optionActivity">Option activity.</param>
      /// <param name="serializedActivity">Serialied activity.</param>
      protected override void OnManageCalendarActivity(OptionCalendarActivityV2 optionActivity, FCCalendarActivity serializedActivity)
      {
      }

      /// <summary>
      /// Name          : Manage_Me.
      /// Description   : Serialize me.
      /// Creation Date : 12/06/2017.
      /// </summary>
      protected override void Manage_Me()
      {
         // serialize function.
         FCFunction func = new FCFunction(CurrentFunction.RawFunction.UId);
         // Manage_Me fills this property block and attaches it to func before the entry is added
         // to the configuration.
         FCPropertyFunction functionPropertie = new FCPropertyFunction();

         // The location id is written with the invariant culture, so the text does not change with
         // the machine's regional settings.
         func.LocationId = CurrentFunction.RawFunction.CurrentLocation.UId.ToString(CultureInfo.InvariantCulture);
         func.DebugName = CurrentFunction.RawFunction.GetDebugName();
         func.ObjectFamily = FunctionConfigurationTagsContent.system_function;
         func.DisplayName = CurrentFunction.RawFunction.Name;
         // The function's relationship is taken from the first signal it provides in the
         // diagnostic direction, so that list must contain at least one signal.
         func.Relationship = FileSerializationHelper.GetRelationship(CurrentFunction.RawFunction.ProvidedSignals[SignalDirections.Diagnostic][0]);
         func.SystemName = string.Empty;
         // One chained assignment gives the part number and its display value the same fixed text.
         func.PartNumber = func.PartNumberDisplay = "FN__SystemFunction001";

         // These property groups do not apply to this function type, so each one is set to null
         // explicitly.
         functionPropertie.DimmerConnectedModule = null;
         functionPropertie.Filter = null;
         functionPropertie.CurvePoints = null;
         functionPropertie.OffsetList = null;
         functionPropertie.ThresholdEnableList = null;
         functionPropertie.AnaloguePidProperties = null;
         functionPropertie.EepromTables = null;
         functionPropertie.MotorModuleSection = null;
         functionPropertie.RampStartTime = null;
         functionPropertie.RampStopTime = null;
         functionPropertie.SlaveZones = null;

         // memory map.
         functionPropertie.FxList = null;

         func.FCProperties = functionPropertie;

         // output signals.
         foreach (ISignal signal in CurrentFunction.RawFunction.ProvidedSignals.Keys.SelectMany(key => CurrentFunction.RawFunction.ProvidedSignals[key]).Where(k => k.Direction == SignalDirections.Diagnostic))
         {
            // Signals hidden from the user get no output entry in the serialized function.
            if (signal.Visibility == Visibilities.HiddenToTheUser)
               continue;

            FCAdditionalOutput output = new FCAdditionalOutput();
            output.UniqueId = signal.UId.ToString();
            output.DebugName = signal.Name.XmlEncode();
            // The output type comes from the signal's function-state mapping, stored as the enum's
            // name text.
            output.OutputType = GetOutputTypeForFunctionState(signal as Signal).ToString();

            // Only the two Modbus status work modes create an output, and both build it the same
            // way; a signal in any other mode is dropped without a trace.
            switch (signal.CurrentWorkMode)
            {
               case SignalModalities.Status_Fx_Predefined_Digital_Modbus_Master_Status:
                  output.Relationship = FileSerializationHelper.GetRelationship(signal);
                  output.SystemName = string.Empty;
                  func.Add(output);
                  break;
               case SignalModalities.Status_Fx_Predefined_Digital_Modbus_Slave_Status:
                  output.Relationship = FileSerializationHelper.GetRelationship(signal);
                  output.SystemName = string.Empty;
                  func.Add(output);
                  break;
            }
         }

         // If CurrentValue is floating point, Convert.ToInt32 rounds to the nearest integer with
         // ties to even, so 2.5 becomes 2 and 3.5 becomes 4.
         functionPropertie.ModbusMasterTimeOut = Convert.ToInt32(CurrentFunction.ModbusMasterTimeout.RangeOne.CurrentValue);
         functionPropertie.ModbusSlaveTimeout = Convert.ToInt32(CurrentFunction.ModbusSlaveTimeout.RangeOne.CurrentValue);

         // The property block is attached again after the timeouts are filled in, just before the
         // entry is added.
         func.FCProperties = functionPropertie;

         // The finished function entry is added to the shared configuration only after all its
         // outputs and properties are set.
         Configuration.Add(func);
      }

      #endregion Functions
   }
}
