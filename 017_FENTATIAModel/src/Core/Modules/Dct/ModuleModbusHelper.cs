/*
 * Turns Modbus driver groups into project groups and signals. BuildGroupAndSignals creates a group
 * under a provider and maps each real driver variable to a typed signal. It remaps off-phase
 * electric variables to the group's phase and expands bit-mode variables into a hidden parent plus
 * one child signal per flagged bit. It then recurses into driver sub-groups.
 * BuildGroupAndSignalsFromTemplate finds the driver group a template came from and rebuilds it as
 * a clone.
 */
using FENTATIA.Model.Common;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Core.Groups;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.ModbusDrivers;
using FENTATIA.Model.Project;
using FENTATIA.Model.ToolBehaviour.Tags;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.WorkSpace;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.ObjectModel.OptionModels.Signals;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
using FENTATIA.Model.Core.Modules;

namespace FENTATIA.Model.Core.Modules.Dct

{
    public class BuildGroupResult
    {
        public BuildGroupResult(IGroup iGrp, int index)
        {
            Group = iGrp;
            Index = index;
        }
        public IGroup Group { get; internal set; }
        public int Index { get; internal set; }
    }
    public static class ModuleModbusHelper
    {
        /// <summary>
        /// Returns null when the group property cannot be created; tmpId is passed to the group
        /// creation, and clone only changes the template mode.
        /// </summary>
        public static IGroup BuildGroupAndSignals(DriverGroup group, bool? temp, ISignalProvider iProv, IModule iMod, int tmpId, bool clone=false)
        {
            var iGrp = ModuleHelper.CreateGroupProperty(iMod, iProv, temp, ObjectTypes.ObjEnum.GroupLoad, group.Name, group.IdDriverGroup, group.PhaseId, group.GroupType, tmpId, group.Enable);
            if (iGrp == null) return null;

            iGrp.DriverGroup = group;

            //Translate the template Mode from Driver to SW
            int tmpMode = 0;
            // Template mode is 0 for a non-template group and 1 or 2 for an offset or other
            // template. Cloning turns these into 3 or 4, so a cloned offset template gets 3.
            if (group.IsGroupTemplate)
            {
                if (clone)
                    tmpMode = group.IsTemplateOffset ? 3 : 4;
                else
                    tmpMode = group.IsTemplateOffset ? 1 : 2;
            }
            iGrp.GetGroupProperty().TmpMode.Value = tmpMode;


            var lauSigs = group.VarList.Where(o => o.NotReal == false);
            int index = 0;
            // The group's phase, read after creation, is the phase that off-phase electric
            // variables are remapped to.
            int fatherPhId = iGrp.GetGroupProperty().Phase.Value;
            // True only when the meter's driver item comes from the database; any null link in the
            // chain makes it false.
            bool IsFromDbXml = iMod.Meter?.DriverInfo?.DriverItem?.Source == DriverSource.Db;

            foreach (var sig in lauSigs)
            {
                // Database drivers use FuncR except in output groups; every other case uses
                // FuncRForView, and the choice drives the object type lookup.
                var fr = IsFromDbXml && !group.IsOutputGroup ? sig.FuncR : sig.FuncRForView;
                var t = ObjectTypeManager.Instance.GetObjectTypeFromDctVarName(sig.Name, fr);
                // Variables that map to Default create no signal and use no index, so signal
                // indexes stay consecutive.
                if (t != ObjectTypes.ObjEnum.Default)
                {
                    string swType = "";
                    if (t == ObjectTypes.ObjEnum.DctFastInput)
                    {
                        // Only fast inputs get a switch type; other signals pass an empty one.
                        swType = "StdSwitchPush";
                    }

                    var iSig = ModuleHelper.CreateModuleSignalDct(iMod, temp, t, index++, iGrp, sig.PhaseId, swType);
                    ModuleHelper.SetSignalDefaultFromDriver(iSig, sig);


                    #region TEMPLATE MANAGEMENT
                    // An electric variable whose phase differs from the group's is switched to the
                    // single-phase equivalent for the group phase. Its identifier and its var
                    // name, type and index come from the first mode of that object type.
                    if (sig.PhaseId != fatherPhId && sig.VarFamily == VariableFamilyEnum.Electric)
                    {
                        var varName = DctVarHelper.GetEquivalentMonophase(iSig.GetIdentifier(), fatherPhId);
                        var objType = ObjectTypeManager.Instance.GetObjectTypeFromDctVarName(varName, GroupType.Normal);
                        var objInfo = ObjectTypeManager.Instance.GetObjectTypeInfo((int)objType);
                        if (objInfo != null)
                        {
                            iSig.SetIdentifier(objInfo.Identity);
                            iSig.GetSignalProperty().PhaseId.Value = fatherPhId;
                            iSig.GetSignalProperty().VarName.Value = objInfo.ObjecModes[0].sigProp.SignalVarName;
                            iSig.GetSignalProperty().VarType.Value = objInfo.ObjecModes[0].sigProp.SignalVarType;
                            iSig.GetSignalProperty().VarIndex.Value = objInfo.ObjecModes[0].sigProp.SignalVarIndex;
                            var defName = ObjectTypeManager.Instance.GetDefaultNameFromVarNameVarType(iSig.GetSignalProperty().VarName.Value, iSig.GetSignalProperty().VarType.Value, iSig.GetSignalProperty().VarIndex.Value);
                            // The default name is rebuilt from the new var data, and then Name is
                            // set back to the driver label.
                            iSig.UpdateDefaultName(defName, true);
                            iSig.Name = sig.Label; //Keep the Original Label forcing the name manually.
                        }
                    }
                    #endregion TEMPLATE MANAGEMENT

                    IGroup iGrpBit = null;
                    if (sig.IsBitMode)
                    {
                        // Output or input is first judged from the view read function, and for
                        // database drivers the group's output flag overrides it.
                        bool isOut = ((sig.FuncRForView == MODBUS_READ_FN.READWRITE_HOLDING_REGISTERS) || (sig.FuncRForView == MODBUS_READ_FN.InputWrite));
                        bool toConsider = IsFromDbXml;
                        if (toConsider)
                            isOut = group.IsOutputGroup;

                        iSig.GetSignalProperty().Resolution.Value = FENTATIA.Common.Resolution.ResolutionEnum.Dp0;

                        // Labels are collected for every bit, including bits that make no signal,
                        // and are handed to the parent signal after the loop. A repeated bit
                        // number makes Dictionary.Add throw.
                        var bitLabel = new Dictionary<int, string>();
                        int numOfObject = 0;
                        foreach (var bit in sig.BitModeList)
                        {
                            bitLabel.Add(bit.Bit, bit.Name);
                            if (bit.MakeSignal)
                            {
                                // A bit of 64 or more stops the whole loop, so later bits get
                                // neither a label nor a signal.
                                if (bit.Bit >= 64)
                                {
                                    break;
                                }

                                // The bits sub-group is created on the first bit that makes a
                                // signal, so a variable with no such bit gets none. Its id is the
                                // negated object type of the parent signal.
                                if (iGrpBit == null)
                                {
                                    int id = -(int)iSig.ObjectType;
                                    var gType = isOut ? GroupType.Multi : GroupType.MultiIn;
                                    iGrpBit = ModuleHelper.CreateGroupProperty(iMod, iGrp, temp, ObjectTypes.ObjEnum.GroupLoad, $"{iSig.Name} Bits", id, -1, gType, 0, true);
                                    if (iGrpBit == null)
                                    {
                                        // If the sub-group cannot be created, no bit signals are
                                        // made and the remaining labels are not collected.
                                        break;
                                    }
                                    if(toConsider && !isOut)
                                    {
                                        iSig.GetSignalProperty().SigClass.Value = (int)SignalProperty.AnalogSignalClassEnum.CursorBit;
                                    }
                                }

                                int iOt = (int)ObjectTypes.ObjEnum.DctOutDig01;
                                if (!isOut)
                                {
                                    iOt = (int)ObjectTypes.ObjEnum.DctInDig01;
                                }
                                // Bit signal types are offsets from the first digital type, so bit
                                // 3 of an input variable gives DctInDig01 + 3.
                                var sigType = (ObjectTypes.ObjEnum)(iOt + bit.Bit);

                                // numOfObject rises only for created bit signals, so the values
                                // passed run 0, 1, 2 whatever gaps the bit numbers have.
                                ISignal iSigB;
                                if (toConsider)
                                {
                                    iSigB = ModuleHelper.CreateModuleSignal(iMod, temp, sigType, "StdSwitchPush", iGrpBit, 1, numOfObject++);
                                    iSigB.GetSignalProperty().SigClass.Value = isOut ? (int)SignalProperty.BinarySignalClassEnum.OutDigital: (int)SignalProperty.BinarySignalClassEnum.SwitchFromBit;
                                    iSigB.PropName.DefName.Value = bit.Name;
                                    var n = ObjectTypeManager.Instance.GetDefaultNameFromElement(iSigB);
                                    // Database bit signals are named as the default name followed
                                    // by the bit name in brackets: a default "Switch 1" with bit
                                    // "Alarm" gives "Switch 1 (Alarm)".
                                    iSigB.PropName.Name.Value = $"{n} ({bit.Name})";
                                    iSigB.UpdateDefaultName(iSigB.PropName.Name.Value, true);
                                }
                                else
                                {
                                    iSigB = ModuleHelper.CreateModuleSignal(iMod, temp, sigType, "SimplePush", iGrpBit, 1, numOfObject++);
                                    if (!isOut)
                                    {
                                        iSigB.GetSignalProperty().SigClass.Value = (int)SignalProperty.BinarySignalClassEnum.PushButtMom;
                                    }
                                    else
                                    {
                                        iSigB.GetSignalProperty().SigClass.Value = (int)SignalProperty.BinarySignalClassEnum.OutDigital;
                                    }
                                    iSigB.PropName.DefName.Value = bit.Name;
                                    iSigB.PropName.Name.Value = bit.Name;
                                    iSigB.UpdateDefaultName(bit.Name, true);
                                }
                                iSigB.GetSignalProperty().VarName.Value = iSigB.GetSignalProperty().DctVarName.Value = isOut ? "OutDig" : "Switch";
                                iSigB.GetSignalProperty().StateLabel.States.Clear();
                                // State 0 shows the bit's off label and state 1 its on label,
                                // replacing any earlier states.
                                iSigB.GetSignalProperty().StateLabel.States.Add(new FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty.SpecificAsset.MultistateItem(0, bit.LabelOff, false));
                                iSigB.GetSignalProperty().StateLabel.States.Add(new FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty.SpecificAsset.MultistateItem(1, bit.LabelOn, false));
                                // Each bit signal points back to its parent by UId and keeps its
                                // bit number in BitMask.
                                iSigB.GetSignalProperty().IdRef.Value = iSig.UId;
                                iSigB.GetSignalProperty().BitMask.Value = bit.Bit;
                            }
                        }
                        iSig.PropName.BitLabel.AddBitMap(bitLabel);
                       

                        // The bit-mode parent is hidden outside debug mode, even when no bit
                        // signal was made.
                        if(!WorkSpace1.CmdDebugMode)
                        {
                            iSig.Visibility = FENTATIA.Model.Common.Visibilities.HiddenToTheUser;
                        }
                        else
                        {
                            iSig.Visibility = FENTATIA.Model.Common.Visibilities.Visible;
                        }

                        var optProp = iSig.GetSignalProperty();
                        if(optProp != null)
                        {
                            optProp.EnableRealTime.Value = true;
                        }

                        iSig.UpdateUsedFlag(FENTATIA.Common.Used.UsedEnum.Done, true);
                    }
                }
            }

            foreach (var g in group.SubGroupsList)
            {
                // Sub-groups are built under the new group with tmpId 0 and without clone, so
                // their template mode never takes the clone values 3 or 4.
                BuildGroupAndSignals(g, temp, iGrp, iMod, 0);
            }

            return iGrp;
        }

        static FENTATIA.Model.WorkSpace.WorkSpace WorkSpace1 => FENTATIA.Model.WorkSpace.WorkSpace.Instance;

        public static IGroup BuildGroupAndSignalsFromTemplate(IModule iMod, IGroup template, int mapIndex, bool? temp)
        {
            // The driver group is looked up by the template's GroupId across the device's full
            // group list and its sub-groups; no match returns null.
            var dg = FindDriverGroup(template.GetGroupProperty().GroupId.Value, iMod.Meter.Device.GroupListFull.ToList());
            if (dg == null) return null;
            var iPro = FindProvider(template.ParentMod.UId, iMod);
            // The found provider only decides whether to build; the clone is created directly
            // under the module, with mapIndex as tmpId.
            if (iPro != null)
                return BuildGroupAndSignals(dg, temp, iMod, iMod, mapIndex, true);
            return null;
        }
        /// <summary>
        /// Searches depth first, checking each group before its sub-groups, and the first match
        /// wins.
        /// </summary>
        static DriverGroup FindDriverGroup(int id, List<DriverGroup> list)
        {
            foreach (var grp in list)
            {
                if (id == grp.IdDriverGroup) return grp;
                var found = FindDriverGroup(id, grp.SubGroupsList);
                if (found != null) return found;
            }
            return null;
        }
        /// <summary>
        /// Checks the provider itself, then searches depth first through the groups in its
        /// GroupList and their own groups.
        /// </summary>
        static ISignalProvider FindProvider(int id, ISignalProvider iPro)
        {
            if (id == iPro.UId) return iPro;
            foreach (var grp in iPro.GroupList)
            {
                var iP = FindProvider(id, grp.Value);
                if (iP != null) return iP;
            }

            return null;
        }
    }
}
