/*
 * Compiles the modules attached to one submaster: it tags each module as router or not, gives it a
 * short address and reserves fast-analog addresses by part family. Next it writes each module's
 * RouterId from its parent's short address and assigns fast input or fast output channels to the
 * used signals of addressed modules. Last, SmartLightHelper.Compile draws on the same bus maps for
 * smart-light functions. The five map fields are the state shared across these steps, so a slot
 * taken earlier in the pass is already held when a later step asks for one. OnReset calls Reset on
 * every map.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Compile.Modules.Widup.WidupItems;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
using FENTATIA.Model.Compile.Modules.Smart;
using FENTATIA.Model.Compile.Modules.Smart.SmartItems;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.OptionModels.Modules.Widup;

namespace FENTATIA.Model.Compile.Modules.Widup
{
    /// <summary>
    /// Bus compiler built on BusBase; OnCompileStart does all of its work in one pass, and the
    /// public maps let SmartLightHelper take from the same address pools.
    /// </summary>
    public class BusWidup : BusBase
    {
        /// <summary>
        /// Address pools for this bus: short addresses, fast input and output channels, dimmer
        /// groups and fast-analog addresses, each filled during OnCompileStart.
        /// </summary>
        public MapWidupShortAddress WidupShortAddress;
        public MapWidupFastInput WidupFastInput;
        public MapWidupFastOutput WidupFastOutput;
        public MapWidupGroupDimmer WidupGroupDimmer;
        public MapWidupFastAnalog WidupFastAnalog;

        /// <summary>
        /// Creates every map up front, so the compile pass and SmartLightHelper can use the fields
        /// without null checks.
        /// </summary>
        public BusWidup(int submasterId)
            : base(submasterId)
        {
            WidupShortAddress = new MapWidupShortAddress();
            WidupFastInput = new MapWidupFastInput();
            WidupFastOutput = new MapWidupFastOutput();
            WidupGroupDimmer = new MapWidupGroupDimmer();
            WidupFastAnalog = new MapWidupFastAnalog();
        }

        /// <summary>
        /// The null-conditional calls skip any map field that was set to null from outside, since
        /// the fields are public.
        /// </summary>
        protected override void OnReset()
        {
            WidupShortAddress?.Reset();
            WidupFastInput?.Reset();
            WidupFastOutput?.Reset();
            WidupGroupDimmer?.Reset();
            WidupFastAnalog?.Reset();
        }

        /// <summary>
        /// Runs in order: a per-module pass (router flag, short address, analog address, signal
        /// classes), then RouterId from parents, then fast channels for signals, then the
        /// submaster's used status, then smart-light channels.
        /// </summary>
        protected override void OnCompileStart()
        {
            // Keyed by module UId, this holds every module whose submaster is this bus's
            // submaster, whether it ends up a router or not; the RouterId step walks it.
            var routers = new Dictionary<int, IModule>();
            // Used signals of each module that got past the isolation check, keyed by module UId;
            // the fast-channel loop reads these sets.
            var connectedModulesList = new Dictionary<int, HashSet<ISignal>>();
            // Modules that are neither routers nor have used signals; their short address is
            // forced to 0.
            var isolatedModulesList = new Dictionary<int, IModule>();
            // Signals that needed a fast channel but still hold NOT_DEFINED_CHANNEL after the map
            // returned.
            var isolatedSignalsList = new Dictionary<int, ISignal>();
            // Dimmer-family modules that reached the analog step; passed to
            // SmartLightHelper.Compile at the end.
            IList<IModule> smartModulesList = new List<IModule>();
            var isolatedModules = new Dictionary<int, IModule>();
            var routedModules = new Dictionary<int, IModule>();
            var isolatedModulesList_ = new Dictionary<int, IModule>();
            // Bitwise OR of GetUsedStatus over every module that reaches the analog step, written
            // to the submaster once the loop ends.
            int usedStatus = 0;

            // - Find modules by type and compile -
            foreach (var module in Project.GetAllModules())
            {
                // The submaster module itself is skipped, so it never enters routers and never
                // gets a short address.
                if (Isub.UId != module.UId)
                {
                    // Modules with no submaster are skipped; only those whose submaster UId
                    // matches Isub take part.
                    var submaster = BusHelper.GetSubmaster(module);
                    if (submaster == null) continue;
                    if (submaster.UId == Isub.UId)
                    {
                        // Dictionary.Add throws on a repeated key, so each module UId must appear
                        // only once in GetAllModules.
                        routers.Add(module.UId, module);
                        // FIRST: Assign routers.
                        int depth = BusHelper.CalculateDepth(BusHelper.GetModuleChildren(module), 0);

                        // 2.- Update isRouter and ShortAdress reference(flag to enable/disable option in UI).
                        bool isRouter = BusHelper.IsChildrenUsed(module);

                        {
                            // Writes the router flag into the global property of the families
                            // listed; any other part number keeps its IsRouter value unchanged.
                            switch (module.GetPartNumber())
                            {
                                case Parts.SHJWD200WE115:
                                case Parts.SHJWD200WE230:
                                case Parts.SHJWD200WEBLS230:
                                case Parts.SHJWD200WEWLS230:
                                    (module.GetGlobalProperty() as WidupDimmer).IsRouter.Value = isRouter;
                                    break;
                                case Parts.SHJWRE10AE115:
                                case Parts.SHJWRE10AE230:
                                case Parts.SHJWRE10AEBLS230:
                                case Parts.SHJWRE10AEWLS230:
                                case Parts.SHJWEM16A115:
                                case Parts.SHJWEM16A230:
                                    (module.GetGlobalProperty() as WidupRelay).IsRouter.Value = isRouter;
                                    break;
                                case Parts.SHJWINS04115:
                                case Parts.SHJWINS04230:
                                    (module.GetGlobalProperty() as WidupInput).IsRouter.Value = isRouter;
                                    break;
                                case Parts.SBP2WREP230:
                                    {
                                        (module.GetGlobalProperty() as WidupRepeater).IsRouter.Value = isRouter;
                                        break;
                                    }

                            }
                        }

                        // The used flag mirrors isRouter, so it is cleared again when a module
                        // stops having used children.
                        ElementHelper.UpdateUsedFlag(module, FENTATIA.Common.Used.UsedEnum.ISOLATED_MODULES_USED, isRouter);

                        // The module's used signals decide isolation here and, for connected
                        // modules, are the set that gets fast channels later.
                        var connectedMainChildren = BusHelper.GetModuleUsedSignals(module);
                        // A module is isolated only when both tests fail; a router with no used
                        // signals still goes to the else branch and gets a short address.
                        if (isRouter == false && !connectedMainChildren.Any()) // add into list for not adding to BUS (not use short address)
                        {
                            isolatedModulesList.Add(module.UId, module); //if there is no shortAddress number, then isolated module
                            // Isolated modules hold short address 0, and that 0 is what a child
                            // reads as its RouterId in the parent step.
                            module.SetShortAddress(0);
                        }
                        else
                        {
                            // The stored set is read again by the fast-channel loop, which is the
                            // only place these signals get DupChannel values.
                            connectedModulesList.Add(module.UId, connectedMainChildren); // store each module with its used signals

                            //Assign short addresses to each independent module
                            module.SetShortAddress(WidupShortAddress.AddToShortAddressOrAssign(module.GetShortAddress(), module.UId));
                            // A short address of 0 after assignment keeps the module out of
                            // routedModules, so its signals get no fast channels.
                            if (module.GetShortAddress() == 0)
                            {
                                isolatedModulesList_.Add(module.UId, module);
                            }
                            else
                            {
                                // Together with the else-branch test (router or has used signals),
                                // the following condition holds only when the module has at least
                                // one used signal. So a router with no used signals gets a short
                                // address but no analog address and adds nothing to usedStatus.
                                routedModules.Add(module.UId, module);

                                // -SECOND: Compute addresses only for connected modules to a router with doesnt participate on interconexion-

                                if (!isRouter || connectedMainChildren.Any())
                                {
                                    // -THIRD: FAST and GROUP VALUES
                                    // Routers doesnt need to be computed, only dimmers and switches with main children
                                    switch (module.GetPartNumber())
                                    {
                                        // Analog address for these push buttons: at is 1 when a
                                        // used signal is named "AIn1", else 0.
                                        case Parts.SHE5XWLS4BFT:
                                        case Parts.SHE5XWLS4WFT:
                                            {
                                                var moduleProp = (module.GetGlobalProperty() as WidupTemperaturePushButton);
                                                // A global property of another type skips the analog
                                                // step, and the module is then not added to
                                                // isolatedModules.
                                                if (moduleProp == null)
                                                {
                                                    break;
                                                }
                                                isolatedModules.Add(module.UId, module);

                                                var mod4At = BusHelper.GetModuleUsedSignals(module);
                                                // No used signals means no fast-analog address is
                                                // asked for or recorded.
                                                if (mod4At == null || !mod4At.Any()) //IsolatedModulesSignal
                                                {
                                                    break;
                                                }

                                                var at = mod4At.Any(o => o.GetIdentifier() == "AIn1") ? 1 : 0;
                                                // The get and set run as a pair. The map is asked
                                                // for an address from the current AnalogAdd, at and
                                                // ParameterId, and the result is stored back in
                                                // AnalogAdd. SetFastAnalogueAddress then records
                                                // that same address, so later modules see it as
                                                // taken.
                                                moduleProp.AnalogAdd.Value = WidupFastAnalog.GetAddrFastAnalogToAssign(moduleProp.AnalogAdd.Value, at, moduleProp.ParameterId.Value);
                                                WidupFastAnalog.SetFastAnalogueAddress(moduleProp.AnalogAdd.Value, at, moduleProp.ParameterId.Value);

                                                break;
                                            }

                                        // Relay family, plus two part numbers written as string
                                        // literals; both literals are handled the same way in the
                                        // RouterId switch below.
                                        case Parts.SHJWEM16A115:
                                        case Parts.SHJWEM16A230:
                                        case "SHDWEM16A230":
                                        case Parts.SHJWRE10AE115:
                                        case Parts.SHJWRE10AE230:
                                        case "SHDWRE16AE230":
                                        case Parts.SHJWRE10AEBLS230:
                                        case Parts.SHJWRE10AEWLS230:
                                            {
                                                // Added to isolatedModules before the property
                                                // check, unlike the push-button case, so a failed
                                                // cast still records the module.
                                                isolatedModules.Add(module.UId, module);
                                                var typedModule = (module.GetGlobalProperty() as WidupRelay);
                                                if (typedModule == null)
                                                {
                                                    break;
                                                }
                                                var mod4At = BusHelper.GetModuleUsedSignals(module);
                                                if (mod4At == null || !mod4At.Any()) //IsolatedModulesSignal
                                                {
                                                    break;
                                                }
                                                var at = 0;
                                                // AnalogPack selects at: 0→0, 1→2, 2→5, 3→9, and any
                                                // other value leaves at at 0. For example,
                                                // AnalogPack 2 asks the map for an address with at =
                                                // 5.
                                                switch (typedModule.AnalogPack.Value)
                                                {
                                                    case 0:
                                                        at = 0; break;
                                                    case 1:
                                                        at = 2; break;
                                                    case 2:
                                                        at = 5; break;
                                                    case 3:
                                                        at = 9; break;
                                                }

                                                // Same get-then-record pair as the push-button case;
                                                // AnalogAdd keeps the returned address.
                                                typedModule.AnalogAdd.Value = WidupFastAnalog.GetAddrFastAnalogToAssign(typedModule.AnalogAdd.Value, at, typedModule.ParameterId.Value);
                                                WidupFastAnalog.SetFastAnalogueAddress(typedModule.AnalogAdd.Value, at, typedModule.ParameterId.Value);
                                                break;
                                            }

                                        case Parts.SHJWD200WE115:
                                        case Parts.SHJWD200WE230:
                                        case Parts.SHJWD200WEBLS230:
                                        case Parts.SHJWD200WEWLS230:
                                            {
                                                // Added to smartModulesList before the property
                                                // check, so every dimmer reaching this case goes to
                                                // SmartLightHelper.Compile, even one whose property
                                                // cast fails.
                                                smartModulesList.Add(module);
                                                isolatedModules.Add(module.UId, module);
                                                var typedModule = (module.GetGlobalProperty() as WidupDimmer);
                                                if (typedModule == null)
                                                {
                                                    break;
                                                }
                                                var mod4At = BusHelper.GetModuleUsedSignals(module);
                                                if (mod4At == null || !mod4At.Any()) //IsolatedModulesSignal
                                                {
                                                    break;
                                                }
                                                var at = 0;
                                                // Same AnalogPack to at mapping as the relay case:
                                                // for example, AnalogPack 3 gives at = 9.
                                                switch (typedModule.AnalogPack.Value)
                                                {
                                                    case 0:
                                                        at = 0; break;
                                                    case 1:
                                                        at = 2; break;
                                                    case 2:
                                                        at = 5; break;
                                                    case 3:
                                                        at = 9; break;
                                                }

                                                // Records the dimmer's fast-analog address in the
                                                // shared map, after the relay and push-button
                                                // modules handled earlier in the loop.
                                                typedModule.AnalogAdd.Value = WidupFastAnalog.GetAddrFastAnalogToAssign(typedModule.AnalogAdd.Value, at, typedModule.ParameterId.Value);
                                                WidupFastAnalog.SetFastAnalogueAddress(typedModule.AnalogAdd.Value, at, typedModule.ParameterId.Value);

                                                break;
                                            }
                                        // Input modules: at adds 2 for each used IN_1 to IN_4
                                        // signal in DIGITAL_MODE, and takes 2 back for IN_2 when
                                        // PairA is set and for IN_4 when PairB is set.
                                        case Parts.SHJWINS04115:
                                        case Parts.SHJWINS04230:
                                            isolatedModules.Add(module.UId, module);
                                            // With a property of another type, the analog step is
                                            // skipped, but the signal-class step below still runs.
                                            var typedMod = (module.GetGlobalProperty() as WidupInput);
                                            if (typedMod != null)
                                            {
                                                var at = 0;
                                                // With all four inputs used and digital, PairA on
                                                // and PairB off, at = 8 − 2 = 6; with none used and
                                                // digital, at stays 0.
                                                if (BusHelper.GetModuleUsedSignals(module) != null)
                                                {
                                                    foreach (var signal in BusHelper.GetModuleUsedSignals(module))
                                                    {
                                                        if (signal.GetIdentifier() == SignalNames.IN_1 || signal.GetIdentifier() == SignalNames.IN_2
                                                        || signal.GetIdentifier() == SignalNames.IN_3 || signal.GetIdentifier() == SignalNames.IN_4)
                                                        {
                                                            if (signal.GetSignalProperty().WorkMode.Value == SignalProperty.WorkModeEnum.DIGITAL_MODE)
                                                            {
                                                                at += 2;
                                                            }
                                                        }
                                                    }

                                                    // Subtracts only when the used IN_2 is digital, so
                                                    // at never goes below the 2 it added for that same
                                                    // signal.
                                                    if (typedMod.PairA.Value)
                                                    {
                                                        foreach (var signal in BusHelper.GetModuleUsedSignals(module))
                                                        {
                                                            if (signal.GetIdentifier() == SignalNames.IN_2 && signal.GetSignalProperty().WorkMode.Value == SignalProperty.WorkModeEnum.DIGITAL_MODE)
                                                            {
                                                                at -= 2;
                                                            }
                                                        }
                                                    }

                                                    if (typedMod.PairB.Value)
                                                    {
                                                        foreach (var signal in BusHelper.GetModuleUsedSignals(module))
                                                        {
                                                            if (signal.GetIdentifier() == SignalNames.IN_4 && signal.GetSignalProperty().WorkMode.Value == SignalProperty.WorkModeEnum.DIGITAL_MODE)
                                                            {
                                                                at -= 2;
                                                            }
                                                        }
                                                    }
                                                }

                                                // Unlike the other families, this case asks for an
                                                // address even when at is 0 or there are no used
                                                // signals, as long as the property cast worked.
                                                typedMod.AnalogAdd.Value = WidupFastAnalog.GetAddrFastAnalogToAssign(typedMod.AnalogAdd.Value, at, typedMod.ParameterId.Value);
                                                WidupFastAnalog.SetFastAnalogueAddress(typedMod.AnalogAdd.Value, at, typedMod.ParameterId.Value);
                                            }
                                            break;
                                    }

                                    // For input parts, every signal in SignalList (used or not)
                                    // gets a class from its TypeFlag. TYPE_IN is tested first, so
                                    // a signal flagged both in and out becomes an input; a signal
                                    // with neither flag keeps its class.
                                    if (module.GetPartNumber() == Parts.SHJWINS04115 || module.GetPartNumber() == Parts.SHJWINS04230)
                                    {
                                        foreach (var signal in module.SignalList)
                                        {
                                            if (signal.Value.GetSignalProperty().TypeFlag.Value.HasFlag(SignalProperty.SignalTypeEnum.TYPE_IN))
                                            {
                                                signal.Value.GetSignalProperty().SigClass.Value = SignalProperty.SIG_CLASS_INPUT;
                                            }
                                            else if (signal.Value.GetSignalProperty().TypeFlag.Value.HasFlag(SignalProperty.SignalTypeEnum.TYPE_OUT))
                                            {
                                                signal.Value.GetSignalProperty().SigClass.Value = SignalProperty.SIG_CLASS_OUTPUT;
                                            }
                                        }
                                    }

                                    // FOURTH: Generate family value based on usedStatus
                                    usedStatus |= (int)module.GetUsedStatus();
                                }
                            }
                        }
                    }
                }
            }

            // -FIFTH: Fill shortAddress variables from router (router & children) (ParentID)-
            if (routers.Any())
            {
                // Walks every module on this submaster. RouterId is set only when the parent
                // module is also in routers; otherwise it keeps its previous value.
                foreach (var parent in routers)
                {
                    // Holds the parent's short address; a parent left isolated has 0, so its
                    // child's RouterId becomes 0.
                    var router = 0;
                    // This switch also covers window sensors and push buttons, which the first
                    // pass never tags with IsRouter or an analog address.
                    switch (parent.Value.GetPartNumber())
                    {
                        case Parts.SHJWD200WE115:
                        case Parts.SHJWD200WE230:
                        case Parts.SHJWD200WEBLS230:
                        case Parts.SHJWD200WEWLS230:
                            {
                                var parentOptions = (parent.Value.GetGlobalProperty() as WidupDimmer);
                                // A parent that is the submaster itself is never in routers, so
                                // modules hanging directly off the submaster keep their RouterId.
                                if (!routers.ContainsKey(parent.Value.ParentMod.UId))
                                {
                                    break;
                                }
                                router = routers[parent.Value.ParentMod.UId].GetShortAddress();
                                parentOptions.RouterId.Value = router;
                                break;
                            }

                        // Includes the same two literal relay part numbers as the analog switch.
                        case Parts.SHJWRE10AE115:
                        case Parts.SHJWRE10AE230:
                        case "SHDWRE16AE230":
                        case Parts.SHJWRE10AEBLS230:
                        case Parts.SHJWRE10AEWLS230:
                        case Parts.SHJWEM16A115:
                        case Parts.SHJWEM16A230:
                        case "SHDWEM16A230":
                            {
                                var parentOptions = (parent.Value.GetGlobalProperty() as WidupRelay);
                                if (!routers.ContainsKey(parent.Value.ParentMod.UId))
                                {
                                    break;
                                }
                                router = routers[parent.Value.ParentMod.UId].GetShortAddress();
                                parentOptions.RouterId.Value = router;
                                break;
                            }

                        case Parts.SHJWINS04115:
                        case Parts.SHJWINS04230:
                            {
                                var parentOptions = (parent.Value.GetGlobalProperty() as WidupInput);
                                if (!routers.ContainsKey(parent.Value.ParentMod.UId))
                                {
                                    break;
                                }
                                router = routers[parent.Value.ParentMod.UId].GetShortAddress();
                                parentOptions.RouterId.Value = router;
                                break;
                            }

                        // Window sensors take their RouterId from the parent, the same as the
                        // other families.
                        case Parts.SHDWWISENIN1:
                        case Parts.SHDWWISEN:
                            {
                                var parentOptions = (parent.Value.GetGlobalProperty() as WidupWindowSensor);
                                if (!routers.ContainsKey(parent.Value.ParentMod.UId))
                                {
                                    break;
                                }
                                router = routers[parent.Value.ParentMod.UId].GetShortAddress();
                                parentOptions.RouterId.Value = router;
                                break;
                            }

                        // Push buttons without temperature use WidupPushButton options; the
                        // temperature variants follow as a separate case.
                        case Parts.SHE5XWLS4:
                        case Parts.SHA4XWLS4:
                        case Parts.SHE5XWLS4WF:
                        case Parts.SHE5XWLS4BF:
                            {
                                var parentOptions = (parent.Value.GetGlobalProperty() as WidupPushButton);
                                if (!routers.ContainsKey(parent.Value.ParentMod.UId))
                                {
                                    break;
                                }
                                router = routers[parent.Value.ParentMod.UId].GetShortAddress();
                                parentOptions.RouterId.Value = router;
                                break;
                            }

                        case Parts.SHE5XWLS4WFT:
                        case Parts.SHE5XWLS4BFT:
                            {
                                var parentOptions = (parent.Value.GetGlobalProperty() as WidupTemperaturePushButton);
                                if (!routers.ContainsKey(parent.Value.ParentMod.UId))
                                {
                                    break;
                                }
                                router = routers[parent.Value.ParentMod.UId].GetShortAddress();
                                parentOptions.RouterId.Value = router;
                                break;
                            }

                        // Written as a positive test, but it behaves the same as the early-break
                        // cases above.
                        case Parts.SBP2WREP230:
                            {
                                var parentOptions = (parent.Value.GetGlobalProperty() as WidupRepeater);
                                if (routers.ContainsKey(parent.Value.ParentMod.UId))
                                {
                                    router = routers[parent.Value.ParentMod.UId].GetShortAddress();
                                    parentOptions.RouterId.Value = router;
                                }
                                break;
                            }

                    }
                }
            }

            //Compute fast and group values for routed modules
            foreach (var child in routedModules)
            {
                // Only modules with a nonzero short address are visited, so signals of modules
                // with address 0 keep their DupChannel untouched.
                if (child.Value != null && connectedModulesList.ContainsKey(child.Value.UId))
                {
                    foreach (var childSig in connectedModulesList[child.Value.UId])
                    {
                        // Fast input is tested first, so a signal that needs both fast input and
                        // fast output gets only a fast-input channel.
                        if (ObjectTypeManager.Instance.GetIsFastInputRequired(childSig)) //EXIST FI
                        {
                            // The signal's current channel and its UId go to the map, and the
                            // returned value becomes its DupChannel.
                            childSig.SetDupChannel(WidupFastInput.AddToFastInputOrAssign(childSig.GetDupChannel(), childSig.UId));
                            // A channel that is still NOT_DEFINED_CHANNEL after the map call is
                            // recorded in isolatedSignalsList; Add throws if the same signal UId
                            // is recorded twice.
                            if (childSig.GetDupChannel() == MapWidupConstants.NOT_DEFINED_CHANNEL)
                            {
                                isolatedSignalsList.Add(childSig.UId, childSig); // not defined but child
                            }
                        }
                        else if (ObjectTypeManager.Instance.GetIsFastOutputRequired(childSig)) // EXIST FO
                        {
                            childSig.SetDupChannel(WidupFastOutput.AddToFastOutputOrAssign(childSig.GetDupChannel(), childSig.UId));
                            if (childSig.GetDupChannel() == MapWidupConstants.NOT_DEFINED_CHANNEL)
                            {
                                isolatedSignalsList.Add(childSig.UId, childSig); // not defined but child
                            }
                        }
                        else
                        {
                            // Signals that need neither kind of channel are reset to
                            // NOT_DEFINED_CHANNEL, clearing any old value.
                            childSig.SetDupChannel(MapWidupConstants.NOT_DEFINED_CHANNEL) ; // not defined
                        }
                    }
                }
            }

            // Published after all modules are processed. SmartLightHelper runs afterwards, so it
            // takes fast output, fast input and group slots only after module signals have taken
            // theirs.
            Isub.SetUsedStatus(usedStatus);

            /* Start SmartLight generation */
            SmartLightHelper.Compile(smartModulesList, this);

            /* End SmartLight generation */
        }
    }


    /// <summary>
    /// Assigns bus channels to smart-light functions; the call to Smart.SmartLightHelper below is
    /// written with its namespace because the two classes share a name.
    /// </summary>
    public static class SmartLightHelper
    {
        /// <summary>
        /// Reads the project singleton on each access rather than caching it.
        /// </summary>
        private static FENTATIA.Model.Project.Project Project
        {
            get
            {
                return FENTATIA.Model.Project.Project.GetInstance();
            }
        }

        /// <summary>
        /// Needs the same bus whose maps the module pass has just filled.
        /// </summary>
        public static void Compile(IList<FENTATIA.Model.Core.Modules.IModule> modules, BusWidup bus)
        {
            if (bus == null || modules == null) return;
            // An empty dimmer list skips the whole pass, so no smart-light function gets channels
            // on a bus without dimmers.
            if (modules.Count == 0) return;
            // Visits every FnSmartLight function in the project.
            foreach (var function in from o in Project.GetAllFunctions() where o.ObjectType == ObjectTypes.ObjEnum.FnSmartLight select o)
            {

                // Functions whose predefined form is not an FnSmartLight are skipped.
                var moduleBase = function.GetAsPredefinedFunction() as FnSmartLight;
                if(moduleBase != null)
                {
                    SmartLightEnum.CfgFlagEnum cfg = (SmartLightEnum.CfgFlagEnum)moduleBase.Flags.Content.Value;
                    bool isManual = cfg.HasFlag(SmartLightEnum.CfgFlagEnum.ST_LIGHT_MANUAL);
                    // Manual smart-light functions are skipped, so their output, input and group
                    // values stay as they were.
                    if (isManual) continue;


                    // FastOutputs N fills slots 0 to N−1 and sets the rest to NOT_DEFINED_CHANNEL.
                    // For example, N = 3 assigns slots 0 to 2 from SigMain, SigState and
                    // SigCustom1 and leaves slots 3 and 4 undefined.
                    if (moduleBase.ModuleInfo.FastOutputs.Value >= 1)
                    {
                        // Each slot passes its current value and the UId of its source signal to
                        // the shared fast-output map.
                        moduleBase.ModuleInfo.FastOutput0.Value = bus.WidupFastOutput.AddToFastOutputOrAssign(moduleBase.ModuleInfo.FastOutput0.Value, moduleBase.SigMain.UId);
                    }
                    else
                    {
                        moduleBase.ModuleInfo.FastOutput0.Value = MapWidupConstants.NOT_DEFINED_CHANNEL; //not defined
                    }

                    if (moduleBase.ModuleInfo.FastOutputs.Value >= 2)
                    {
                        moduleBase.ModuleInfo.FastOutput1.Value = bus.WidupFastOutput.AddToFastOutputOrAssign(moduleBase.ModuleInfo.FastOutput1.Value, moduleBase.SigState.UId);
                    }
                    else
                    {
                        moduleBase.ModuleInfo.FastOutput1.Value = MapWidupConstants.NOT_DEFINED_CHANNEL; //not defined
                    }

                    if (moduleBase.ModuleInfo.FastOutputs.Value >= 3)
                    {
                        moduleBase.ModuleInfo.FastOutput2.Value = bus.WidupFastOutput.AddToFastOutputOrAssign(moduleBase.ModuleInfo.FastOutput2.Value, moduleBase.SigCustom1.UId);
                    }
                    else
                    {
                        moduleBase.ModuleInfo.FastOutput2.Value = MapWidupConstants.NOT_DEFINED_CHANNEL; //not defined
                    }

                    // Slot 3 is keyed by SigLevel.UId.
                    if (moduleBase.ModuleInfo.FastOutputs.Value >= 4)
                    {
                        moduleBase.ModuleInfo.FastOutput3.Value = bus.WidupFastOutput.AddToFastOutputOrAssign(moduleBase.ModuleInfo.FastOutput3.Value, moduleBase.SigLevel.UId);
                    }
                    else
                    {
                        moduleBase.ModuleInfo.FastOutput3.Value = MapWidupConstants.NOT_DEFINED_CHANNEL; //not defined
                    }

                    if (moduleBase.ModuleInfo.FastOutputs.Value >= 5)
                    {
                        // Slot 4 is also keyed by SigLevel.UId, the same signal as slot 3.
                        moduleBase.ModuleInfo.FastOutput4.Value = bus.WidupFastOutput.AddToFastOutputOrAssign(moduleBase.ModuleInfo.FastOutput4.Value, moduleBase.SigLevel.UId);
                    }
                    else
                    {
                        moduleBase.ModuleInfo.FastOutput4.Value = MapWidupConstants.NOT_DEFINED_CHANNEL; //not defined
                    }

                    // Fast input slot 0 and the main group are assigned whatever FastOutputs
                    // holds; they are keyed by SigTc and SigCustom1.
                    moduleBase.ModuleInfo.FastInput0.Value = bus.WidupFastInput.AddToFastInputOrAssign(moduleBase.ModuleInfo.FastInput0.Value, moduleBase.SigTc.UId);
                    moduleBase.ModuleInfo.GroupMain.Value = bus.WidupGroupDimmer.AddToGroupOrAssign(moduleBase.ModuleInfo.GroupMain.Value, moduleBase.SigCustom1.UId);


                    // Slave group 1 is keyed by SigMain and slave group 2 by SigState. An unneeded
                    // slave is set to 0, not NOT_DEFINED_CHANNEL.
                    if (moduleBase.ModuleInfo.NeedSlave1.Value)
                    {
                        moduleBase.ModuleInfo.GroupSlave1.Value = bus.WidupGroupDimmer.AddToGroupOrAssign(moduleBase.ModuleInfo.GroupSlave1.Value, moduleBase.SigMain.UId);
                    }
                    else
                    {
                        moduleBase.ModuleInfo.GroupSlave1.Value = 0; //NOT_DEFINED_VALUE
                    }
                    if (moduleBase.ModuleInfo.NeedSlave2.Value)
                    {
                        moduleBase.ModuleInfo.GroupSlave2.Value = bus.WidupGroupDimmer.AddToGroupOrAssign(moduleBase.ModuleInfo.GroupSlave2.Value, moduleBase.SigState.UId);
                    }
                    else
                    {
                        moduleBase.ModuleInfo.GroupSlave2.Value = 0; //NOT_DEFINED_VALUE
                    }

                    //Codesys dimmers
                    Smart.SmartLightHelper.CopyToDimmerModuleOptions(moduleBase);


                }
            }
        }
    }
}
