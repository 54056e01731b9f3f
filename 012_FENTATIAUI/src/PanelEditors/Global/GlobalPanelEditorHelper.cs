/*
 * Chooses and wires up the editor panel for a signal or module, and the status view model for a
 * module, by matching the system name of the relevant option. The option-based GetEditor does the
 * core work: it switches on the option's Identifier.SystemName, creates a new panel, gives it the
 * function, module and main panel view models, and binds the element and option. The signal
 * overload calls it with the signal's advance property. When no case matches, it falls back to a
 * base signal panel bound to the plain signal property. GetStatusViewModel does the same for a
 * module's status property and returns a view model built around the module.
 */
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Signals;
using FENTATIA.UI.FunctionManagers;
using FENTATIA.UI.MainPanel;
using FENTATIA.UI.ModuleManager;
using FENTATIA.UI.PanelEditors.Global.Module.Counter;
using FENTATIA.UI.PanelEditors.Global.Module.Generic;
using FENTATIA.UI.PanelEditors.Global.Module.Group;
using FENTATIA.UI.PanelEditors.Global.Module.Lora;
using FENTATIA.UI.PanelEditors.Global.Module.PanelDali2Gear;
using FENTATIA.UI.PanelEditors.Global.Module.PanelDali2Gw;
using FENTATIA.UI.PanelEditors.Global.Module.PanelDctBus;
using FENTATIA.UI.PanelEditors.Global.Module.PanelReleSafe;
using FENTATIA.UI.PanelEditors.Global.Module.PanelReleSafeTimeout;
using FENTATIA.UI.PanelEditors.Global.Module.PanelReleTimeout;
using FENTATIA.UI.PanelEditors.Global.Module.PanelSmartMcg;
using FENTATIA.UI.PanelEditors.Global.Module.SBQP360L24;
using FENTATIA.UI.PanelEditors.Global.Module.SBQP360L7;
using FENTATIA.UI.PanelEditors.Global.Module.SH8158;
using FENTATIA.UI.PanelEditors.Global.Module.SHG;
using FENTATIA.UI.PanelEditors.Global.Module.SHSU;
using FENTATIA.UI.PanelEditors.Global.Module.Status;
using FENTATIA.UI.PanelEditors.Global.Module.Status.DctBus;
using FENTATIA.UI.PanelEditors.Global.Module.Status.DctDevice;
using FENTATIA.UI.PanelEditors.Global.Module.Status.LoraUwpa;
using FENTATIA.UI.PanelEditors.Global.Module.Status.LoraUwpm;
using FENTATIA.UI.PanelEditors.Global.Module.Status.SmartDevice;
using FENTATIA.UI.PanelEditors.Global.Module.Status.SmartSubmaster;
using FENTATIA.UI.PanelEditors.Global.Module.Status.StatusDali2Gear;
using FENTATIA.UI.PanelEditors.Global.Module.Status.StatusDali2Gw;
using FENTATIA.UI.PanelEditors.Global.Module.Status.WidupDevice;
using FENTATIA.UI.PanelEditors.Global.Module.Status.WidupSubmaster;
using FENTATIA.UI.PanelEditors.Global.Module.Temdis;
using FENTATIA.UI.PanelEditors.Global.Module.Widup;
using FENTATIA.UI.PanelEditors.Global.Signal;
using FENTATIA.UI.PanelEditors.Global.Signal.Generic;
using FENTATIA.UI.PanelEditors.Global.Signal.Lora;
using FENTATIA.UI.PanelEditors.Global.Signal.Motor;
using FENTATIA.UI.PanelEditors.Global.Signal.SH2D10V4;
using FENTATIA.UI.PanelEditors.Global.Signal.SHG;
using FENTATIA.UI.PanelEditors.Global.Signal.TemdisLs2;
namespace FENTATIA.UI.PanelEditors.Global {
    /// <summary>
    /// Holds no state, and each call builds new panel or view model instances, so callers own what
    /// is returned and nothing is shared between calls.
    /// </summary>
    public static class GlobalPanelEditorHelper {
        /// <summary>
        /// Returns null only when iSig is null; otherwise it returns either the panel matched from
        /// the advance property or a UcBaseSignal. Example: a signal whose advance property has
        /// system name "StdRele" gets a UcStdRele. A signal with a null advance property, or one
        /// with an unlisted name, gets a UcBaseSignal bound to GetSignalProperty(), because the
        /// other overload returns null in both cases.
        /// </summary>
        public static IGlobalEditorPanel GetEditor(ISignal iSig, IFunction iFun = null, FunctionManagerBaseViewModel fvm = null, ModuleManagerViewModel mvm = null, MainPanelViewModel pvm = null) {
            IGlobalEditorPanel gp = null;
            if (iSig != null) {
                // When the lookup overload finds a panel, it has already set the manager view
                // models and bound this signal with the advance property.
                gp = GetEditor(iSig, iSig.GetSignalAdvanceProperty(), iFun, fvm, mvm, pvm);
                if (gp != null) {
                    gp.GetViewModel().Bind(iSig, iSig.GetSignalAdvanceProperty());
                } else {
                    // Fallback for an advance property that is null or unmapped: the generic
                    // signal panel edits the basic signal property instead.
                    gp = new UcBaseSignal();
                    gp.GetViewModel().Bind(iSig, iSig.GetSignalProperty());
                }
            }
            // For the fallback panel, the manager view models are set only after Bind. For a
            // matched panel, this sets them a second time after the lookup set them.
            if (gp != null) {
                gp.GetViewModel().SetFunctionManagerViewModel(iFun, fvm);
                gp.GetViewModel().SetModuleManagerViewModel(mvm);
                gp.GetViewModel().SetMainPanleViewModel(pvm);
            }
            return gp;
        }
        /// <summary>
        /// Returns null when opt is null or when its system name has no case. Matching is an exact,
        /// case-sensitive string comparison, so a name that differs only in letter case falls to
        /// the default. iEle is used only for Bind and, for TemdisLs2, for its part number.
        /// </summary>
        public static IGlobalEditorPanel GetEditor(Model.Core.IElement iEle, ObjectModel.OptionModels.IOptionBase opt, IFunction iFun = null, FunctionManagerBaseViewModel fvm = null, ModuleManagerViewModel mvm = null, MainPanelViewModel pvm = null) {
            if (opt == null) {
                return null;
            }
            IGlobalEditorPanel gp = null;
            // Signal names come first and module names after them, but all names share one switch,
            // so each system name can appear only once.
            switch (opt.Identifier.SystemName) {
                //signals
                case "StdPush": {
                        gp = new UcStdPushButton();
                    }
                    break;

                case "StdGuideLed": {
                        gp = new UcStdGuideLight();
                    }
                    break;

                case "StdPirAlarm": {
                        gp = new UcStdPirAlarm();
                    }
                    break;

                case "StdPirMovement": {
                        gp = new UcStdPirMovement();
                    }
                    break;

                case "StdPirPresence": {
                        gp = new UcStdPirPresence();
                    }
                    break;

                case "StdCounterSwitchPush": {
                        gp = new UcStdCounterSwitchPushButton();
                    }
                    break;

                case "StdSwitchPush": {
                        gp = new UcStdSwitchPushButton();
                    }
                    break;

                case "StdSwitch": {
                        gp = new UcStdSwitch();
                    }
                    break;

                case "StdRele": {
                        gp = new UcStdRele();
                    }
                    break;

                case "SbbRele": {
                        gp = new UcStdSbbRele();
                    }
                    break;

                case "Dimmer10V": {
                        gp = new UcDimmer10V();
                    }
                    break;

                case "MotorX": {
                        gp = new UcMotorX();
                    }
                    break;

                case "RangeInput10V": {
                        gp = new UcRangeInput10V();
                    }
                    break;

                case "RangeInput20mA": {
                        gp = new UcRangeInput20mA();
                    }
                    break;

                case "RangeOutput10V": {
                        gp = new UcRangeOutput10V();
                    }
                    break;

                case "RangeInputPotentiometer": {
                        gp = new UcRangeInputPotentiometer();
                    }
                    break;

                case "RangeInputNiPt": {
                        gp = new UcRangeInputNiPt();
                    }
                    break;

                case "TemdisLs2Input": {
                        gp = new UcTemdisLs2Input();
                    }
                    break;

                case "TemdisLs2Led": {
                        gp = new UcTemdisLs2Led();
                    }
                    break;

                case "SGHtemdisInput": {
                        gp = new UcSHGTemdisInput();
                    }
                    break;

                case "SGHdimmerInput": {
                        gp = new UcSHGDimmerInput();
                    }
                    break;

                case "LoraSignal": {
                        gp = new LoraUc();
                    }
                    break;

                case "GwDali2Instance": {
                        gp = new UcDali2DeviceInstance();
                    }
                    break;

                //modules
                case "DctGroup": {
                        gp = new UcGroup();
                    }
                    break;

                case "SinSimple": {
                        gp = new UcSinSimple();
                    }
                    break;

                case "ModbusComSettings": {
                        gp = new UcDct();
                    }
                    break;

                case "DctBus": {
                        gp = new PanelDctBusUc();
                    }
                    break;

                case "LS4PushButton": {
                        gp = new UcLS4PushButton();
                    }
                    break;

                case "PirWhiteBlue": {
                        gp = new UcPirWhiteBlue();
                    }
                    break;

                case "PirBlue": {
                        gp = new UcPirBlue();
                    }
                    break;

                case "PirRed": {
                        gp = new UcPirRed();
                    }
                    break;

                case "ReleSafeMode": {
                    gp = new ReleSafeUc();
                }
                break;

                case "ReleSafeTimeout": {
                    gp = new ReleSafeTimeoutUc();
                }
                break;

                case "ReleTimeout": {
                    gp = new ReleTimeoutUc();
                }
                break;

                case "PirSBQP360L24Mod": {
                        gp = new UcPirSBQP360L24();
                    }
                    break;

                case "PirSBQP360L7Mod": {
                        gp = new UcPirSBQP360L7();
                    }
                    break;

                case "SHSUled": {
                        gp = new UcSHSUled();
                    }
                    break;

                case "SHSUdisp": {
                        gp = new UcSHSUdisp();
                    }
                    break;

                case "SHGpush": {
                        gp = new UcSHGpush();
                    }
                    break;

                case "TemdisX": {
                        gp = new UcTemdisX();
                    }
                    break;

                case "TemdisK": {
                        gp = new UcTemdisK();
                    }
                    break;

                case "TemdisLs2": {
                        // The constructor receives true when the element's part number contains an
                        // uppercase "U" anywhere, since string.Contains is ordinal and
                        // case-sensitive; a part number with only a lowercase "u" gives false.
                        // This needs a non-null iEle with a non-null part number, or the call
                        // throws.
                        gp = new UcTemdisLs2(iEle.GetPartNumber().Contains("U"));
                    }
                    break;

                case "PeopleCounter": {
                        gp = new UcPeopleCounter();
                    }
                    break;

                case "SHGtemdis": {
                        gp = new UcSHGtemdis();
                    }
                    break;

                case "SHGdimmer": {
                        gp = new UcSHGdimmer();
                    }
                    break;

                case "MotorShx": 
                {
                        // MotorShx opens the UcSinSimple from Module.Generic, written with its
                        // namespace here.
                        gp = new Module.Generic.UcSinSimple();
                    }
                    break;

                case "UwpA": {
                        gp = new UwpaUc();
                    }
                    break;

                case "UwpM": {
                        gp = new UwpmUc();
                    }
                    break;

                case "SmartMcg": {
                        gp = new PanelSmartMcgUc();
                    }
                    break;

                case "GwDali2": {
                        gp = new PanelDali2GwUc();
                    }
                    break;

                case "GwDali2Gear": {
                        gp = new PanelDali2GearUc();
                    }
                    break;

                case "WidupSubmaster": {
                        gp = new UcWidupSubmaster();
                    }
                    break;

                case "WidupPushButton": {
                        gp = new UcWidupPushButton();
                    }
                    break;

                case "WidupTemperaturePushButton": {
                        gp = new UcWidupTemperaturePushButton();
                    }
                    break;

                case "WidupWindowSensor": {
                        gp = new UcWidupWindowSensor();
                    }
                    break;

                case "WidupRelay": {
                        gp = new UcWidupRelay();
                    }
                    break;

                case "WidupDimmer": {
                        gp = new UcWidupDimmer();
                    }
                    break;

                case "WidupInput": {
                        gp = new UcWidupInput();
                    }
                    break;

                case "WidupRepeater": {
                        gp = new UcWidupRepeater();
                    }
                    break;

                case "SH8158SignalNumber": {
                        gp = new UcSH8158();
                    }
                    break;
                case "SB2DI48524": {
                        // Reached through its qualified namespace because no using directive above
                        // imports Module.SB2DI48524.
                        gp = new Module.SB2DI48524.UcDispSB2DI48524();
                    }
                    break;

                // Unknown names return at once, so no view model setup or Bind runs. The signal
                // overload then switches to its UcBaseSignal fallback.
                default: {
                        return null;
                    }
            }
            // The manager view models are set before Bind, so any code in Bind that reaches them
            // already finds them set; the module manager is set again once the option is bound,
            // which takes the option's snapshot.
            if (gp != null) {
                gp.GetViewModel().SetFunctionManagerViewModel(iFun, fvm);
                gp.GetViewModel().SetModuleManagerViewModel(mvm);
                gp.GetViewModel().SetMainPanleViewModel(pvm);
                gp.GetViewModel().Bind(iEle, opt);
                gp.GetViewModel().SetModuleManagerViewModel(mvm);
            }
            return gp;
        }

        /// <summary>
        /// Returns null for a null module or an unlisted status name; otherwise it returns a new
        /// view model constructed with the module. For a non-null module, GetStatusProperty() must
        /// return a non-null property with an Identifier, or the switch throws.
        /// </summary>
        public static StatusBaseViewModel GetStatusViewModel(IModule iMod) {
            if (iMod == null) {
                return null;
            }
            // Example: a module whose status property has system name "StatusDali2Gw" gets a new
            // PanelStatusDali2GwViewModel. "StatusLoraDevice" maps to LoraUwpaViewModel and
            // "StatusLoraSubmaster" to LoraUwpmViewModel.
            switch (iMod.GetStatusProperty().Identifier.SystemName) {
                case "StatusSmartDevice": {
                        return new SmartDeviceViewModel(iMod);
                    }

                case "StatusSmartSubmaster": {
                        return new SmartSubmasterViewModel(iMod);
                    }

                case "StatusLoraDevice": {
                        return new LoraUwpaViewModel(iMod);
                    }

                case "StatusLoraSubmaster": {
                        return new LoraUwpmViewModel(iMod);
                    }

                case "StatusWidupDevice": {
                        return new WidupDeviceViewModel(iMod);
                    }

                case "StatusWidupSubmaster": {
                        return new WidupSubmasterViewModel(iMod);
                    }

                case "StatusDctBus": {
                        return new DctBusViewModel(iMod);
                    }

                case "StatusDctDevice": {
                        return new DctDeviceViewModel(iMod);
                    }

                case "StatusDali2Gw": {
                        return new PanelStatusDali2GwViewModel(iMod);
                    }

                case "StatusDali2Gear": {
                        return new PanelStatusDali2GearViewModel(iMod);
                    }

                // An unlisted status name gives null, the same as a null module, so callers cannot
                // tell the two cases apart from the result.
                default: {
                        return null;
                    }
            }
        }
    }
}
