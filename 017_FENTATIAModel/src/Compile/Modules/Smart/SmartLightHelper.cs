/*
 * Assigns fast-input, fast-output, group and short-address values on the compile bus to
 * smart-light functions and to SHG glass dimmer modules, and writes each returned value back into
 * the matching option field. Compile walks every FnSmartLight in the project that references one
 * of the given modules. For each one it fills the fast outputs, the fast input and the groups
 * (short addresses for DimmerDaliT8, dimmer groups otherwise), then passes its parameter id to
 * linked dimmer signals through CopyToDimmerModuleOptions. CompileGlass walks the modules whose
 * global property is an ShgDimmer. For each of the four channels it either copies a linked
 * FnSmartLight's group and fast outputs into the ShgDimmer through ManageShgDimmerInterface, or
 * clears that channel through ResetShgDimmerChannels. Because CompileGlass copies values that
 * Compile writes, those copies hold whatever Compile last stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Assets;
using static FENTATIA.Common.Used;
using FENTATIA.Model.Compile.Modules.Smart.SmartItems;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Project;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dimmer;
using CfgFlagEnum = FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightEnum.CfgFlagEnum;
using FENTATIA.ObjectModel.OptionModels.Modules.SHG;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.SHG;

namespace FENTATIA.Model.Compile.Modules.Smart
{
    /// <summary>
    /// Holds no fields of its own; all state lives in the BusSmart passed in, in the project
    /// instance and in the option objects these methods change.
    /// </summary>
    public static class SmartLightHelper
    {
        #region Compile
        /// <summary>
        /// Compile, assegna i Fast Output agli segnali del SmartLight,
        /// Crea le liste dei SG Dimmer
        /// </summary>
        /// <param name="modules">lista dei moduli da compilare</param>
        /// <param name="bus">Collector delle informazioni di compilazione</param>
        public static void Compile(IList<IModule> modules, BusSmart bus)
        {
            // A null bus or module list makes the call do nothing, so every option field keeps its
            // previous value.
            if (bus == null || modules == null)
                return;

            // With no modules, no function could pass the module filter below, so the scan of all
            // project functions is skipped.
            if (modules.Count == 0)
                return;

            // Counts, per module id, how many light ids have been handed out on that module during
            // this call. The main, slave1 and slave2 lists of every DimmerDaliT8 function share
            // one counter per module, so numbering runs on across roles and functions and starts
            // again at 1 on each Compile call.
            IDictionary<int, int> dictOffsetDaliMain = new Dictionary<int, int>();
            // The scan runs over project functions rather than over the modules, because a smart
            // light names its modules by UId in its own lists.
            foreach (IFunction func in Project.GetAllFunctions())
            {
                if (func.ObjectType != ObjectTypes.ObjEnum.FnSmartLight)
                    continue;

                // Anything that is not an FnSmartLight becomes null through the as-cast and is
                // skipped.
                FnSmartLight fsl = FunHelper.GetAsPredefinedFunction(func) as FnSmartLight;

                if (fsl == null)
                    continue;

                // A function is compiled when any given module appears in its main, slave1 or
                // slave2 list. It is handled once even if several of the modules match, because
                // this is a single check per function.
                if (modules.Any(m => fsl.ModuleInfo.ModuleMainList.Contains(m.UId)) ||
                    modules.Any(m => fsl.ModuleInfo.ModuleSlave1List.Contains(m.UId)) ||
                    modules.Any(m => fsl.ModuleInfo.ModuleSlave2List.Contains(m.UId)))
                {
                    // The flags content is read as the CfgFlagEnum bitmask. NotManaged functions
                    // keep their previous fast outputs, inputs and groups, and
                    // CopyToDimmerModuleOptions is not called for them.
                    CfgFlagEnum configuration = (CfgFlagEnum)fsl.Flags.Content.Value;

                    if (configuration.HasFlag(CfgFlagEnum.NotManaged))
                        continue;

                    //FAST OUTPUTS
                    if (fsl.ModuleInfo.FastOutputs.Value >= 1)
                        fsl.ModuleInfo.FastOutput0.Value = bus.SmartFastOutput.AddToFastOutputOrAssign(
                            fsl.ModuleInfo.FastOutput0.Value, fsl.SigMain.UId);
                    else
                        fsl.ModuleInfo.FastOutput0.Value = 255;

                    // FastOutputs works as a count: output n (0-based) is registered only when the
                    // count is at least n+1, and is set to 255 otherwise. With a count of 2,
                    // FastOutput0 gets SigMain, this FastOutput1 gets SigState, and FastOutput2
                    // through FastOutput4 become 255.
                    if (fsl.ModuleInfo.FastOutputs.Value >= 2)
                        fsl.ModuleInfo.FastOutput1.Value = bus.SmartFastOutput.AddToFastOutputOrAssign(
                            fsl.ModuleInfo.FastOutput1.Value, fsl.SigState.UId);
                    else
                        fsl.ModuleInfo.FastOutput1.Value = 255;

                    // The third output registers SigCustom1's UId.
                    if (fsl.ModuleInfo.FastOutputs.Value >= 3)
                        fsl.ModuleInfo.FastOutput2.Value = bus.SmartFastOutput.AddToFastOutputOrAssign(
                               fsl.ModuleInfo.FastOutput2.Value, fsl.SigCustom1.UId);
                    else
                        fsl.ModuleInfo.FastOutput2.Value = 255;

                    if (fsl.ModuleInfo.FastOutputs.Value >= 4)
                        fsl.ModuleInfo.FastOutput3.Value = bus.SmartFastOutput.AddToFastOutputOrAssign(
                            fsl.ModuleInfo.FastOutput3.Value, fsl.SigLevel.UId);
                    else
                        fsl.ModuleInfo.FastOutput3.Value = 255;

                    // A count of 5 or more fills all five outputs, so values above 5 behave the
                    // same as 5.
                    if (fsl.ModuleInfo.FastOutputs.Value >= 5)
                        fsl.ModuleInfo.FastOutput4.Value = bus.SmartFastOutput.AddToFastOutputOrAssign(
                            fsl.ModuleInfo.FastOutput4.Value, fsl.SigLevel.UId);
                    else
                        fsl.ModuleInfo.FastOutput4.Value = 255;

                    //FAST INPUTS
                    fsl.ModuleInfo.FastInput0.Value = bus.SmartFastInput.AddToFastInputOrAssign(
                        fsl.ModuleInfo.FastInput0.Value, fsl.SigTc.UId, 0);

                    //GROUPS
                    if (fsl.ModuleInfo.Module.Value == "DimmerDaliT8")
                    {
                        // For DimmerDaliT8 the group fields take values from SmartShortAddress. A
                        // role that is not needed gets 0, not the 255 used for unassigned fast
                        // outputs.
                        if (fsl.ModuleInfo.NeedMain.Value)
                        {
                            // The main role registers SigMain's UId.
                            fsl.ModuleInfo.GroupMain.Value = bus.SmartShortAddress.AddToShortAddressOrAssign(fsl.ModuleInfo.GroupMain.Value, fsl.SigMain.UId);
                            // Each module in the main list moves its shared counter forward by
                            // one. If two functions both list module 7 as main, the first gets
                            // LightIdMain 1 and the second gets 2; a later function listing module
                            // 7 as slave1 then gets 3.
                            foreach (int daliMain in fsl.ModuleInfo.ModuleMainList)
                            {
                                // A module seen for the first time in this call starts at 1.
                                if (!dictOffsetDaliMain.ContainsKey(daliMain))
                                    dictOffsetDaliMain.Add(daliMain, 1);
                                else
                                    dictOffsetDaliMain[daliMain]++;

                                // This is assigned inside the loop, so with several modules only
                                // the last module's counter is kept. With an empty list,
                                // LightIdMain keeps its earlier value.
                                fsl.ModuleInfo.LightIdMain.Value = dictOffsetDaliMain[daliMain];
                            }
                        }
                        else
                            fsl.ModuleInfo.GroupMain.Value = 0;

                        // The slave1 role registers SigState's UId and draws from the same
                        // per-module counters as the main role.
                        if (fsl.ModuleInfo.NeedSlave1.Value)
                        {
                            fsl.ModuleInfo.GroupSlave1.Value = bus.SmartShortAddress.AddToShortAddressOrAssign(fsl.ModuleInfo.GroupSlave1.Value, fsl.SigState.UId);
                            foreach (int daliSlave1 in fsl.ModuleInfo.ModuleSlave1List)
                            {
                                if (!dictOffsetDaliMain.ContainsKey(daliSlave1))
                                    dictOffsetDaliMain.Add(daliSlave1, 1);
                                else
                                    dictOffsetDaliMain[daliSlave1]++;

                                // Only the last module in the slave1 list decides LightIdSlave1.
                                fsl.ModuleInfo.LightIdSlave1.Value = dictOffsetDaliMain[daliSlave1];
                            }
                        }
                        else
                            fsl.ModuleInfo.GroupSlave1.Value = 0;

                        // The slave2 role registers SigCustom1's UId and also shares the counters.
                        if (fsl.ModuleInfo.NeedSlave2.Value)
                        {
                            fsl.ModuleInfo.GroupSlave2.Value = bus.SmartShortAddress.AddToShortAddressOrAssign(fsl.ModuleInfo.GroupSlave2.Value, fsl.SigCustom1.UId);
                            foreach (int daliSlave2 in fsl.ModuleInfo.ModuleSlave2List)
                            {
                                if (!dictOffsetDaliMain.ContainsKey(daliSlave2))
                                    dictOffsetDaliMain.Add(daliSlave2, 1);
                                else
                                    dictOffsetDaliMain[daliSlave2]++;

                                fsl.ModuleInfo.LightIdSlave2.Value = dictOffsetDaliMain[daliSlave2];
                            }
                        }
                        else
                            fsl.ModuleInfo.GroupSlave2.Value = 0;
                    }
                    else
                    {
                        // Other module types always get a dimmer group for the main role, with no
                        // NeedMain check, registered under SigCustom1.
                        fsl.ModuleInfo.GroupMain.Value = bus.SmartGroupDimmer.AddToGroupOrAssign(
                            fsl.ModuleInfo.GroupMain.Value, fsl.SigCustom1.UId);

                        if (fsl.ModuleInfo.NeedSlave1.Value)
                        {
                            // Slave1 registers SigMain here, while the DALI branch uses SigState
                            // for the same role.
                            fsl.ModuleInfo.GroupSlave1.Value = bus.SmartGroupDimmer.AddToGroupOrAssign(
                                fsl.ModuleInfo.GroupSlave1.Value, fsl.SigMain.UId);
                        }
                        else
                            fsl.ModuleInfo.GroupSlave1.Value = 0;

                        // Slave2 registers SigState here, while the DALI branch uses SigCustom1.
                        if (fsl.ModuleInfo.NeedSlave2.Value)
                        {
                            fsl.ModuleInfo.GroupSlave2.Value = bus.SmartGroupDimmer.AddToGroupOrAssign(
                                fsl.ModuleInfo.GroupSlave2.Value, fsl.SigState.UId);
                        }
                        else
                            fsl.ModuleInfo.GroupSlave2.Value = 0;
                    }

                    // This runs only for managed, matching functions, after all groups are set. It
                    // passes on ParameterId and the level limits, not the groups.
                    CopyToDimmerModuleOptions(fsl);

                } //if (modules.Any(
            } //foreach (IFunction func in Project.GetAllFunctions())
        }

        /// <summary>
        /// Configures SHG glass dimmer modules: first the four dimmer channels, then fast inputs S1
        /// to S4 if any channel linked, then fast outputs L1 to L4. The group and fast-output
        /// values it copies come from FnSmartLight option fields that Compile fills.
        /// </summary>
        public static void CompileGlass(IList<IModule> modules, BusSmart bus)
        {
            bool haveDimmer = false;
            // A null bus or module list, or an empty list, leaves every ShgDimmer unchanged.
            if (bus == null || modules == null)
                return;

            if (modules.Count == 0)
                return;

            // Called once per call, before any channel handler looks up its smart light through
            // GetFunctionFromIGlassDimmer.
            OptionManager.Instance.CreateIGlassDimmerMap();
            foreach (IModule iMod in modules)
            {
                // Modules whose global property is not an ShgDimmer are skipped entirely,
                // including their L outputs.
                ShgDimmer shgd = iMod.GetGlobalProperty() as ShgDimmer;
                if (shgd == null)
                    continue;

                ISignal sgn;
                // The non-short-circuit | makes all four channel calls run even after one returns
                // true. With || the later channels would be neither configured nor cleared. The
                // block runs when at least one channel returns true.
                if (haveDimmer |
                    ManageShgDimmerInterface(iMod, "000", shgd, 0, bus) |
                    ManageShgDimmerInterface(iMod, "001", shgd, 1, bus) |
                    ManageShgDimmerInterface(iMod, "002", shgd, 2, bus) |
                    ManageShgDimmerInterface(iMod, "003", shgd, 3, bus))
                {
                    // Inside the block, every S input whose signal exists is registered again with
                    // argument 1, whatever its used status or its own channel result. So an S
                    // input that ManageShgDimmerInterface set to 255 is passed through
                    // AddToFastInputOrAssign once more here.
                    sgn = iMod.SignalList["000"];
                    if (sgn != null)
                        shgd.FastinputS1.Value = bus.SmartFastInput.AddToFastInputOrAssign(
                            shgd.FastinputS1.Value, sgn.UId, 1);

                    sgn = iMod.SignalList["001"];
                    if (sgn != null)
                        shgd.FastinputS2.Value = bus.SmartFastInput.AddToFastInputOrAssign(
                            shgd.FastinputS2.Value, sgn.UId, 1);

                    sgn = iMod.SignalList["002"];
                    if (sgn != null)
                        shgd.FastinputS3.Value = bus.SmartFastInput.AddToFastInputOrAssign(
                            shgd.FastinputS3.Value, sgn.UId, 1);

                    sgn = iMod.SignalList["003"];
                    if (sgn != null)
                        shgd.FastinputS4.Value = bus.SmartFastInput.AddToFastInputOrAssign(
                            shgd.FastinputS4.Value, sgn.UId, 1);
                } //if (haveDimmer)

                //L1,L2, L3,L4 will never stored in groupFastSmart structure.
                //Will be maintained as is to make the decision/settings of
                //FastInput/FastOutput
                sgn = iMod.SignalList["004"];
                // Signals 004 to 007 feed fast outputs L1 to L4 whatever the channel results were,
                // but only when used. Missing or unused signals keep their stored value; they are
                // not set to 255.
                if (sgn != null && sgn.GetUsedStatus() != UsedEnum.NotUsed)
                    shgd.FastoutputL1.Value = bus.SmartFastOutput.AddToFastOutputOrAssign(
                        shgd.FastoutputL1.Value, sgn.UId);

                sgn = iMod.SignalList["005"];
                if (sgn != null && sgn.GetUsedStatus() != UsedEnum.NotUsed)
                    shgd.FastoutputL2.Value = bus.SmartFastOutput.AddToFastOutputOrAssign(
                        shgd.FastoutputL2.Value, sgn.UId);

                sgn = iMod.SignalList["006"];
                if (sgn != null && sgn.GetUsedStatus() != UsedEnum.NotUsed)
                    shgd.FastoutputL3.Value = bus.SmartFastOutput.AddToFastOutputOrAssign(
                        shgd.FastoutputL3.Value, sgn.UId);

                sgn = iMod.SignalList["007"];
                if (sgn != null && sgn.GetUsedStatus() != UsedEnum.NotUsed)
                    shgd.FastoutputL4.Value = bus.SmartFastOutput.AddToFastOutputOrAssign(
                        shgd.FastoutputL4.Value, sgn.UId);
            } //foreach (IModule iMod in modules)
        }
        #endregion

        #region Private Methods
        #region ManageShgDimmerInterface
        /// <summary>
        /// Gestisce i 4 dimmer dell'interfaccia SHG
        /// </summary>
        /// <param name="iMod">Modulo</param>
        /// <param name="sigIndex">indice del segnale nel modulo</param>
        /// <param name="opt"> ShgDimmer cioè quello che deve ricavare </param>
        /// <param name="dimmer">numero del dimmer da settare 0..3</param>
        /// <param name="bus">bus di compilazione</param>
        private static bool ManageShgDimmerInterface(IModule iMod, string sigIndex, ShgDimmer opt, int dimmer, BusSmart bus)
        {
            #region CheckErrors
            // Returns true only when the signal exists with both properties, WorkMode is non-zero,
            // a smart light is found and dimmer is 0 to 3. Any failed check here returns false
            // without touching opt.
            if (iMod == null)
                return false;
            if (string.IsNullOrEmpty(sigIndex))
                return false;

            // The signal is looked up by its three-digit key in the module's list; null means the
            // channel has no signal.
            ISignal sgn = iMod.SignalList[sigIndex];
            if (sgn == null)
                return false;

            var sig = sgn.GetSignalProperty();
            if (sig == null)
                return false;

            // The advanced property must be an SHGDimmerInput, because it supplies the button mode
            // copied below.
            var adv = sgn.GetSignalAdvanceProperty() as SHGDimmerInput;
            if (adv == null)
                return false;
            #endregion

            // A non-zero WorkMode links the channel to a smart light. Zero is handled in the else
            // branch, where only the S input is set.
            if (sig.WorkMode.Value != 0)
            {
                // The lookup result is cast to FnSmartLight; if nothing is found or it is another
                // function type, the value is null.
                FnSmartLight fnSmrtLightGlass = FunHelper.GetAsPredefinedFunction(OptionManager.Instance.GetFunctionFromIGlassDimmer(sgn)) as FnSmartLight;
                if (fnSmrtLightGlass == null)
                {
                    // With no linked smart light the channel is disabled and its D, dimmer and F
                    // fields are reset. The S input is left as it was, and the result is false.
                    ResetShgDimmerChannels(opt, dimmer);
                    return false;
                }

                // Each case fills the same fields for its own channel: the enable bit, the button
                // mode, the S input (argument 1) and the D input (argument 2), both from this
                // signal's UId, the dimmer from GroupMain, and F1 to F5 from FastOutput0 to
                // FastOutput4.
                switch (dimmer)
                {
                    case 0:
                        {
                            // The OR sets only this channel's enable bit and leaves the other
                            // channels' bits as they are.
                            opt.Flags.Value = opt.Flags.Value | (int)ShgDimmer.ConfigFlagEnum.EnableDimmer1;
                            opt.ModeB1.Value = adv.GetModeButton(); // Configurazione del pulsante: Press, Hold, Combination 
                            opt.FastinputS1.Value = bus.SmartFastInput.AddToFastInputOrAssign(
                                opt.FastinputS1.Value, sgn.UId, 1);

                            opt.FastinputD1.Value = bus.SmartFastInput.AddToFastInputOrAssign(
                                opt.FastinputD1.Value, sgn.UId, 2);

                            // GroupMain is copied as stored: a short address for DimmerDaliT8
                            // lights (0 when the main role is not needed), a dimmer group
                            // otherwise.
                            opt.DimmerD1.Value = fnSmrtLightGlass.ModuleInfo.GroupMain.Value;

                            // F1 to F5 copy FastOutput0 to FastOutput4 one to one, including the
                            // 255 left on outputs beyond the light's FastOutputs count.
                            opt.DimmerD1F1.Value = fnSmrtLightGlass.ModuleInfo.FastOutput0.Value;
                            opt.DimmerD1F2.Value = fnSmrtLightGlass.ModuleInfo.FastOutput1.Value;
                            opt.DimmerD1F3.Value = fnSmrtLightGlass.ModuleInfo.FastOutput2.Value;
                            opt.DimmerD1F4.Value = fnSmrtLightGlass.ModuleInfo.FastOutput3.Value;
                            opt.DimmerD1F5.Value = fnSmrtLightGlass.ModuleInfo.FastOutput4.Value;
                            return true;
                        }
                    // The same as case 0, applied to channel 2 with EnableDimmer2 and the fields
                    // ending in 2.
                    case 1:
                        {
                            opt.Flags.Value = opt.Flags.Value | (int)ShgDimmer.ConfigFlagEnum.EnableDimmer2;
                            opt.ModeB2.Value = adv.GetModeButton(); // Configurazione del pulsante: Press, Hold, Combination 
                            opt.FastinputS2.Value = bus.SmartFastInput.AddToFastInputOrAssign(
                                opt.FastinputS2.Value, sgn.UId, 1);
                            opt.FastinputD2.Value = bus.SmartFastInput.AddToFastInputOrAssign(
                                opt.FastinputD2.Value, sgn.UId, 2);

                            opt.DimmerD2.Value = fnSmrtLightGlass.ModuleInfo.GroupMain.Value;

                            opt.DimmerD2F1.Value = fnSmrtLightGlass.ModuleInfo.FastOutput0.Value;
                            opt.DimmerD2F2.Value = fnSmrtLightGlass.ModuleInfo.FastOutput1.Value;
                            opt.DimmerD2F3.Value = fnSmrtLightGlass.ModuleInfo.FastOutput2.Value;
                            opt.DimmerD2F4.Value = fnSmrtLightGlass.ModuleInfo.FastOutput3.Value;
                            opt.DimmerD2F5.Value = fnSmrtLightGlass.ModuleInfo.FastOutput4.Value;
                            return true;
                        }
                    // The same as case 0, applied to channel 3 with EnableDimmer3 and the fields
                    // ending in 3.
                    case 2:
                        {
                            opt.Flags.Value = opt.Flags.Value | (int)ShgDimmer.ConfigFlagEnum.EnableDimmer3;
                            opt.ModeB3.Value = adv.GetModeButton(); // Configurazione del pulsante: Press, Hold, Combination 
                            opt.FastinputS3.Value = bus.SmartFastInput.AddToFastInputOrAssign(
                                opt.FastinputS3.Value, sgn.UId, 1);
                            opt.FastinputD3.Value = bus.SmartFastInput.AddToFastInputOrAssign(
                                opt.FastinputD3.Value, sgn.UId, 2);

                            opt.DimmerD3.Value = fnSmrtLightGlass.ModuleInfo.GroupMain.Value;

                            opt.DimmerD3F1.Value = fnSmrtLightGlass.ModuleInfo.FastOutput0.Value;
                            opt.DimmerD3F2.Value = fnSmrtLightGlass.ModuleInfo.FastOutput1.Value;
                            opt.DimmerD3F3.Value = fnSmrtLightGlass.ModuleInfo.FastOutput2.Value;
                            opt.DimmerD3F4.Value = fnSmrtLightGlass.ModuleInfo.FastOutput3.Value;
                            opt.DimmerD3F5.Value = fnSmrtLightGlass.ModuleInfo.FastOutput4.Value;
                            return true;
                        }
                    // The same as case 0, applied to channel 4 with EnableDimmer4 and the fields
                    // ending in 4.
                    case 3:
                        {
                            opt.Flags.Value = opt.Flags.Value | (int)ShgDimmer.ConfigFlagEnum.EnableDimmer4;
                            opt.ModeB4.Value = adv.GetModeButton(); // Configurazione del pulsante: Press, Hold, Combination 
                            opt.FastinputS4.Value = bus.SmartFastInput.AddToFastInputOrAssign(
                                opt.FastinputS4.Value, sgn.UId, 1);
                            opt.FastinputD4.Value = bus.SmartFastInput.AddToFastInputOrAssign(
                                opt.FastinputD4.Value, sgn.UId, 2);

                            opt.DimmerD4.Value = fnSmrtLightGlass.ModuleInfo.GroupMain.Value;

                            opt.DimmerD4F1.Value = fnSmrtLightGlass.ModuleInfo.FastOutput0.Value;
                            opt.DimmerD4F2.Value = fnSmrtLightGlass.ModuleInfo.FastOutput1.Value;
                            opt.DimmerD4F3.Value = fnSmrtLightGlass.ModuleInfo.FastOutput2.Value;
                            opt.DimmerD4F4.Value = fnSmrtLightGlass.ModuleInfo.FastOutput3.Value;
                            opt.DimmerD4F5.Value = fnSmrtLightGlass.ModuleInfo.FastOutput4.Value;
                            return true;
                        }
                    // A dimmer number outside 0 to 3 changes nothing and returns false, even
                    // though a smart light was found.
                    default:
                        return false;
                }
            }
            else
            {
                // Clearing the channel first disables any earlier link, then only the S input is
                // set below.
                ResetShgDimmerChannels(opt, dimmer);
                switch (dimmer)
                {
                    case 0:
                    {
                        // A used signal is registered with argument 1; an unused one gets 255.
                        if (sgn.GetUsedStatus() != UsedEnum.NotUsed)
                            opt.FastinputS1.Value = bus.SmartFastInput.AddToFastInputOrAssign(
                                opt.FastinputS1.Value, sgn.UId, 1);
                        else
                            opt.FastinputS1.Value = 255;
                        break;
                    }
                    case 1:
                    {
                        if (sgn.GetUsedStatus() != UsedEnum.NotUsed)
                            opt.FastinputS2.Value = bus.SmartFastInput.AddToFastInputOrAssign(
                                opt.FastinputS2.Value, sgn.UId, 1);
                        else
                            opt.FastinputS2.Value = 255;
                        break;
                    }
                    case 2:
                    {
                        if (sgn.GetUsedStatus() != UsedEnum.NotUsed)
                            opt.FastinputS3.Value = bus.SmartFastInput.AddToFastInputOrAssign(
                                opt.FastinputS3.Value, sgn.UId, 1);
                        else
                            opt.FastinputS3.Value = 255;
                        break;
                    }
                    case 3:
                    {
                        if (sgn.GetUsedStatus() != UsedEnum.NotUsed)
                            opt.FastinputS4.Value = bus.SmartFastInput.AddToFastInputOrAssign(
                                opt.FastinputS4.Value, sgn.UId, 1);
                        else
                            opt.FastinputS4.Value = 255;
                        break;
                    }
                }
                // Always false, so a channel with WorkMode 0 can never on its own cause
                // CompileGlass to enter its S-input block.
                return false;
            }
        }
        #endregion
        #region ResetShgDimmerChannels
        /// <summary>
        /// Disables one channel: it clears the enable bit, sets the button mode to Normal, and sets
        /// the D input, the dimmer and F1 to F5 to the one-byte maximum. The S input is left alone
        /// because callers set it themselves. A dimmer number outside 0 to 3 does nothing.
        /// </summary>
        private static void ResetShgDimmerChannels(ShgDimmer opt, int dimmer)
        {
            switch (dimmer)
            {
                case 0:
                    {
                        // ANDing with the complement clears only this bit. If the flags hold the
                        // enable bits of dimmers 1 and 2, only dimmer 1's bit is removed.
                        opt.Flags.Value = opt.Flags.Value & (~(int)ShgDimmer.ConfigFlagEnum.EnableDimmer1);
                        opt.ModeB1.Value = (int)ModeFlagEnum.Normal; // Configurazione del pulsante: Press, Hold, Combination (Default)

                        opt.FastinputD1.Value = (int)FastInputOutputBrd.MaxForOneByte;
                        // The dimmer field takes DimmerBrd's maximum, while the input and F fields
                        // take FastInputOutputBrd's.
                        opt.DimmerD1.Value = (int)DimmerBrd.MaxForOneByte;

                        opt.DimmerD1F1.Value = (int)FastInputOutputBrd.MaxForOneByte;
                        opt.DimmerD1F2.Value = (int)FastInputOutputBrd.MaxForOneByte;
                        opt.DimmerD1F3.Value = (int)FastInputOutputBrd.MaxForOneByte;
                        opt.DimmerD1F4.Value = (int)FastInputOutputBrd.MaxForOneByte;
                        opt.DimmerD1F5.Value = (int)FastInputOutputBrd.MaxForOneByte;
                        break;
                    }
                case 1:
                    {
                        opt.Flags.Value = opt.Flags.Value & (~(int)ShgDimmer.ConfigFlagEnum.EnableDimmer2);
                        opt.ModeB2.Value = (int)ModeFlagEnum.Normal; // Configurazione del pulsante: Press, Hold, Combination (Default)

                        opt.FastinputD2.Value = (int)FastInputOutputBrd.MaxForOneByte;
                        opt.DimmerD2.Value = (int)DimmerBrd.MaxForOneByte;

                        opt.DimmerD2F1.Value = (int)FastInputOutputBrd.MaxForOneByte;
                        opt.DimmerD2F2.Value = (int)FastInputOutputBrd.MaxForOneByte;
                        opt.DimmerD2F3.Value = (int)FastInputOutputBrd.MaxForOneByte;
                        opt.DimmerD2F4.Value = (int)FastInputOutputBrd.MaxForOneByte;
                        opt.DimmerD2F5.Value = (int)FastInputOutputBrd.MaxForOneByte;
                        break;
                    }
                case 2:
                    {
                        opt.Flags.Value = opt.Flags.Value & (~(int)ShgDimmer.ConfigFlagEnum.EnableDimmer3);
                        opt.ModeB3.Value = (int)ModeFlagEnum.Normal; // Configurazione del pulsante: Press, Hold, Combination (Default)

                        opt.FastinputD3.Value = (int)FastInputOutputBrd.MaxForOneByte;
                        opt.DimmerD3.Value = (int)DimmerBrd.MaxForOneByte;

                        opt.DimmerD3F1.Value = (int)FastInputOutputBrd.MaxForOneByte;
                        opt.DimmerD3F2.Value = (int)FastInputOutputBrd.MaxForOneByte;
                        opt.DimmerD3F3.Value = (int)FastInputOutputBrd.MaxForOneByte;
                        opt.DimmerD3F4.Value = (int)FastInputOutputBrd.MaxForOneByte;
                        opt.DimmerD3F5.Value = (int)FastInputOutputBrd.MaxForOneByte;
                        break;
                    }
                case 3:
                    {
                        opt.Flags.Value = opt.Flags.Value & (~(int)ShgDimmer.ConfigFlagEnum.EnableDimmer4);
                        opt.ModeB4.Value = (int)ModeFlagEnum.Normal; // Configurazione del pulsante: Press, Hold, Combination (Default)

                        opt.FastinputD4.Value = (int)FastInputOutputBrd.MaxForOneByte;
                        opt.DimmerD4.Value = (int)DimmerBrd.MaxForOneByte;

                        opt.DimmerD4F1.Value = (int)FastInputOutputBrd.MaxForOneByte;
                        opt.DimmerD4F2.Value = (int)FastInputOutputBrd.MaxForOneByte;
                        opt.DimmerD4F3.Value = (int)FastInputOutputBrd.MaxForOneByte;
                        opt.DimmerD4F4.Value = (int)FastInputOutputBrd.MaxForOneByte;
                        opt.DimmerD4F5.Value = (int)FastInputOutputBrd.MaxForOneByte;
                        break;
                    }
                default:
                    break;
            }
        }
        #endregion
        #endregion

        #region CopyToDimmerModuleOptions
        /// <summary>
        /// Called by Compile for each managed smart light, and public for other callers. For every
        /// output link it finds the linked signal and, when that signal's advanced property is a
        /// DimmerSmart or DimmerSmart10V, gives it the function's ParameterId and the link's
        /// OutputType.
        /// </summary>
        public static void CopyToDimmerModuleOptions(FnSmartLight fx)
        {
            if (fx == null)
                return;

            //Copio i parametri del dimmer nel segnale corrispondnte in modo da fare trasformi le due opzioni in una sola
            foreach (var bl in fx.LocalOutputs.LinksList)
            {
                // Links that are not LinkOutputType are skipped.
                LinkOutputType iLink = bl as LinkOutputType;
                if (iLink != null)
                {
                    // The link id is looked up in the project; a missing object or one that is not
                    // a signal gives null and is skipped.
                    ISignal sgn1 = Project[iLink.Id] as ISignal;
                    if (sgn1 != null)
                    {
                        var saptr = sgn1.GetSignalAdvanceProperty();
                        if (saptr is DimmerSmart)
                        {
                            DimmerSmart dalidimmerDes = saptr as DimmerSmart;
                            dalidimmerDes.LightOptId.Value = fx.ModuleInfo.ParameterId.Value;
                            dalidimmerDes.OutputType.Value = iLink.OutputType;

                            // Only the DimmerSmart case copies LevelMin and LevelMax into DaliMin
                            // and DaliMax on the function itself. The copy is the same for every
                            // DimmerSmart link, so one link or many gives the same result; with
                            // none, DaliMin and DaliMax stay unchanged.
                            fx.ModuleInfo.DaliMin.Value = fx.ModuleInfo.LevelMin.Value;
                            fx.ModuleInfo.DaliMax.Value = fx.ModuleInfo.LevelMax.Value;
                        }
                        else if (saptr is DimmerSmart10V)
                        {
                            // The 10V variant gets the same id and output type but no DALI limits.
                            DimmerSmart10V dimmerDes = saptr as DimmerSmart10V;
                            dimmerDes.LightOptId.Value = fx.ModuleInfo.ParameterId.Value;
                            dimmerDes.OutputType.Value = iLink.OutputType;
                        }
                    }
                }
            }
        }
        #endregion
        
        /// <summary>
        /// Proprietà di comodo per l'ottenimento del progetto
        /// </summary>
        private static Project.Project Project
        {
            // The full name is needed because this property, also named Project, hides the type.
            // Each access calls GetInstance again, so it returns whatever instance GetInstance
            // gives at that moment.
            get { return FENTATIA.Model.Project.Project.GetInstance(); }
        }
    }
}
