/*
 * Builds the BACnet map tree that the gateway exposes: one provider node per module or alarm
 * function, holding object entries for signals and options, and group nodes for groups or option
 * bundles. Map.BuidMapModule walks a module's signals, then its groups and their direct subgroups.
 * MapFxAlarm.BuildMap lays out a fixed set of alarm options. Both number entries from a static
 * counter that is reset at the start of each build, then hand the finished provider to the gateway
 * singleton through AddBacnetProvider. Every object entry passes through
 * RecoveryBacnetObjectUserData, which lays settings saved in the gateway under the entry's KeyName
 * over the defaults, so changing how KeyName is formed changes which saved settings an entry picks
 * up.
 */
using System.Collections.Generic;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Groups;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.GatewayBacnet.Note;
using FENTATIA.Model.GatewayBacnet;
using static FENTATIA.Model.GatewayBacnet.BacEnum;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnAlarm;
using FENTATIA.Assets;
using NoteBac = FENTATIA.Model.GatewayBacnet.Note.Note.NoteBac;
using FENTATIA.ObjectModel.GatewayBacnet;

namespace FENTATIA.Model.GatewayBacnet.Map
{
    public static class Map
    {
        /// <summary>
        /// Running Index for the module being built. AddGroupToMap continues from where the
        /// module's own signals stopped: a module with 2 signals and one group with 3 numbers them
        /// 0, 1, then 2, 3, 4.
        /// </summary>
        private static int _index = 0;
        /// <summary>
        /// Returns without building when iMod is null. The module's own signals come first, then
        /// each group followed by its direct subgroups. Subgroups deeper than one level are not
        /// visited here.
        /// </summary>
        public static void BuidMapModule(IModule iMod)
        {
            if (iMod == null)
                return;
            // Reset so numbering starts at 0 on every module build, since the static counter keeps
            // its value from the previous call.
            _index = 0;

            // Root node for the module. ParId is read from ParentMod, so iMod.ParentMod must be
            // non-null here or the dereference throws.
            BacnetInfoProvider bacGrp = new BacnetInfoProvider()
            {
                NodeType=NodeType.Module,
                Element = iMod,
                Id=iMod.UId,
                ParId=iMod.ParentMod.UId,

                Name=iMod.Name,
                Path= iMod.Path,
                
            };
            // Read once and used only to pick notes for the module's own signals.
            NetworkFamilies networdkfam = iMod.NetFamily;
            RecoveryBacnetObjectUserData(bacGrp);
            foreach (var rr in iMod.SignalList)
            {
               
                // Post-increment gives this signal the current counter value and advances it for
                // the next entry.
                BacnetInfoObject reg = GetSignalBacnetObjextInfo(_index++, rr.Value);
                // Only module-level signals get a note here. Signals added through AddGroupToMap
                // get no note from this path.
                reg.NoteReference = ModuleNote(reg.Element,networdkfam);
                bacGrp.Objects.Add(reg);
            }
            foreach (var gg in iMod.GroupList)
            {
                AddGroupToMap(bacGrp, gg.Value);
                foreach (var sub in gg.Value.GroupList)
                {
                    // Subgroups are added as siblings of their parent group in the provider's
                    // Groups list, not nested inside it.
                    AddGroupToMap(bacGrp, sub.Value);
                }
            }

            // The provider is handed to the gateway only after all signals and groups are in
            // place.
            GatewayBacnet.AddBacnetProvider(bacGrp);
        }
        
        /// <summary>
        /// Creates a group node with one object per signal, numbered from the shared counter, and
        /// appends it to grpM.Groups. Its own Groups list starts empty and nothing is added to it
        /// here.
        /// </summary>
        public static void AddGroupToMap(BacnetInfoProvider grpM, IGroup g)
        {
            BacnetInfoGroup grp = new BacnetInfoGroup()
            {
                NodeType = NodeType.Group,
                Element = g,
                Id=g.UId,
                ParId=g.ParentMod.UId,

                Name=g.Name,
                Path=g.Path,
                Groups = new List<BacnetInfoGroup>()
            };

            foreach (var ss in g.SignalList)
            {
                BacnetInfoObject reg = GetSignalBacnetObjextInfo(_index++, ss.Value);
                grp.Objects.Add(reg);
            }
            grpM.Groups.Add(grp);
        }
        
        public static void RecoveryBacnetObjectUserData(BacnetInfoProvider mo)
        {
        }
        
        /// <summary>
        /// Copies settings stored in the gateway under mr.KeyName onto a freshly built entry. When
        /// nothing is stored, the entry keeps the defaults its builder gave it. A null entry is
        /// ignored.
        /// </summary>
        public static void RecoveryBacnetObjectUserData(BacnetInfoObject mr)
        {
            if (mr == null)
            {
                return;
            }

            BacnetDataObject prov = GatewayBacnet.GetBacnetObjectData(mr.KeyName);
            if (prov!=null)
            {
                mr.OverwriteBacnetObject = prov.OverwriteBacnetObject;
             
                mr.InstanceAuto = prov.InstanceAuto;
                mr.InstanceUser = prov.InstanceUser;
                mr.OverwriteInstance = prov.OverwriteInstance;

                mr.Priority = prov.Priority;
                // Every builder in this class assigns SizeInfo before calling here, and this line
                // depends on that order.
                mr.SizeInfo.CovEnable = prov.CovEnable;
                mr.SizeInfo.Cov = prov.Cov;
                // Runs after both CovEnable and Cov are copied, so it checks the restored pair
                // rather than the defaults.
                mr.SizeInfo.CheckCov(); //Controllo 

                mr.Published = prov.Published;
            }            
        }

        /// <summary>
        /// Adds an option bundle as an OptMulti group under grp, taking the already built entries
        /// in regs as its objects. The label prefers the option's localized text and falls back to
        /// its system name. Path is the element path, a space and the element name: path
        /// "Plant/Zone" with name "Alarm 1" gives "Plant/Zone Alarm 1".
        /// </summary>
        public static void AddBacnetObject(int index, BacnetInfoProvider grp, IElement iEle, FunctionOptionBase opt, IList<BacnetInfoObject> regs, bool unvis = false)
        {
            string nameop = opt.LocalizationKey != null ? opt.LocalizationKey.Localize() : opt.Identifier.SystemName;
            BacnetInfoGroup grp1 = new BacnetInfoGroup()
            {
                Index=index,
                IsOptMulti=true,
                NodeType=NodeType.OptMulti,
                Id=opt.ParameterId.Value,
                ParId = grp.Id,
                Name =nameop,
                Path=iEle.Path + " " + iEle.Name,
                Objects = regs,                
                IsNotVisible=unvis
            };
            grp.Groups.Add(grp1);
        }

        /// <summary>
        /// Builds one entry from a bool option through GetRegisterFromOptBool, sets its Index and
        /// visibility, and appends it directly to the provider's Objects. The int and double
        /// overloads below follow the same steps with their own builders.
        /// </summary>
        public static void AddBacnetObject(int index, Obj fun, BacnetInfoProvider grp, IElement iEle, FunctionOptionBool opt, SizeBac sd, NoteBac noteKey=NoteBac.None, bool unvis = false)
        {
            BacnetInfoObject reg = GetRegisterFromOptBool(opt, fun, sd,noteKey);
            // Set after the builder runs because the builders take no index.
            reg.Index = index;            
            reg.IsNotVisible = unvis;
            grp.Objects.Add(reg);
        }
        
        public static void AddBacnetObject(int index, Obj fun, BacnetInfoProvider grp, IElement iEle, FunctionOptionInt opt, SizeBac sd, NoteBac noteKey = NoteBac.None, bool unvis = false)
        {
            BacnetInfoObject reg = GetRegisterFromOptInt(opt, fun, sd, noteKey);
            reg.Index = index; 
            reg.IsNotVisible = unvis;
            grp.Objects.Add(reg);
        }
        
        public static void AddBacnetObject(int index, Obj fun, BacnetInfoProvider grp, IElement iEle, FunctionOptionDouble opt, SizeBac sd, NoteBac noteKey=NoteBac.None, bool unvis = false)
        {
            BacnetInfoObject reg = GetRegisterFromOptDouble(opt, fun, sd,noteKey);
            reg.Index = index;
            reg.IsNotVisible = unvis;
            grp.Objects.Add(reg);
        }

        /// <summary>
        /// Builds an entry for one asset inside a composite option. KeyName joins the parameter id
        /// and the asset name, so each asset of one option gets its own key: parameter 42 with
        /// asset "State" gives "42.State". The label prefers the asset's localized text, and tag is
        /// stored unchanged as AssetTag.
        /// </summary>
        public static BacnetInfoObject GetBacnetObjetFromOpt(int index, Obj fun, FunctionOptionBase opt, IAsset asset,SizeBac sd, string tag, NoteBac noteKey=NoteBac.None, bool unvis = false)
        {
            BacnetInfoObject reg = new BacnetInfoObject()
            {
                Index = index,
                Id = opt.ParameterId.Value,
                KeyName = opt.ParameterId.Value.ToString()+"."+asset.Name,
                AssetName = asset.Name,
                AssetTag = tag
            };
            reg.Label = asset.LocalizationKey != null ? asset.LocalizationKey.Localize() : asset.Name;
            reg.BacnetObject = fun;
            reg.IsNotVisible = unvis;
            reg.SizeInfo = sd;
            reg.NoteReference = noteKey;
            // Runs last so that saved settings override the defaults set above.
            RecoveryBacnetObjectUserData(reg);
            return reg;
        }
       
        /// <summary>
        /// Entry for a whole int option. KeyName is the bare parameter id with no asset suffix, and
        /// AssetTag is fixed to "val".
        /// </summary>
        public static BacnetInfoObject GetRegisterFromOptInt(FunctionOptionInt opt, Obj fun,SizeBac sd, NoteBac noteKey = NoteBac.None, bool unvis = false)
        {
            BacnetInfoObject reg = new BacnetInfoObject()
            {
                Id = opt.ParameterId.Value,
                KeyName = opt.ParameterId.Value.ToString(),
                AssetName = opt.Identifier.SystemName
            };
            reg.Label = opt.LocalizationKey != null ? opt.LocalizationKey.Localize() : opt.Identifier.SystemName;
            reg.BacnetObject = fun;
            reg.IsNotVisible = unvis;
            reg.SizeInfo = sd;
            reg.AssetTag = "val";
            reg.NoteReference = noteKey;
            RecoveryBacnetObjectUserData(reg);
            return reg;
        }

        /// <summary>
        /// Same layout as GetRegisterFromOptInt, for a double option.
        /// </summary>
        public static BacnetInfoObject GetRegisterFromOptDouble(FunctionOptionDouble opt, Obj fun, SizeBac sd, NoteBac noteKey = NoteBac.None, bool unvis = false)
        {
            BacnetInfoObject reg = new BacnetInfoObject()
            {
                Id = opt.ParameterId.Value,
                KeyName = opt.ParameterId.Value.ToString(),
                AssetName = opt.Identifier.SystemName
            };
            reg.Label = opt.LocalizationKey != null ? opt.LocalizationKey.Localize() : opt.Identifier.SystemName;
            reg.BacnetObject = fun;
            reg.IsNotVisible = unvis;
            reg.SizeInfo = sd;
            reg.AssetTag = "val";
            reg.NoteReference = noteKey;
            RecoveryBacnetObjectUserData(reg);
            return reg;
        }
       
        /// <summary>
        /// Same layout as GetRegisterFromOptInt, for a bool option.
        /// </summary>
        public static BacnetInfoObject GetRegisterFromOptBool(FunctionOptionBool opt, Obj fun, SizeBac sd, NoteBac noteKey = NoteBac.None, bool unvis = false)
        {
            BacnetInfoObject reg = new BacnetInfoObject()
            {
                Id = opt.ParameterId.Value,
                KeyName = opt.ParameterId.Value.ToString(),
                AssetName = opt.Identifier.SystemName
            };
            reg.Label = opt.LocalizationKey != null ? opt.LocalizationKey.Localize() : opt.Identifier.SystemName;
            reg.BacnetObject = fun;
            reg.IsNotVisible = unvis;
            reg.SizeInfo = sd;
            reg.AssetTag = "val";
            reg.NoteReference = noteKey;
            RecoveryBacnetObjectUserData(reg);
            return reg;
        }

        /// <summary>
        /// Entry for a signal, keyed by the signal's UId so that its saved settings follow the
        /// signal. The object type comes from the signal's type flags and the size info from the
        /// signal itself. IsSignal and SignalUsed set it apart from option entries.
        /// </summary>
        public static BacnetInfoObject GetSignalBacnetObjextInfo(int index, ISignal iSig, bool unvis = false)
        {
            BacnetInfoObject reg = new BacnetInfoObject()
            {
                Index = index
            };
            reg.Id = iSig.UId;
            reg.KeyName = iSig.UId.ToString();
            reg.AssetName = "Signal";
            reg.Label = iSig.Name;
            reg.Element = iSig;
            reg.IsSignal = true;
            reg.SignalUsed = iSig.GetUsedStatus();
            reg.AssetTag = "v";
            reg.BacnetObject = GetBacnetObjectTypeFromSignal(iSig);
            reg.SizeInfo = new SizeBac(iSig);
            reg.IsNotVisible = unvis;
            RecoveryBacnetObjectUserData(reg);
            return reg;
        }

        /// <summary>
        /// Flags are tested in a fixed order and the first match wins: a value carrying both
        /// BoolInput and FloatMem maps to BosInput. All four analog flags, inputs and outputs
        /// alike, map to AoiInput. A value with none of the listed flags falls back to AoiOutput.
        /// </summary>
        public static Obj GetBacnetObjectTypeFromSignal(ISignal iSig)
        {
            var signfp = iSig.GetSignalProperty();
            var sigType = signfp.TypeFlag.Value;

            if (sigType.HasFlag(FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty.SignalProperty.SignalTypeEnum.BoolInput) )
                return Obj.BosInput;
            if (sigType.HasFlag(FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty.SignalProperty.SignalTypeEnum.BoolOutput))
                return Obj.BosOutput;
            if (sigType.HasFlag(FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty.SignalProperty.SignalTypeEnum.DowlineAnlgInput)
                || sigType.HasFlag(FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty.SignalProperty.SignalTypeEnum.DowlineAnlgOutput)
                ||sigType.HasFlag(FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty.SignalProperty.SignalTypeEnum.AnlgInput)
                || sigType.HasFlag(FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty.SignalProperty.SignalTypeEnum.AnlgOutput))
                return Obj.AoiInput;
            if (sigType.HasFlag(FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty.SignalProperty.SignalTypeEnum.FloatMem))
                return Obj.AovMem;
            if (sigType.HasFlag(FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty.SignalProperty.SignalTypeEnum.DigitInput))
                return Obj.MsiInput;
            if (sigType.HasFlag(FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty.SignalProperty.SignalTypeEnum.BoolMem))
                return Obj.BosMem;
            return Obj.AoiOutput;
        }

        /// <summary>
        /// Picks the note for a module signal. Only an element whose DefName is exactly "Diagnostic
        /// bits" gets one, chosen by its ObjectType. An unlisted type still gets SmartModuleGeneric
        /// when the family is SmartDupline. A null element and every other case yield None.
        /// </summary>
        public static NoteBac ModuleNote(IElement regElement, NetworkFamilies famElement)
        {
            if (regElement != null)
                if (regElement.DefName == "Diagnostic bits")
                {
                    switch (regElement.ObjectType)
                    {
                        case ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2MCG24Status:
                        case ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SBP2MCG324Status:
                            return NoteBac.SH2MCG24;
                        case ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2WBU230NStatus:
                            return NoteBac.SmartModuleGeneric;
                        case ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2D500W1230Status:
                        case ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2D500WE230Status:
                        case ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHJWD200WE115Status:
                        case ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHJWD200WE230Status:
                        case ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHJWD200WEBLS230Status:
                        case ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHJWD200WEWLS230Status:
                            return NoteBac.SH2D500WXXX;
                        case ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2RE16A2E230Status:
                            return NoteBac.SH2RE16A2E230;
                        case ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SBP2WREP230Status:
                            return NoteBac.SBP2WREP230;
                        case ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.UWPMM1UL1XStatus:
                        case ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.UWPMM1UL2XStatus:
                            return NoteBac.UWPMM1ULXX;
                        case ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHDWRE16AE230Status:
                        case ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHJWRE10AE115Status:
                        case ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHJWRE10AE230Status:
                        case ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHJWRE10AEBLS230Status:
                        case ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHJWRE10AEWLS230Status:
                            return NoteBac.SHDWREXXXXXXX;
                        case ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHA4XWLS4Status:
                        case ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHE5XWLS4Status:
                        case ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHDWWISENStatus:
                        case ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHDWWISENIN1Status:
                        case ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHE5XWLS4WFTStatus:
                        case ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHE5XWLS4BFTStatus:
                        case ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHE5XWLS4BFStatus:
                        case ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHE5XWLS4WFStatus:
                            return NoteBac.SHDWWISENXXXX;
                        case ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHJWEM16A230Status:
                            return NoteBac.SHJWEM16A230;
                        case ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHJWINS04115Status:
                        case ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHJWINS04230Status:
                            return NoteBac.SHJWINS04XXX;
                        case ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Status:
                            return NoteBac.SB2DALIT8230;

                    }
                    // Reached only for diagnostic elements whose ObjectType matched no case above.
                    if (famElement == NetworkFamilies.SmartDupline)
                        return NoteBac.SmartModuleGeneric;
                }

            return NoteBac.None;
        }

        /// <summary>
        /// Resolves the gateway singleton on every access rather than caching it.
        /// </summary>
        private static IGatewayBacnet GatewayBacnet => FENTATIA.Model.GatewayBacnet.GatewayBacnet.Instance;
    }
    /// <summary>
    /// Counterpart of Map for alarm functions, with its own counter that is separate from Map's.
    /// </summary>
    public static class MapFxAlarm
    {
        private static int _index = 0;
        /// <summary>
        /// Does nothing unless fb is an FnAlarm. Indexes are handed out in call order, and C#
        /// evaluates arguments left to right, so the status group takes its index before
        /// GetRegisterStatus numbers its entries: provider 0, status group 1, status entries 2 to
        /// 9, Action 10, ResetTimer 11, SirenTimer 12, AutoReset 13, AutoSiren 14.
        /// </summary>
        public static  void BuildMap(FnBase fb)
        {
            FnAlarm fxAlarm = fb as FnAlarm;
            if (fxAlarm == null)
                return;
            _index = 0;

            BacnetInfoProvider grp = new BacnetInfoProvider()
            {
                Index=_index++,
                NodeType = NodeType.FuncAlarm,
                Element=fxAlarm.RawFunction,
                
                Id=fxAlarm.RawFunction.UId,
                ParId=fxAlarm.RawFunction.ParentMod.UId,

                Name=fxAlarm.RawFunction.Name,
                Path=fxAlarm.RawFunction.Path
                
            };

            Map.RecoveryBacnetObjectUserData(grp);

            // Status is a composite option, so it becomes its own group of eight per-asset entries
            // instead of a single object.
            Map.AddBacnetObject(_index++, grp, fxAlarm.RawFunction, fxAlarm.Status, GetRegisterStatus(fxAlarm.Status));
            // Action carries the FxAlarmAction note, while the other plain options here carry
            // none.
            Map.AddBacnetObject(_index++, Obj.BosMem, grp, fxAlarm.RawFunction, fxAlarm.Action,new SizeBac(fxAlarm.Action.Content),NoteBac.FxAlarmAction);
            Map.AddBacnetObject(_index++, Obj.AoiOutput, grp, fxAlarm.RawFunction, fxAlarm.ResetTimer, new SizeBac(fxAlarm.ResetTimer.Content));
            Map.AddBacnetObject(_index++, Obj.AoiOutput, grp, fxAlarm.RawFunction, fxAlarm.SirenTimer, new SizeBac(fxAlarm.SirenTimer.Content));
            Map.AddBacnetObject(_index++, Obj.BosOutput, grp, fxAlarm.RawFunction, fxAlarm.AutoReset, new SizeBac(fxAlarm.AutoReset.Content));
            Map.AddBacnetObject(_index++, Obj.BosOutput, grp, fxAlarm.RawFunction, fxAlarm.AutoSiren, new SizeBac(fxAlarm.AutoSiren.Content));

            GatewayBacnet.AddBacnetProvider(grp);
        }

        /// <summary>
        /// Builds one entry per status asset, each with its object type and a short AssetTag; the
        /// state, flags and lamp entries also get a note. It draws from the shared counter, so it
        /// must only run while BuildMap is numbering.
        /// </summary>
        private static IList<BacnetInfoObject> GetRegisterStatus(AlarmStatus s)
        {
            IList<BacnetInfoObject> lst = new List<BacnetInfoObject>()
            {
                Map.GetBacnetObjetFromOpt(_index++,Obj.MsiInput,s,s.State,new SizeBac(s.State),"s",NoteBac.FxAlarmState),
                Map.GetBacnetObjetFromOpt(_index++,Obj.MsiOutput,s,s.Flags,new SizeBac(s.Flags),"f",NoteBac.FxAlarmFlag),
                Map.GetBacnetObjetFromOpt(_index++,Obj.AoiInput,s,s.TimerReset,new SizeBac(s.TimerReset),"tr"),
                Map.GetBacnetObjetFromOpt(_index++,Obj.AoiInput,s,s.TimerSiren,new SizeBac(s.TimerSiren),"ts"),
                Map.GetBacnetObjetFromOpt(_index++,Obj.MsiInput,s,s.Lamp,new SizeBac(s.Lamp),"l",NoteBac.FxAlarmLamp),
                Map.GetBacnetObjetFromOpt(_index++,Obj.AoiInput,s,s.UtcAlarmOn,new SizeBac(s.UtcAlarmOn),"un"),
                Map.GetBacnetObjetFromOpt(_index++,Obj.AoiInput,s,s.UtcAlarmOff,new SizeBac(s.UtcAlarmOff),"uf"),
                Map.GetBacnetObjetFromOpt(_index++,Obj.AoiInput,s,s.UtcAlarmAck,new SizeBac(s.UtcAlarmAck),"ua")
            };
            return lst;
        }

        private static IGatewayBacnet GatewayBacnet => FENTATIA.Model.GatewayBacnet.GatewayBacnet.Instance;
    }
}
