/*
 * Builds the Modbus gateway map. It turns a module's free signals and signal groups, and the
 * options of functions, into ModbusInfoObject registers grouped under a ModbusInfoProvider, then
 * hands the provider to the gateway singleton. Each provider and register is first filled with
 * defaults: function, SizeDynamic layout, data type and a localized or system label. It is then
 * overlaid with whatever user data the gateway has stored under its key. Callers supply ordinal
 * indices; BuidMapModule and AddGroupToMap hand them out from one running counter that the caller
 * threads through.
 */
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Groups;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using static FENTATIA.Model.GatewayModbus.RegEnum;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;
using static FENTATIA.Common.Used;

namespace FENTATIA.Model.GatewayModbus.Map
{
    /// <summary>
    /// Holds no fields of its own: all state lives in the objects passed in and in the gateway
    /// reached through the GatewayModbus property.
    /// </summary>
    public static class Map
    {
        //==================================================
        //  Build Map
        //==================================================
        public static void BuidMapModule( IModule iMod )
        {
            // A null module adds nothing to the map and registers no provider.
            if (iMod == null) return;
            // One counter numbers the provider, each free signal, each group and each group signal
            // in visiting order. For example, a module with 2 free signals and one group of 3
            // signals gets 0, then 1 and 2, then 3 for the group and 4 to 6 for its signals.
            var index = 0;
            // ParentMod is dereferenced without a check, so the module needs a parent for ParId to
            // be read.
            var grpM = new ModbusInfoProvider()
            {
                Index = index++,                                    // Index ordinale dell'oggetto
                NodeType = NodeType.MODULE,                         // Tipo oggetto
                Element = iMod,                                     // Riferimento all'oggetto se in memoria
                Id = iMod.UId,                                      // ID con cui è memorizzato nel DB
                ParId = iMod.ParentMod.UId,                         // ID parent con cui è memorizzato nel DB
                Name = iMod.Name,                                   // Nome del gruppo
                Path = iMod.Path                                    // Path completo del gruppo
            };
            // NetFamily
            var netFamily = iMod.NetFamily;
            // Recupera dati utente
            RecoveryModbusObjectUserData(grpM);
            // Aggiungi la lista dei segnali liberi
            foreach (var sig in iMod.SignalList)
            {
                // GetRegisterSignalValue sets neither Index nor NoteReference, so both are filled
                // here.
                var regSignal = GetRegisterSignalValue(sig.Value);
                // Only free signals get a note from ModuleNote, chosen from the signal as element
                // and the module's network family; signals inside groups keep the default note.
                regSignal.NoteReference = ModuleNote(regSignal.Element, netFamily);
                regSignal.Index = index++;
                grpM.Objects.Add(regSignal);
            }
            // Aggiungi la lista dei gruppi di segnali liberi
            foreach (var grp in iMod.GroupList)
            {
                // AddGroupToMap returns the next free index, which must be fed back in or later
                // groups would reuse numbers.
                index = AddGroupToMap(grpM, grp.Value, index);
                // Only one level of subgroups is visited, and subgroups go into the provider's
                // Groups list as siblings of their parent rather than inside it.
                foreach (var grpSub in grp.Value.GroupList)
                    index = AddGroupToMap(grpM, grpSub.Value, index);
            }
            // Add Module
            GatewayModbus.AddModbusProvider(grpM);
        }
        // Add Group
        public static int AddGroupToMap(ModbusInfoProvider grpM, IGroup g, int index)
        {
            // The group takes the incoming index and its signals the ones after it; its own Groups
            // list starts empty.
            var grp = new ModbusInfoGroup
            {
                Index = index++,                                    // Index ordinale dell'oggetto
                NodeType = NodeType.SIGGROUP,                       // Tipo oggetto
                Element = g,                                        // Riferimento all'oggetto se in memoria
                Id = g.UId,                                         // ID con cui è memorizzato nel DB
                ParId = g.ParentMod.UId,                            // ID parent con cui è memorizzato nel DB
                Name = g.Name,                                      // Nome del gruppo
                Path = g.Path,                                      // Path completo del gruppo,
                Groups = new List<ModbusInfoGroup>()
            };
            // Signals added here get no ModuleNote note, unlike the module's free signals.
            foreach (var sig in g.SignalList)
            {
                // GetRegisterSignalValue leaves Index unset, so it is filled from the running
                // counter here.
                var regSignal = GetRegisterSignalValue(sig.Value);
                regSignal.Index = index++;
                grp.Objects.Add(regSignal);
            }
            // Aggiungi gruppo
            grpM.Groups.Add(grp);
            // Returns one past the last index used: a group of 3 signals entered with 3 uses 3 to
            // 6 and returns 7.
            return index;
        }

        //==================================================
        //  Recovery data map user
        //==================================================
        public static void RecoveryModbusObjectUserData(ModbusInfoProvider mo)
        {
            // A null provider is ignored.
            if (mo == null) return;
            // Stored settings are looked up by the provider's Id turned into a string; when
            // nothing is stored, the values set by the caller stay.
            var data = GatewayModbus.GetModbusProviderData(mo.Id.ToString());
            if (data != null)
            {
                // Keeps the mapping mode plus both the AUTO and MANUAL addresses, so switching
                // mode does not lose the other address.
                mo.MapMode = data.MapMode;                      // Modo di mappatura
                mo.AddressAuto = data.RegAddressAuto;           // Indirizzo usato in modalità AUTO
                mo.AddressManual = data.RegAddressManual;       // Indirizzo usato in modalità MANUAL
                mo.SlaveAdddress = data.SlaveAdddress;          // Slave Modbus dell'oggetto
            }
            return;
        }
        public static void RecoveryModbusRegisterUserData(ModbusInfoObject mr)
        {
            // A null register is ignored.
            if (mr == null) return;
            // Registers are keyed by SysName, so any two registers built with the same SysName get
            // the same stored settings.
            var data = GatewayModbus.GetModbusObjectData(mr.SysName);
            if (data != null)
            {
                mr.DataTypeManual = data.DataTypeManual;
                // Overwrites the DataTypeUser default the builders derived from the layout, so a
                // stored choice wins over it.
                mr.DataTypeUser = data.DataTypeUser;
                // Published is stored as a number and cast back to PublishMode.
                mr.Published = (PublishMode)data.Published;
                mr.Address = data.Address;
                mr.VarName1 = data.VarName1;
                mr.VarName2 = data.VarName2;
                mr.VarName3 = data.VarName3;
            }
            return;
        }
        //==================================================
        //  Aggiunta tipi opzioni speciali alla mappa
        //==================================================
        public static void AddModbusObject(int index, ModbusInfoProvider grp, IElement iEle, FunctionOptionBase opt, IList<ModbusInfoObject> regs, bool unvis = false, bool isCommand = false)
        {
            // Set command
            foreach (var reg in regs) reg.IsCommand = isCommand;
            // The option's localization key gives the group name when present; otherwise its
            // system name is used.
            var nm = opt.LocalizationKey != null ? opt.LocalizationKey.Localize() : opt.Identifier.SystemName;
            // The option becomes an OPTION-type group marked multi-role, keyed by its parameter id
            // under the provider's Id; its Path joins the element's path and name with a space.
            var gr = new ModbusInfoGroup
            {
                Index = index,                                      // Index ordinale dell'oggetto
                IsOptMulti = true,                                  // Oggetto opzione multi ruolo
                NodeType = NodeType.OPTION,                         // Tipo oggetto
                Id = opt.ParameterId.Value,                         // ID con cui è memorizzato nel DB
                ParId = grp.Id,                                     // ID parent con cui è memorizzato nel DB
                Name = nm,                                          // Nome del gruppo
                Path = iEle.Path + " " + iEle.Name,                 // Path completo del gruppo,
                Objects = regs,                                     // lista degli oggetti ModbusInfoObject,
                IsNotVisible = unvis                                // Ocultamento oggetto
            };
            // Unlike the single-value overloads, this one adds to the provider's Groups, not to
            // its Objects.
            grp.Groups.Add(gr);
        }

        //==================================================
        //  Aggiunta oggetto tipo bool alla mappa
        //==================================================
        public static void AddModbusObject(int index, ModbusInfoProvider grp, IElement iEle, FunctionOptionBool opt, Fun fun, SizeDynamic sd, Note.Note.NoteEnum noteKey = Note.Note.NoteEnum.None, bool unvis = false, bool isEditable = true)
        {
            // Unlike the int and double overloads, Element is not set here, and iEle and sd are
            // not used. A register that is not editable is only read by the Modbus master.
            var reg = GetRegisterFromOptBool(opt, isEditable ? fun : Fun.REG_READ, noteKey);
            // The index comes from the caller; GetRegisterFromOptBool sets none.
            reg.Index = index;
            reg.NoteReference = noteKey;
            reg.IsNotVisible = unvis;
            grp.Objects.Add(reg);
        }
        //==================================================
        //  Aggiunta oggetto tipo int alla mappa
        //==================================================
        public static void AddModbusObject(int index, ModbusInfoProvider grp, IElement iEle, FunctionOptionInt opt, Fun fun, SizeDynamic sd, Note.Note.NoteEnum noteKey = Note.Note.NoteEnum.None, bool unvis = false, bool isCommand = false, bool isEditable = true)
        {
            // A register that is not editable is only read by the Modbus master.
            var reg = GetRegisterFromOptInt(opt, isEditable ? fun : Fun.REG_READ, sd, noteKey);
            reg.Index = index;
            reg.Element = iEle;
            reg.NoteReference = noteKey;
            reg.IsNotVisible = unvis;
            // Of the single-value overloads, only this int overload sets IsCommand; the bool,
            // double and RtcLocal ones leave it at its default.
            reg.IsCommand = isCommand;
            grp.Objects.Add(reg);
        }
        //==================================================
        //  Aggiunta oggetto tipo double alla mappa
        //==================================================
        public static void AddModbusObject(int index, ModbusInfoProvider grp, IElement iEle, FunctionOptionDouble opt, Fun fun, SizeDynamic sd, Note.Note.NoteEnum noteKey = Note.Note.NoteEnum.None, bool unvis = false)
        {
            // Unlike the bool and int overloads, fun is used as given: there is no isEditable
            // switch that forces read-only.
            var reg = GetRegisterFromOptDouble(opt, fun, sd, noteKey);
            reg.Index = index;
            reg.Element = iEle;
            reg.NoteReference = noteKey;
            reg.IsNotVisible = unvis;
            grp.Objects.Add(reg);
        }
        //==================================================
        //  Aggiunta oggetto tipo RtcLocal alla mappa
        //==================================================
        public static void AddModbusObject(int index, ModbusInfoProvider grp, IElement iEle, RtcActivities opt, Fun fun = Fun.REG_WRITE, Note.Note.NoteEnum noteKey = Note.Note.NoteEnum.None, bool unvis = false)
        {
            // Like a bool, an RtcLocal register has a fixed one-UINT layout; fun defaults to
            // REG_WRITE.
            var reg = GetRegisterFromOptRtcLocal(opt, fun, noteKey, unvis);
            reg.Index = index;
            reg.Element = iEle;
            reg.NoteReference = noteKey;
            reg.IsNotVisible = unvis;
            grp.Objects.Add(reg);
        }

        //==================================================
        //  Get register to mappa from opt
        //==================================================
        public static ModbusInfoObject GetRegisterFromOpt(int index, FunctionOptionBase opt, IAsset asset, string tag, Fun fun = Fun.REG_READ, SizeDynamic sd = null, Note.Note.NoteEnum note = Note.Note.NoteEnum.None, bool unvis = false, bool isEditable = true)
        {
            // A register that is not editable is only read by the Modbus master.
            if (!isEditable) fun = Fun.REG_READ;
            // Without a layout the register takes the one of its asset.
            sd ??= new SizeDynamic(asset);
            // SysName joins the parameter id and the asset name, so each asset of one option gets
            // its own user-data key; for example, id 42 with asset State gives "42.State".
            var regRead = new ModbusInfoObject
            {
                Index = index,
                AssetName = tag,
                SysName = opt.ParameterId.Value.ToString() + "." + asset.Name,
                Id = opt.ParameterId.Value,
                Label = asset.LocalizationKey != null ? asset.LocalizationKey.Localize() : asset.Name,
                Function = (int)fun,
                SizeInfo = sd,
                DataTypeUser = (int)sd.DataType,
                NoteReference = note,
                IsNotVisible = unvis
            };
            // Runs last so stored user settings override the defaults set just above.
            RecoveryModbusRegisterUserData(regRead);
            return regRead;
        }
        public static ModbusInfoObject GetRegisterFromOptInt(FunctionOptionInt opt, Fun fun, SizeDynamic sd, Note.Note.NoteEnum noteKey = Note.Note.NoteEnum.None, bool unvis = false)
        {
            // SysName is the parameter id alone, so every register built from the same option
            // shares one user-data key; size and data type come from the caller's sd.
            var regRead = new ModbusInfoObject
            {
                AssetName = opt.Identifier.SystemName,
                SysName = opt.ParameterId.Value.ToString(),
                Id = opt.ParameterId.Value,
                Label = opt.LocalizationKey != null ? opt.LocalizationKey.Localize() : opt.Identifier.SystemName,
                Function = (int)fun,
                SizeInfo = sd,
                DataTypeUser = (int)sd.DataType,
                 NoteReference = noteKey,
                IsNotVisible = unvis
            };
            RecoveryModbusRegisterUserData(regRead);
            return regRead;
        }
        public static ModbusInfoObject GetRegisterFromOptDouble(FunctionOptionDouble opt, Fun fun, SizeDynamic sd, Note.Note.NoteEnum noteKey = Note.Note.NoteEnum.None, bool unvis = false)
        {
            // Built like the int register: keyed by the parameter id alone, with size and data
            // type taken from sd.
            var regRead = new ModbusInfoObject
            {
                AssetName = opt.Identifier.SystemName,
                SysName = opt.ParameterId.Value.ToString(),
                Id = opt.ParameterId.Value,
                Label = opt.LocalizationKey != null ? opt.LocalizationKey.Localize() : opt.Identifier.SystemName,
                Function = (int)fun,
                SizeInfo = sd,
                DataTypeUser = (int)sd.DataType,
                 NoteReference = noteKey,
                IsNotVisible = unvis
            };
            RecoveryModbusRegisterUserData(regRead);
            return regRead;
        }
        public static ModbusInfoObject GetRegisterFromOptBool(FunctionOptionBool opt, Fun fun, Note.Note.NoteEnum noteKey = Note.Note.NoteEnum.None, bool unvis = false)
        {
            // A bool is mapped to one UINT register whatever the option holds; the caller passes
            // no layout.
            var regRead = new ModbusInfoObject
            {
                AssetName = opt.Identifier.SystemName,
                SysName = opt.ParameterId.Value.ToString(),
                Id = opt.ParameterId.Value,
                Label = opt.LocalizationKey != null ? opt.LocalizationKey.Localize() : opt.Identifier.SystemName,
                Function = (int)fun,
                SizeInfo = new SizeDynamic(DType.UINT, 1),
                DataTypeUser = (int)DType.UINT,
                NoteReference = noteKey,
                IsNotVisible = unvis
            };
            RecoveryModbusRegisterUserData(regRead);
            return regRead;
        }
        public static ModbusInfoObject GetRegisterFromOptRtcLocal(RtcActivities opt, Fun fun, Note.Note.NoteEnum noteKey = Note.Note.NoteEnum.None, bool unvis = false)
        {
            // Built the same way as the bool register, with one UINT of fixed layout.
            var regRead = new ModbusInfoObject
            {
                AssetName = opt.Identifier.SystemName,
                SysName = opt.ParameterId.Value.ToString(),
                Id = opt.ParameterId.Value,
                Label = opt.LocalizationKey != null ? opt.LocalizationKey.Localize() : opt.Identifier.SystemName,
                Function = (int)fun,
                SizeInfo = new SizeDynamic(DType.UINT, 1),
                DataTypeUser = (int)DType.UINT,
                 NoteReference = noteKey,
                IsNotVisible = unvis
            };
            RecoveryModbusRegisterUserData(regRead);
            return regRead;
        }

        //==================================================
        //  Get register to mappa from signal
        //==================================================
        public static ModbusInfoObject GetRegisterSignalValue(ISignal iSig, bool unvis = false)
        {
            // A signal is keyed by its UId, and its layout comes from the signal itself; its
            // function depends on its type flags and use status.
            var regRead = new ModbusInfoObject
            {
                AssetName = "Signal",
                Element = iSig,
                Id = iSig.UId,
                IsSignal = true,
                SignalUsed = iSig.GetUsedStatus(),
                SysName = iSig.UId.ToString(),
                Label = iSig.Name,
                Function = (int)GetSignalModbusFunction(iSig),
                SizeInfo = new SizeDynamic(iSig),
                IsNotVisible = unvis
            };
            // Set after the initializer because it reads SizeInfo, which that initializer has just
            // built; the recovery step that follows may still replace it.
            regRead.DataTypeUser = (int)regRead.SizeInfo.DataType;
            RecoveryModbusRegisterUserData(regRead);
            return regRead;
        }

        /// <summary>
        /// A signal with the DI or AI flag becomes REG_WRITE unless its use status includes
        /// INTERNALUSED; every other case is REG_READ. For example, a DI signal marked INTERNALUSED
        /// is REG_READ, and a signal with neither flag is REG_READ whatever its use.
        /// </summary>
        public static Fun GetSignalModbusFunction(ISignal iSig)
        {
            var flag = iSig.GetSignalProperty().TypeFlag.Value;
            // HasFlag matches any combination of type flags that contains DI or AI.
            if ((flag.HasFlag(SignalProperty.SignalTypeEnum.DI) || flag.HasFlag(SignalProperty.SignalTypeEnum.AI)))
            {
                if (!iSig.GetUsedStatus().HasFlag(UsedEnum.INTERNALUSED))
                    return Fun.REG_WRITE;
            }
            return Fun.REG_READ;
        }

        /// <summary>
        /// Picks the note for a register from its element's object type, but only for elements
        /// whose DefName is exactly "Diagnostic bits"; a null element or any other DefName gives
        /// None.
        /// </summary>
        public static Note.Note.NoteEnum ModuleNote(IElement regElement, NetworkFamilies famElement)
        {
            if (regElement != null && regElement.DefName == "Diagnostic bits")
            {
                // Status types listed under the same case share one note.
                switch (regElement.ObjectType)
                {
                    case ObjectTypes.ObjEnum.SH2MCG24Status:
                    case ObjectTypes.ObjEnum.SBP2MCG324Status:
                        return Note.Note.NoteEnum.SH2MCG24;
                    case ObjectTypes.ObjEnum.SH2WBU230NStatus:
                        return Note.Note.NoteEnum.SmartModuleGeneric;
                    case ObjectTypes.ObjEnum.SH2D500W1230Status:
                    case ObjectTypes.ObjEnum.SH2D500WE230Status:
                    case ObjectTypes.ObjEnum.SHJWD200WE115Status:
                    case ObjectTypes.ObjEnum.SHJWD200WE230Status:
                    case ObjectTypes.ObjEnum.SHJWD200WEBLS230Status:
                    case ObjectTypes.ObjEnum.SHJWD200WEWLS230Status:
                        return Note.Note.NoteEnum.SH2D500WXXX;
                    case ObjectTypes.ObjEnum.SH2RE16A2E230Status:
                        return Note.Note.NoteEnum.SH2RE16A2E230;
                    case ObjectTypes.ObjEnum.SBP2WREP230Status:
                        return Note.Note.NoteEnum.SBP2WREP230;
                    case ObjectTypes.ObjEnum.UWPMM1UL1XStatus:
                    case ObjectTypes.ObjEnum.UWPMM1UL2XStatus:
                        return Note.Note.NoteEnum.UWPMM1ULXX;
                    case ObjectTypes.ObjEnum.SHDWRE16AE230Status:
                    case ObjectTypes.ObjEnum.SHJWRE10AE115Status:
                    case ObjectTypes.ObjEnum.SHJWRE10AE230Status:
                    case ObjectTypes.ObjEnum.SHJWRE10AEBLS230Status:
                    case ObjectTypes.ObjEnum.SHJWRE10AEWLS230Status:
                        return Note.Note.NoteEnum.SHDWREXXXXXXX;
                    case ObjectTypes.ObjEnum.SHA4XWLS4Status:
                    case ObjectTypes.ObjEnum.SHE5XWLS4Status:
                    case ObjectTypes.ObjEnum.SHDWWISENStatus:
                    case ObjectTypes.ObjEnum.SHDWWISENIN1Status:
                    case ObjectTypes.ObjEnum.SHE5XWLS4WFTStatus:
                    case ObjectTypes.ObjEnum.SHE5XWLS4BFTStatus:
                    case ObjectTypes.ObjEnum.SHE5XWLS4BFStatus:
                    case ObjectTypes.ObjEnum.SHE5XWLS4WFStatus:
                        return Note.Note.NoteEnum.SHDWWISENXXXX;
                    case ObjectTypes.ObjEnum.SHJWEM16A230Status:
                        return Note.Note.NoteEnum.SHJWEM16A230;
                    case ObjectTypes.ObjEnum.SHJWINS04115Status:
                    case ObjectTypes.ObjEnum.SHJWINS04230Status:
                        return Note.Note.NoteEnum.SHJWINS04XXX;
                    case ObjectTypes.ObjEnum.SB2DALIT8230Status:
                        return Note.Note.NoteEnum.SB2DALIT8230;
                    default:
                        // Unlisted status types fall back to SmartModuleGeneric only on the
                        // SmartDupline family; otherwise the result is None.
                        if (famElement == NetworkFamilies.SmartDupline)
                            return Note.Note.NoteEnum.SmartModuleGeneric;
                        break;
                }
            }
            return Note.Note.NoteEnum.None;
        }

        //==================================================
        //  Property
        //==================================================
        private static IGatewayModbus GatewayModbus
        {
            // Resolves the gateway singleton on every access instead of caching it.
            get { return FENTATIA.Model.GatewayModbus.GatewayModbus.Instance; }
        }
    }
}
