/*
 * Builds one FCFunction configuration record for a Modbus TCP output bridge function and appends
 * it to the shared Configuration. The constructor keeps the sequence buffer, passes the function's
 * input signals to the base Manage_InputSignals at low priority, and then calls Manage_Me.
 * Manage_Me fills identity and property fields, adds sequence links, and then adds one link or a
 * linked pair for each consumed signal through Manage_InputLink. Frame, instrument and connection
 * ids on those links come from the function's frame configurator and from the Modbus TCP
 * connection manager.
 */
using System.Globalization;
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Management.Common;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using FENTATIA.Model.Management.Modbus.Master.Connections;
using ConsumedSignal = FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
	/// <summary>
	/// The generic argument is the model function that the base class exposes as CurrentFunction,
	/// which every member here reads from.
	/// </summary>
	internal class FCModbusTcpOutputBridge001 : FCPredefinedBaseFunction<FENTATIA.Model.PredefinedFunctions.FnModbusTcpOutputBridge001>
	{
		/// <summary>
		/// Holds the buffer given to the constructor. Manage_Me reads it when adding sequence
		/// links, so it must be set before Manage_Me runs.
		/// </summary>
		private FCSequenceUsed SequenceUsedBuffer
		{
			get;
			set;
		}

		public FCModbusTcpOutputBridge001(FENTATIA.Model.PredefinedFunctions.FnModbusTcpOutputBridge001 fnModbusOutputBridge, FCConfiguration config, AutomaticGeneratedFunctionBuffer autoBuffer, FCSequenceUsed _sequenceUsedBuffer) : base(fnModbusOutputBridge, config, autoBuffer)
		{
			this.SequenceUsedBuffer = _sequenceUsedBuffer;
			// Inputs are passed to the base class before the record is built, so Manage_Me runs
			// after that call.
			this.Manage_InputSignals(this.CurrentFunction.InputsSignals, false, SchedulerPriority.LOW_PRIORITY);
			this.Manage_Me();
		}

		/// <summary>
		/// Left empty, so this class writes no begin or end values into serialized calendar
		/// activities.
		/// </summary>
		protected override void OnManageCalendarActivity(Options.OptionCalendarActivityV2 optionActivity, FCCalendarActivity serializedActivity)
		{
		}

		protected override void Manage_Me()
		{
			FCFunction fcfunction = new FCFunction(this.CurrentFunction.RawFunction.UId);
			fcfunction.LocationId = this.CurrentFunction.RawFunction.CurrentLocation.UId.ToString(CultureInfo.InvariantCulture);
			FCPropertyFunction fcpropertyFunction = new FCPropertyFunction();
			fcfunction.DisplayName = this.CurrentFunction.RawFunction.Name;
			// Needs at least one Output signal, because the relationship is taken from the first
			// one in that list.
			fcfunction.Relationship = FileSerializationHelper.GetRelationship(this.CurrentFunction.RawFunction.ProvidedSignals[SignalDirections.Output][0]);
			fcfunction.SystemName = string.Empty;
			fcfunction.DebugName = this.CurrentFunction.RawFunction.GetDebugName();
			fcfunction.ObjectFamily = new FunctionConfigurationTagsContent?(FunctionConfigurationTagsContent.modbustcp_output_bridge_function);
			// Part number and display part number get the same fixed string.
			fcfunction.PartNumber = (fcfunction.PartNumberDisplay = "FN__ModbusTcpOutputBridge001".ToString());
			fcpropertyFunction.RampStartTime = null;
			fcpropertyFunction.RampStopTime = null;
			// The function-level multiplier is copied from the frame configurator.
			fcpropertyFunction.Multiplier = new double?(this.CurrentFunction.FrameConfigurator.Multiplier);
			fcfunction.FCProperties = fcpropertyFunction;
			fcpropertyFunction.DimmerConnectedModule = null;
			// Sequence links are added before input links, which fixes their order inside the
			// record.
			this.ManageInLinkForSequence(fcfunction, this.SequenceUsedBuffer, null, null, null);
			this.Manage_InputLink(fcfunction, this.CurrentFunction.InputsSignals, FunctionConfigurationTagsContent.input_signal);
			// The finished record is appended only after all links are in place.
			this.Configuration.Add(fcfunction);
		}

		/// <summary>
		/// Walks each consumed signal and adds its link or links to fun; inputs that do not resolve
		/// to a Signal in the installation are skipped.
		/// </summary>
		private void Manage_InputLink(FCFunction fun, FENTATIA.Model.Core.Functions.FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent)
		{
			foreach (ConsumedSignal.ConsumedSignalObject conSig in functionItemSignal.ConsumedSignals())
			{
				FENTATIA.Model.Core.Signal signal = this.CurrentInstallation[conSig.SignalId] as FENTATIA.Model.Core.Signal;
				if (signal != null)
				{
					FCInputLink fcinputLink = new FCInputLink(signal.UId);
					// The second link is filled and added only in the non-analogue branch, when
					// the push-mode call returns true.
					FCInputLink fcinputLink2 = new FCInputLink(signal.UId);
					fcinputLink.DebugName = signal.GetDebugName();
					fcinputLink.UId = signal.UId;
					this.ManageInlinkFxStateDiagnostic(fcinputLink, conSig);
					fcinputLink.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(conSig);
					fcinputLink.PartNumber = signal.Provider.PartNumber;
					fcinputLink.PartNumberDisplay = signal.Provider.PartNumberDisplay;
					fcinputLink.Inverted = this.ManageOptionInvertedForCurrentStep(conSig);
					// Only the first frame in ObsFrameListOn is used. An empty list leaves
					// FrameId, InstrumentId and ConnectionId unset.
					if (this.CurrentFunction.FrameConfigurator.ObsFrameListOn.Count > 0)
					{
						fcinputLink.FrameId = new int?(this.CurrentFunction.FrameConfigurator.ObsFrameListOn[0].ModbusFrameId);
						// A SelectedModuleId of zero is treated as no module, so no instrument id
						// is written.
						if (this.CurrentFunction.FrameConfigurator.SelectedModuleId != 0)
						{
							fcinputLink.InstrumentId = new int?(this.CurrentFunction.FrameConfigurator.SelectedModuleId);
						}
						// The connection list is requested from the manager singleton again for
						// every consumed signal.
						GetConnectionsResponse getConnectionsResponse = ModbusTcpIpConnectionManager.Instance.ProcessToken(FENTATIA.Model.Management.Modbus.Master.Connections.TokenFactory.GetConnectionsRequest()) as GetConnectionsResponse;
						if (getConnectionsResponse != null && this.CurrentFunction.FrameConfigurator.SelectedModuleId != 0)
						{
							// Takes the first connection whose InstallationUId equals the selected
							// module id. If there is no match, ConnectionId stays null.
							FENTATIA.Model.Management.Modbus.Master.Connections.ModbusTcpIpConnection modbusTcpIpConnection = getConnectionsResponse.ModbusTcpIpConnections.Where((FENTATIA.Model.Management.Modbus.Master.Connections.ModbusTcpIpConnection p) => p.InstallationUId == this.CurrentFunction.FrameConfigurator.SelectedModuleId).FirstOrDefault<FENTATIA.Model.Management.Modbus.Master.Connections.ModbusTcpIpConnection>();
							if (modbusTcpIpConnection != null)
							{
								fcinputLink.ConnectionId = new int?(modbusTcpIpConnection.ConnectionUId);
							}
						}
					}
					if (signal.IsAnalogue())
					{
						this.ManageInlinkFxStateDiagnostic(fcinputLink2, conSig);
						fcinputLink.OutputEvent = new FunctionConfigurationTagsContent?(FunctionConfigurationTagsContent.on_every_change);
						// Signals of any of these state or diagnostic types get a fixed multiplier
						// of 0.01. Other analogue signals use their own AnalogInfo multiplier.
						if (signal is FENTATIA.Model.Interfaces.ISignalState || signal is FENTATIA.Model.Interfaces.IAdditionalState || signal is FENTATIA.Model.Core.FunctionSignalDiagnostic || signal is FENTATIA.Model.Interfaces.ISignalDiagnosable)
						{
							fcinputLink.Multiplier = new double?(0.01);
						}
						else
						{
							fcinputLink.Multiplier = new double?(signal.AnalogInfo.Multiplier);
						}
					}
					else if (this.SetOptionSignalPushConsumedModeModalityStandard(fcinputLink, conSig, fcinputLink2, false))
					{
						this.ManageInlinkFxStateDiagnostic(fcinputLink2, conSig);
						fcinputLink.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
						fcinputLink2.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
						fcinputLink2.InputType = new FunctionConfigurationTagsContent?(functionConfigurationTagsContent);
						fcinputLink2.Inverted = this.ManageOptionInvertedForCurrentStep(conSig);
						if (this.CurrentFunction.FrameConfigurator.ObsFrameListOn.Count > 0)
						{
							fcinputLink2.FrameId = new int?(this.CurrentFunction.FrameConfigurator.ObsFrameListOn[0].ModbusFrameId);
							if (this.CurrentFunction.FrameConfigurator.SelectedModuleId != 0)
							{
								fcinputLink2.InstrumentId = new int?(this.CurrentFunction.FrameConfigurator.SelectedModuleId);
							}
						}
						fcinputLink2.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(conSig);
						this.GetInhibitionProperty(signal, fcinputLink2, signal.Provider.PartNumber);
						// The off link is added to the record before the on link.
						fun.Add(fcinputLink2, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
					}
					// Inhibition is applied last, after every other field of the main link is set.
					this.GetInhibitionProperty(signal, fcinputLink, signal.Provider.PartNumber);
					fun.Add(fcinputLink, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
				}
			}
		}
	}
}
