/*
 * Writes the configuration of a bus diagnostic function as nested tags describing the subnet of
 * its sub-master module. OnGetSerialized resolves that module through the installation singleton
 * and finds the network that holds it. It then emits one properties element with three sections:
 * DALI8 masters, iglass dimmer modules and outdoor battery sensors. Each section picks network
 * modules by part number and their signals by direction and work mode. The base serializer's open
 * and close calls must stay paired so that the nesting is balanced. GetFxType turns the part
 * number of a consuming function into the label written for each dimmer interface.
 */
using System.Linq;

using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Serializations.FunctionConfiguration.v2.PredefinedFx
{
    public class BusDiagnosticSerializer : BaseFxSerializer<FnBusDiagnostic>
    {
        /// <summary>
        /// Calls GetInstance on every access instead of caching it, so each use reads whatever
        /// instance the singleton holds at that moment.
        /// </summary>
        private FENTATIA.Model.Installation.Installation CurrInstallation
        {
            get { return FENTATIA.Model.Installation.Installation.GetInstance(); }
        }

        /// <summary>
        /// Family name under which this serializer's output is identified.
        /// </summary>
        protected override string OnGetObjectFamily()
        {
            return "bus_diagnostic_function";
        }

        protected override void OnGetSerialized()
        {
            // If the sub-master id does not resolve to an IModule, the method returns before
            // writing anything, not even an empty properties element.
            var control = CurrInstallation[Fx.SubMasterId.Content.Value] as IModule;
            if (control == null)
                return;
            // The network that holds the control module supplies the subnet address and the type
            // description written just below.
            var network = CurrInstallation.NetRepos.GetNetwork(control);

            AddTagOpen("properties");
            AddTagWithContent("subnet_slot", network.NetworkAddress);
            AddTagWithContent("subnet_type", network.NetworkType.GetEnumDescription());

            AddTagOpen("dali8_masters");
            // Only modules with this exact part number count as DALI8 masters, and dali8_masters
            // is written even when none match, so it can be empty.
            foreach (var module in network.GetModules().Where(p => p.PartNumber == "SB2DALIT8230"))
            {
                // A byte address of zero is taken as unaddressed, and such a module is skipped
                // with no dali8_master element at all.
                var sda = ((Module)module).AddressAsByte();
                if (sda>0)
                {
                    AddTagOpen("dali8_master");
                    AddTagWithContent("master_object_id", module.UId);
                    AddTagWithContent("master_sda", sda);
                    // masterdiag_sa is the same constant for every master, unlike dali8diag_sa,
                    // which is looked up per signal below.
                    AddTagWithContent("masterdiag_sa", 80);

                    // Each matching output signal writes its own id, relationship and unit triple,
                    // so several VDali signals produce repeated sibling tags.
                    foreach (var signal in module.ProvidedSignals[SignalDirections.Out].Where(p => p.CurrentWorkMode == SignalModalities.In_Real_Analogue_VDali))
                    {
                        AddTagWithContent("masterdiag_vbus__id", signal.UId);
                        AddTagWithContent("masterdiag_vbus_relationship", signal.Relationship);
                        AddTagWithContent("masterdiag_vbus_eu", signal.MeasureUnit.CreateTagForMeasureUnit());
                    }

                    //- [obligatorio] Masterdiag
                    foreach (var signal in module.ProvidedSignals[SignalDirections.In].Where(p => p.Visibility == SignalVisibilities.Public && p.CurrentWorkMode == SignalModalities.In_Real_Analogue_Diagnostic_Dali8MasterDiagnostic))
                    {
                        // The outer break keeps only the first public master diagnostic signal.
                        // The inner loop takes the relationship and unit from the first
                        // Dali8Diagnostic input, without checking visibility. If no public master
                        // diagnostic signal exists, none of these tags are written.
                        AddTagWithContent("masterdiag_id", signal.UId);
                        AddTagWithContent("masterdiag_relationship", signal.Relationship);
                        AddTagWithContent("masterdiag_eu", signal.MeasureUnit.CreateTagForMeasureUnit());

                        foreach (var signalDali8 in module.ProvidedSignals[SignalDirections.In].Where(p => p.CurrentWorkMode == SignalModalities.In_Real_Analogue_Diagnostic_Dali8Diagnostic))
                        {
                            AddTagWithContent("dali8diag_relationship", signalDali8.Relationship);
                            AddTagWithContent("dali8diag_eu", signalDali8.MeasureUnit.CreateTagForMeasureUnit());
                            break;
                        }
                        break;
                    }

                    // Unlike the block above, every public Dali8Diagnostic input gets its own
                    // diagnostic_signal element.
                    AddTagOpen("diagnostic_signals");
                    foreach (var diagnosticSignal in module.ProvidedSignals[SignalDirections.In].Where(p => p.Visibility == SignalVisibilities.Public && p.CurrentWorkMode == SignalModalities.In_Real_Analogue_Diagnostic_Dali8Diagnostic))
                    {
                        AddTagOpen("diagnostic_signal");
                        AddTagWithContent("dali8diag_id", diagnosticSignal.UId);

                        // Goes from the diagnostic signal to its ballast signal, then to the
                        // dimmer property. If either step yields null, the element holds only
                        // dali8diag_id and no dali8diag_sa.
                        var dimmerBallastSignal = DimmerDaliType8Helper.GetInstance().GetDimmerBallastSignalFromDiagnosticSignal(diagnosticSignal);
                        if (dimmerBallastSignal != null)
                        {
                            var dimmerProperty = DimmerDaliType8Helper.GetInstance().GetDimmerProperty(dimmerBallastSignal);
                            if (dimmerProperty!=null)
                            {
                                AddTagWithContent("dali8diag_sa", dimmerProperty.NewSA);
                            }
                        }

                        AddTagClose("diagnostic_signal");
                    }
                    AddTagClose("diagnostic_signals");

                    AddTagClose("dali8_master");
                }                
            }
            AddTagClose("dali8_masters");

            // The query is deferred, so Any and the foreach each enumerate GetModules again.
            // iglasses appears only when some module matches, but it can still be empty if every
            // match has address zero.
            var dimmerModules = network.GetModules().Where(p => p.PartNumber.IsIglassDimmerModule());
            if (dimmerModules.Any())
            {
                AddTagOpen("iglasses");

                foreach (var dimmerModule in dimmerModules)
                {
                    var sda = ((Module)dimmerModule).AddressAsByte();
                    if (sda>0)
                    {
                        AddTagOpen("iglass");
                        AddTagWithContent("iglass_id", dimmerModule.UId);
                        AddTagWithContent("iglass_sda", sda);

                        foreach (var signal in dimmerModule.ProvidedSignals[SignalDirections.Out].Where(p => p.CurrentWorkMode == SignalModalities.In_Real_Digital_Dimmer_Interface))
                        {
                            // Only the first function that consumes the signal is used. A signal
                            // that no function consumes writes nothing.
                            var function = FunctionSignalUseHelper.GetFunctionThatConsumeSignal(signal).FirstOrDefault();
                            if (function != null)
                            {
                                // OrdinalCounter chooses one of four interface elements, and
                                // values outside 1 to 4 are ignored. For example, ordinal 3
                                // consumed by a function with part number FN__SmartLight writes
                                // dimmer_interface3 with fx_type SmartLight.
                                if (signal.OrdinalCounter == 1)
                                {
                                    AddTagOpen("dimmer_interface1");
                                    AddTagWithContent("fx_id", function.UId);
                                    AddTagWithContent("fx_type", GetFxType(function.PartNumber));
                                    AddTagClose("dimmer_interface1");
                                }
                                else if (signal.OrdinalCounter == 2)
                                {
                                    AddTagOpen("dimmer_interface2");
                                    AddTagWithContent("fx_id", function.UId);
                                    AddTagWithContent("fx_type", GetFxType(function.PartNumber));
                                    AddTagClose("dimmer_interface2");
                                }
                                else if (signal.OrdinalCounter == 3)
                                {
                                    AddTagOpen("dimmer_interface3");
                                    AddTagWithContent("fx_id", function.UId);
                                    AddTagWithContent("fx_type", GetFxType(function.PartNumber));
                                    AddTagClose("dimmer_interface3");
                                }
                                else if (signal.OrdinalCounter == 4)
                                {
                                    AddTagOpen("dimmer_interface4");
                                    AddTagWithContent("fx_id", function.UId);
                                    AddTagWithContent("fx_type", GetFxType(function.PartNumber));
                                    AddTagClose("dimmer_interface4");
                                }
                            }
                        }

                        AddTagClose("iglass");
                    }
                }   

                AddTagClose("iglasses");
            }

            // Battery modules are not filtered by address, so each match gets a cp3_outdoor_sensor
            // element, led by its module id.
            var batteryModules = network.GetModules().Where(p => p.PartNumber == "SBPSMWBAT");
            if (batteryModules.Any())
            {
                AddTagOpen("cp3_outdoor_sensors");

                foreach (var batteryModule in batteryModules)
                {
                    AddTagOpen("cp3_outdoor_sensor");
                    AddTagWithContent("module_id", batteryModule.UId);

                    // Every matching output signal appends a module_status_id, so several Carpark
                    // signals give repeated tags.
                    foreach (var signal in batteryModule.ProvidedSignals[SignalDirections.Out].Where(p => p.CurrentWorkMode == SignalModalities.In_Real_Digital_Carpark))
                    {
                        if (signal.CurrentWorkMode == SignalModalities.In_Real_Digital_Carpark)
                        {                            
                            AddTagWithContent("module_status_id", signal.UId);
                        }                     
                    }

                    // The filter admits three diagnostic modes, and the branches below write the
                    // tag for each. Tags come out in the order of the signal collection, not in a
                    // fixed order.
                    foreach (var signal in batteryModule.ProvidedSignals[SignalDirections.In].Where(p => p.CurrentWorkMode == SignalModalities.In_Real_Digital_Diagnostic_Presence || p.CurrentWorkMode == SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk || p.CurrentWorkMode == SignalModalities.In_Real_Digital_Diagnostic_BatteryLow))
                    {
                        if (signal.CurrentWorkMode == SignalModalities.In_Real_Digital_Diagnostic_Presence)
                        {
                            AddTagWithContent("module_presence_id", signal.UId);
                        }
                        else if (signal.CurrentWorkMode == SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk)
                        {
                            AddTagWithContent("module_configuration_status_id", signal.UId);
                        }
                        else if (signal.CurrentWorkMode == SignalModalities.In_Real_Digital_Diagnostic_BatteryLow)
                        {
                            AddTagWithContent("module_battery_status_id", signal.UId);
                        }
                    }

                    AddTagClose("cp3_outdoor_sensor");
                }   

                AddTagClose("cp3_outdoor_sensors");
            }

            // Closes the element opened at the start, so every section above is nested inside
            // properties.
            AddTagClose("properties");
        }

        /// <summary>
        /// Any part number other than the two listed returns an empty string, so fx_type is still
        /// written, just empty.
        /// </summary>
        private string GetFxType(string partNumber)
        {
            switch (partNumber)
            {
                case "FN__LGT004":
                    return "Dimmer";

                case "FN__SmartLight":
                    return "SmartLight";

                default:
                    return string.Empty;
            }
        }
    }
}
