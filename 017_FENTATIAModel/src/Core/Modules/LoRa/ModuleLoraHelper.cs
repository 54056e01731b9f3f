/*
 * Copies a LoraDevice description onto a module's UwpA global property and signals, and compares
 * the two. CreateSignalFromLoraDevice fills the property and adds one signal per variable whose
 * label maps to an object type other than Default. UpdateModuleAndGetSignalsToBeRemoved does the
 * same, but reuses existing signals matched by object type and returns those no variable claimed.
 * GetChanges writes nothing itself and returns one text line per mismatch, applying the same
 * GetIntFromTxt and GetLogSettings conversions the writers use. Object type lookups and signal
 * labelling go through the LoraManager singleton.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Assets;
using static FENTATIA.Common.LogSignal;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Lora;
using FENTATIA.Model.Lora.LoRaObjects;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.OptionModels.Modules.Lora.UwpA;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Lora;

namespace FENTATIA.Model.Core.Modules.Lora
{
    public static class ModuleLoraHelper
    {
        //=============================================================================
        public static void CreateSignalFromLoraDevice(LoraDevice lora, IModule iMod)
        {
            // If the device or the module is null, the method returns without changing anything.
            if(lora is null || iMod is null)
            {
                return;
            }

            // Only a module whose global property is a UwpA receives device settings. Any other
            // module is left untouched.
            if (iMod.GetGlobalProperty() is not UwpA uwpA)
            {
                return;
            }

            uwpA.UcsName.Value = lora.Name;
            uwpA.DevEui.Value = lora.DevEUI;
            uwpA.AppEui.Value = lora.AppEUI;
            // DevAddr, Context and DataRate arrive as text and are stored as ints through
            // GetIntFromTxt, so a null, empty or non-numeric value becomes -1. A null TimeInterval
            // is stored as 0.
            uwpA.DevAddr.Value = GetIntFromTxt(lora.DevAddr);
            uwpA.AppKey.Value = lora.AppKey;
            uwpA.AppSKey.Value = lora.AppSKey;
            uwpA.NwkSKey.Value = lora.NwkSKey;
            uwpA.Context.Value = GetIntFromTxt(lora.Context);
            uwpA.DataRate.Value = GetIntFromTxt(lora.DataRate);
            uwpA.TimeInterval.Value = lora.TimeInterval ?? 0;
            uwpA.JoinType.Value = lora.JoinType;
            uwpA.Region.Value = lora.Region;
            // Each variable whose label maps to an object type gets a newly created signal, with
            // temp set to true and the LoraSignal argument.
            foreach (var loraVar in lora.Variables)
            {
                var objLora = LoraManager.GetObjEnumFromLoraVarKey(loraVar.Label);

                // A label that maps to Default has no known object type, so the variable is
                // skipped and no signal is made for it.
                if(objLora == ObjectTypes.ObjEnum.Default)
                {
                    continue;
                }

                var s = ModuleHelper.CreateModuleSignal(iMod, true, objLora, "LoraSignal");

                LoraManager.SetLabelUnitAndResolution(loraVar, s, objLora);

                // Sampling flags become log settings. For example, Inst|Max becomes
                // LogInst|LogMax.
                s.GetSignalProperty().LogSetting.Value = GetLogSettings(loraVar.Sampling);
                // The per-variable fields are filled only when the advanced property is a
                // LoraSignal. Otherwise the signal keeps just its log setting.
                if(s.GetSignalAdvanceProperty() is LoraSignal sigAdv)
                {
                    sigAdv.VarKey.Value = loraVar.Label;

                    // Each header text goes through GetIntFromTxt, so a missing header is stored
                    // as -1.
                    sigAdv.HeaderIns.Value = GetIntFromTxt(loraVar.HeaderInst);
                    sigAdv.HeaderAvg.Value = GetIntFromTxt(loraVar.HeaderAvg);
                    sigAdv.HeaderMin.Value = GetIntFromTxt(loraVar.HeaderMin);
                    sigAdv.HeaderMax.Value = GetIntFromTxt(loraVar.HeaderMax);
                    sigAdv.HeaderCnt.Value = GetIntFromTxt(loraVar.HeaderCounter);
                    
                    sigAdv.DataType.Value = loraVar.Format;
                    // A null multiplier is stored as 1.0, the same default that GetChanges
                    // compares against.
                    sigAdv.Multiplier.Value = loraVar.Multiplier ?? 1.0;
                }
            }
        }
        //=============================================================================
        private static LogSignalSettings GetLogSettings(SamplingTypeEnum samp)
        {
            // Maps each SamplingTypeEnum flag to its LogSignalSettings counterpart one test at a
            // time, so the two enums need not share bit values. An input with none of these flags
            // gives None. For example, Avg|Counter passes the second and last tests and yields
            // LogAvg|LogCounter.
            LogSignalSettings s = LogSignalSettings.None;

            if ((samp & SamplingTypeEnum.Inst) == SamplingTypeEnum.Inst)
            {
                s |= LogSignalSettings.LogInst;
            }
            if ((samp & SamplingTypeEnum.Avg) == SamplingTypeEnum.Avg)
            {
                s |= LogSignalSettings.LogAvg;
            }
            if ((samp & SamplingTypeEnum.Min) == SamplingTypeEnum.Min)
            {
                s |= LogSignalSettings.LogMin;
            }
            if ((samp & SamplingTypeEnum.Max) == SamplingTypeEnum.Max)
            {
                s |= LogSignalSettings.LogMax;
            }
            if ((samp & SamplingTypeEnum.Counter) == SamplingTypeEnum.Counter)
            {
                s |= LogSignalSettings.LogCounter;
            }

            return s;
        }
        //=============================================================================
        private static int GetIntFromTxt(string txt)
        {
            // -1 is the marker for missing or unparsable text: null, "" and "12a" all give -1,
            // while "42" gives 42. A text of "-1" therefore looks the same as a missing value.
            if(string.IsNullOrEmpty(txt))
            {
                return -1;
            }
            return int.TryParse(txt, out var res) ? res : -1;
        }
        //=============================================================================
        public static IList<ISignal> UpdateModuleAndGetSignalsToBeRemoved(LoraDevice lora, IModule iMod)
        {
            // An empty list, returned when an argument is null or the module has no UwpA property,
            // leaves the caller nothing to remove.
            List<ISignal> rem = new List<ISignal>();
            if (lora is null || iMod is null)
            {
                return rem;
            }

            if (iMod.GetGlobalProperty() is not UwpA uwpA)
            {
                return rem;
            }

            // The global property fields are overwritten exactly as in CreateSignalFromLoraDevice.
            uwpA.UcsName.Value = lora.Name;
            uwpA.DevEui.Value = lora.DevEUI;
            uwpA.AppEui.Value = lora.AppEUI;
            uwpA.DevAddr.Value = GetIntFromTxt(lora.DevAddr);
            uwpA.AppKey.Value = lora.AppKey;
            uwpA.AppSKey.Value = lora.AppSKey;
            uwpA.NwkSKey.Value = lora.NwkSKey;
            uwpA.Context.Value = GetIntFromTxt(lora.Context);
            uwpA.DataRate.Value = GetIntFromTxt(lora.DataRate);
            uwpA.TimeInterval.Value = lora.TimeInterval ?? 0;
            uwpA.JoinType.Value = lora.JoinType;
            uwpA.Region.Value = lora.Region;

            // rem starts as a copy of every signal on the module. Each variable that finds its
            // signal takes it out of the list, so whatever remains at the end is returned.
            // Removing items from this copy leaves SignalList itself intact.
            rem = iMod.SignalList.Select(o => o.Value).ToList();

            foreach (var loraVar in lora.Variables)
            {
                var objLora = LoraManager.GetObjEnumFromLoraVarKey(loraVar.Label);

                if (objLora == ObjectTypes.ObjEnum.Default)
                {
                    continue;
                }

                // Matching is by object type alone and takes the first hit. Because each match is
                // then removed from rem, a second variable with the same object type won't find it
                // and gets a new signal instead.
                var s = rem.FirstOrDefault(o => o.ObjectType == objLora);

                // Only new signals get their label, unit and resolution from the variable. Reused
                // signals keep the ones they already have.
                if(s == null)
                {
                    s = ModuleHelper.CreateModuleSignal(iMod, true, objLora, "LoraSignal");
                    LoraManager.SetLabelUnitAndResolution(loraVar, s, objLora);
                }
                else
                {
                    rem.Remove(s);
                }

                // The log setting and the LoraSignal fields are rewritten for both new and reused
                // signals.
                s.GetSignalProperty().LogSetting.Value = GetLogSettings(loraVar.Sampling);
                if (s.GetSignalAdvanceProperty() is LoraSignal sigAdv)
                {
                    sigAdv.VarKey.Value = loraVar.Label;

                    sigAdv.HeaderIns.Value = GetIntFromTxt(loraVar.HeaderInst);
                    sigAdv.HeaderAvg.Value = GetIntFromTxt(loraVar.HeaderAvg);
                    sigAdv.HeaderMin.Value = GetIntFromTxt(loraVar.HeaderMin);
                    sigAdv.HeaderMax.Value = GetIntFromTxt(loraVar.HeaderMax);
                    sigAdv.HeaderCnt.Value = GetIntFromTxt(loraVar.HeaderCounter);

                    sigAdv.DataType.Value = loraVar.Format;
                    sigAdv.Multiplier.Value = loraVar.Multiplier ?? 1.0;
                }
            }

            // The returned signals are still on the module. This method creates and updates
            // signals but does not remove any.
            return rem;
        }
        //=============================================================================
        public static IList<string> GetChanges(LoraDevice lora, IModule iMod)
        {
            // Each mismatch adds one fixed message. The list is also returned empty when an
            // argument is null or the module has no UwpA property.
            IList<string> uLst = new List<string>();
            if (lora is null || iMod is null)
            {
                return uLst;
            }

            if (iMod.GetGlobalProperty() is not UwpA uwpA)
            {
                return uLst;
            }

            if (uwpA.UcsName.Value != lora.Name)
            {
                uLst.Add("Ucs name is different");
            }

            if (uwpA.DevEui.Value != lora.DevEUI)
            {
                uLst.Add("DevEui is different");
            }

            if (uwpA.AppEui.Value != lora.AppEUI)
            {
                uLst.Add("AppEui is different");
            }

            // Text fields are converted with GetIntFromTxt before comparing, the same way they
            // were stored. For example, a DevAddr of "" matches a stored -1.
            if (uwpA.DevAddr.Value != GetIntFromTxt(lora.DevAddr))
            {
                uLst.Add("DevAddr is different");
            }

            if (uwpA.AppKey.Value != lora.AppKey)
            {
                uLst.Add("AppKey is different");
            }
            if (uwpA.AppSKey.Value != lora.AppSKey)
            {
                uLst.Add("AppSKey is different");
            }
            if (uwpA.NwkSKey.Value != lora.NwkSKey)
            {
                uLst.Add("NwkSKey is different");
            }

            if (uwpA.Context.Value != GetIntFromTxt(lora.Context))
            {
                uLst.Add("Context is different");
            }

            if (uwpA.DataRate.Value != GetIntFromTxt(lora.DataRate))
            {
                uLst.Add("DataRate is different");
            }

            // A null TimeInterval is compared as 0, the value the writers store for it.
            if (uwpA.TimeInterval.Value != (lora.TimeInterval ?? 0))
            {
                uLst.Add("TimeInterval is different");
            }

            if (uwpA.JoinType.Value != lora.JoinType)
            {
                uLst.Add("JoinType is different");
            }
            if (uwpA.Region.Value != lora.Region)
            {
                uLst.Add("Region is different");
            }

            // lstSig is a working copy of the module's signals. Matched signals are removed as
            // variables are checked, and anything left at the end is reported.
            var lstSig = iMod.SignalList.Select(o => o.Value).ToList();

            // The LoraUwpAStatus signal is taken out first so that it is not counted among the
            // leftover signals.
            var s = lstSig.FirstOrDefault(o => o.ObjectType == ObjectTypes.ObjEnum.LoraUwpAStatus);
            if(s != null)
            {
                lstSig.Remove(s);
            }

            foreach (var loraVar in lora.Variables)
            {
                var objLora = LoraManager.GetObjEnumFromLoraVarKey(loraVar.Label);

                if (objLora == ObjectTypes.ObjEnum.Default)
                {
                    continue;
                }

                // The first signal of the mapped object type is taken and then removed, so signals
                // sharing an object type are matched one per variable.
                s = lstSig.FirstOrDefault(o => o.ObjectType == objLora);

                // A missing signal, or a missing LoraSignal property, ends the checks for that
                // variable after a single message.
                if (s is null)
                {
                    uLst.Add("Signal do not exist");
                    continue;
                }

                lstSig.Remove(s);

                if (s.GetSignalAdvanceProperty() is not LoraSignal sigAdv)
                {
                    uLst.Add("Signal property do not exist");
                    continue;
                }


                // The comparison goes through GetLogSettings, so only the sampling flags it maps
                // affect the result.
                if(s.GetSignalProperty().LogSetting.Value != GetLogSettings(loraVar.Sampling))
                {
                    uLst.Add("Signal value types does not match");
                }

                if (loraVar.Format != sigAdv.DataType.Value)
                {
                    uLst.Add("Signal DataType does not match");
                }

                // A null multiplier is compared as 1.0, the default the writers store. The
                // comparison uses exact floating-point equality.
                if ((loraVar.Multiplier??1.0) != sigAdv.Multiplier.Value)
                {
                    uLst.Add("Signal Multiplier does not match");
                }
            }

            // Any number of unmatched signals adds only one message.
            if(lstSig.Any())
            {
                uLst.Add("Some signals are not present in the new module");
            }


            return uLst;
        }
        //=============================================================================
        private static ILoraManager LoraManager => FENTATIA.Model.Lora.LoraManager.Instance;
        //=============================================================================
    }
}
