/*
 * Works out which signals, groups and modules are used and how modules hang together under their
 * network. GetModuleUsedSignals walks a module's signals and nested groups, collecting the used
 * signals and writing combined status flags back. The tree helpers follow ParentMod links to find
 * a module's network or top element, its direct children, whether any descendant has used signals,
 * and how deep the tree goes.
 */
using System.Collections.Generic;
using System.Linq;
using static FENTATIA.Common.Used;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Modules.Net;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Project;

namespace FENTATIA.Model.Compile.Modules
{
    public static class BusHelper
    {
        /// <summary>
        /// Returns the module's used signals.
        /// </summary>
        /// <param name="iMod">Parent module interface</param>
        public static HashSet<ISignal> GetModuleUsedSignals(IModule iMod)
        {
            // A null module yields an empty set. The status is the bitwise OR of every signal's
            // used status, from the module and from all nested groups; if any bit is set,
            // DcU_UsedSignals is added.
            HashSet<ISignal> used = [];

            if (iMod != null)
            {
                int status = 0;

                foreach (var i in iMod.SignalList)
                {
                    var iSignal = i.Value;
                    status |= (int)iSignal.GetUsedStatus();
                    if (iSignal.GetUsedStatus() != UsedEnum.None)
                    {
                        used.Add(iSignal);
                    }
                    else
                    {
                        // Unused signals get channel 255 and group 0 written back, so this method
                        // changes signals as well as reading them.
                        iSignal.SetDupChannel(255);
                        iSignal.SetDupGroup(0);
                    }
                }

                foreach (var i in iMod.GroupList)
                {
                    status |= CheckGroups(i.Value, used);
                }
                if (status > 0)
                {
                    status |= (int)UsedEnum.DcU_UsedSignals;
                }
                iMod.SetUsedStatus(status);
                iMod.SetUsedForDiagnosticSignals();
            }
            return used;
        }

        /// <summary>
        /// Recursive counterpart for groups, with the same collection and reset as for module
        /// signals. DcU_UsedGroup is added when any bit is set, and the returned status includes
        /// it, so it is also ORed into the parent's status.
        /// </summary>
        private static int CheckGroups(ISignalProvider iProv, HashSet<ISignal> usedSignal)
        {
            if (iProv == null)
            {
                return 0;
            }
            if (usedSignal == null)
            {
                return 0;
            }

            int status = 0;
            foreach (var i in iProv.SignalList)
            {
                var iSignal = i.Value;
                status |= (int)iSignal.GetUsedStatus();
                if (iSignal.GetUsedStatus() != UsedEnum.None)
                {
                    usedSignal.Add(iSignal);
                }
                else
                {
                    iSignal.SetDupChannel(255);
                    iSignal.SetDupGroup(0);
                }
            }

            foreach (var i in iProv.GroupList)
            {
                status |= CheckGroups(i.Value, usedSignal);
            }

            if (status > 0)
            {
                status |= (int)UsedEnum.DcU_UsedGroup;
            }
            iProv.SetUsedStatus(status);
            return status;
        }

        #region Organizzazione dei moduli e delle sottoreti

        /// <summary>
        /// Returns a module's submaster.
        /// </summary>
        /// <param name="iMod">Parent module interface</param>
        public static IElement GetSubmaster(IElement iMod)
        {
            if (iMod == null)
            {
                return null;
            }

            // Tracks visited UIds so that a ParentMod cycle ends the walk. Example: A's parent is
            // B and B's parent is A. A and B are added, the walk comes back to A, the add fails,
            // and A is returned.
            var usedIds = new HashSet<int>();
            var mod = iMod;

            while (true)
            {
                // The walk stops either at an element with no parent, which is then the result
                // itself, or at the first parent that is an INet, which is returned instead.
                if (mod.ParentMod == null)
                {
                    return mod;
                }
                if (mod.ParentMod is INet)
                {
                    return mod.ParentMod;
                }
                if (mod.ParentMod == mod || !usedIds.Add(mod.UId))
                {
                    return mod; // stop loop
                }
                mod = mod.ParentMod;
            }
        }

        /// <summary>
        /// Returns all module's children.
        /// </summary>
        /// <param name="iMod">Parent module interface</param>
        public static HashSet<IModule> GetModuleChildren(IModule iMod)
        {
            // Returns only direct children: a module matches when its ParentMod UId equals iMod's
            // UId. Network elements and parentless modules are skipped, and every project module
            // is scanned on each call.
            HashSet<IModule> ret = [];
            var mAll = Project.GetAllModules();
            foreach (var i in mAll)
            {
                if (i is INet)
                {
                    continue;
                }

                if (GetSubmaster(i) == null || i.ParentMod == null)
                {
                    continue;
                }

                // ParentMod is dereferenced here; a module with no parent is its own submaster,
                // and that case is filtered out above.
                if (iMod.UId == i.ParentMod.UId)
                {
                    ret.Add(i);
                }
            }

            return ret;
        }


        /// <summary>
        /// Determines if a module and all its children are used.
        /// </summary>
        /// <param name="iMod">Parent module interface</param>
        public static bool IsChildrenUsed(IModule iMod)
        {
            // Only descendants are checked, not iMod itself. The search is depth-first and stops
            // at the first descendant with a used signal. Each check goes through
            // GetModuleUsedSignals, so it also writes status changes.
            var children = GetModuleChildren(iMod);
            if (children.Any())
            {
                foreach (var i in children)
                {
                    if (GetModuleUsedSignals(i).Any())
                    {
                        return true;
                    }
                    if (IsChildrenUsed(i))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Calculates the depth of an hierachical module tree.
        /// </summary>
        /// <param name="iModChildren">All children</param>
        /// <param name="depth">Depth</param>
        public static int CalculateDepth(HashSet<IModule> iModChildren, int depth = 0)
        {
            // Trace: a child with no children returns depth + 1, so one level below the start
            // gives 1. Once a nested call reaches 5 or more, 0x7FFF is returned; being at least 5,
            // it passes straight up. Each child's result replaces newDepth.
            var newDepth = 0;
            if (depth > newDepth)
            {
                newDepth = depth;
            }
            if (iModChildren.Any())
            {
                foreach (var m in iModChildren)
                {
                    newDepth = CalculateDepth(GetModuleChildren(m), depth + 1);
                    if (newDepth >= 5)
                    {
                        return 0x7FFF; //Cycle detected
                    }
                }
            }
            return newDepth;
        }
        #endregion

        private static Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();
    }
}
