/*
 * Serializes an indicator function as a multigate function whose output is the AND of its active
 * sensor inputs. The constructor registers the sensor inputs and the indicator outputs at index 0,
 * then calls Manage_Me. Manage_Me fills an FCFunction, adds one input link per active sensor and
 * one output expression, and then adds the function to Configuration. The input links and the
 * expression skip the same sensors and number them in the same order. This keeps each link name,
 * such as I001 or I002, matched to a term in the expression.
 */
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;
using System.Collections.Generic;
using FENTATIA.Model.Common;
using ConsumedSignal = FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;

namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
	internal class FCIndicator001 : FCPredefinedBaseFunction<FnIndicator001>
	{
		#region Constants

		/// <summary>
		/// Padded with spaces and placed only between terms, never before the first one.
		/// </summary>
		private const string AND = " and ";

		#endregion Constants

		#region Constructors

		public FCIndicator001(FnIndicator001 fnLight, FCConfiguration config, AutomaticGeneratedFunctionBuffer autoBuffer, FCSequenceUsed _sequenceUsedBuffer) : base(fnLight, config, autoBuffer)
		{
			Manage_InputSignals(CurrentFunction.SensorSignals);

			// -- Output signal

			Manage_OutputsSignals(CurrentFunction.IndicatorSignals, 0);

			// -- Fonction
			Manage_Me();
		}

		#endregion Constructors

		#region Methods

		protected override void OnManageCalendarActivity(OptionCalendarActivityV2 optionActivity, FCCalendarActivity serializedActivity)
		{

		}

		protected override void Manage_Me()
		{
			// Function
			var f = new FCFunction(CurrentFunction.RawFunction.UId)
			{
				LocationId = CurrentFunction.RawFunction.CurrentLocation.UId.ToString(System.Globalization.CultureInfo.InvariantCulture)
			};

			var fnProperty = new FCPropertyFunction();

			f.DisplayName = CurrentFunction.RawFunction.Name;
			// Assumes the raw function provides at least one INDICATOR signal, because only the
			// first one is used.
			f.Relationship = FileSerializationHelper.GetRelationship(CurrentFunction.RawFunction.ProvidedSignals[SignalDirections.INDICATOR][0]);
			f.SystemName = string.Empty;
			f.DebugName = CurrentFunction.RawFunction.GetDebugName();
			f.ObjectFamily = FunctionConfigurationTagsContent.multigate_function;
			f.PartNumber = f.PartNumberDisplay = "FN__Multigate001".ToString();

			fnProperty.DimmerConnectedModule = null;

			// -- Link
			f.FCProperties = fnProperty;

			Manage_InputLink(f, CurrentFunction.SensorSignals);

			// Must use the same sensor filter and numbering as Manage_InputLink, or the expression
			// would refer to input names that have no link.
			ManageOutputExpressionForMutigate(f);

			f.FCLuxIntervals = null;

			// The function is added only after its links and its output expression are attached.
			Configuration.Add(f);
		}

		private void ManageOutputExpressionForMutigate(FCFunction fun)
		{
			FCOutputFunction fCOutputFunction = new FCOutputFunction();
			// i numbers the active sensors, and j counts the terms already written so that AND is
			// added only between terms.
			int i = 1;
			int j = 0;
			string expression = "(";

			List<ConsumedSignal.ConsumedSignalObject> consumedSignals = CurrentFunction.SensorSignals.ConsumedSignals();

			foreach (ConsumedSignal.ConsumedSignalObject sensorSyst in consumedSignals)
			{
				Signal sensor = CurrentInstallation[sensorSyst.SignalId] as Signal;

				if (sensor != null && sensor.Provider.IsActive)
				{
					// For example, two active sensors produce "( I001  and  I002 )". With no
					// active sensors the expression is "()".
					string I = " I" + i.ToString(System.Globalization.CultureInfo.InvariantCulture).PadLeft(3, '0') + " ";

					if (j != 0)
					{
						expression = expression + AND;
					}
					expression = expression + I;
					i++;
					j++;
				}
			}

			// Index 0 matches the index used when the indicator outputs were registered in the
			// constructor.
			fCOutputFunction.ArrayIndex = 0;
			fCOutputFunction.Expression = expression + ")";

			fun.Add(fCOutputFunction);
		}


		private void Manage_InputLink(FCFunction fun, FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent = FunctionConfigurationTagsContent.@default)
		{
			// Incremented only for sensors that pass the filter, so the names stay contiguous and
			// match the expression terms.
			int i = 1;

			foreach (ConsumedSignal.ConsumedSignalObject sensorSyst in functionItemSignal.ConsumedSignals())
			{
				Signal sensor = CurrentInstallation[sensorSyst.SignalId] as Signal;

				if (sensor != null && sensor.Provider.IsActive)
				{
					FCInputLink fCInputLink = new FCInputLink(sensor.UId)
					{
						DebugName = sensor.GetDebugName(),
						UId = sensor.UId
					};

					ManageInlinkFxStateDiagnostic(fCInputLink, sensorSyst);

					fCInputLink.PartNumber = sensor.Provider.PartNumber;
					fCInputLink.PartNumberDisplay = sensor.Provider.PartNumberDisplay;
					fCInputLink.InputType = functionConfigurationTagsContent;
					string InputName = "I" + i.ToString(System.Globalization.CultureInfo.InvariantCulture).PadLeft(3, '0');
					fCInputLink.InputName = InputName;

					fCInputLink.OutputNumber = GetOutputNumberForFunctionStateIfMultigate(sensorSyst);

					GetInhibitionProperty(sensor, fCInputLink, sensor.Provider.PartNumber);

					// The activity flag passed here is always true, because inactive sensors were
					// already skipped.
					fun.Add(fCInputLink, sensor.Provider.IsActive, IsSimpleDuplineSignal(sensor));

					i++;
				}
			}
		}
		#endregion Methods
	}
}
