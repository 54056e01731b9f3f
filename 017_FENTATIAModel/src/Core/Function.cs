/*
 * A function element: a signal provider that owns function items, remote commands, options, a
 * state option, additional states and name details, all created in the constructor and torn down
 * in OnDispose. The typed Revision and MainSignalState properties read state that the base class
 * holds, so they depend on the constructor and the base having filled it. The two restore methods
 * put back a persisted identifier on the element and register it with the matching identifier
 * manager.
 */
using System.Collections.Generic;
using System.Diagnostics;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Helpers.CopyPaste;
using FENTATIA.Model.Interfaces;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core
{
    [DebuggerDisplay("Function UId {UId} - {PartNumber}")]
    internal class Function : SignalProvider, Interfaces.IFunction
    {
        public Function(string partNumber, ElementFamilies family, FunctionSignalStateLabelGenerator labelGenerator = null,  bool useSecondaryId = false, IUniqueIdentifierHelper uniqueIdGenerator = null)
             :base (partNumber, family, useSecondaryId, uniqueIdGenerator, "")
        {
            // The typed Revision property below downcasts base.Revision, so a FunctionRevision
            // must be stored here or that property returns null.
            base.Revision = new FunctionRevision();

            FunctionItems = new Dictionary<string, FunctionItem>();

            AvailableRemoteCommands = new List<FunctionRemoteCommands>();
            this.Options = new Dictionary<string, Option>();

            StateLabel = labelGenerator;

            // The factory gets this function as owner; the as-cast yields null if the factory
            // returns a different option type.
            StateOption = FactoryOption.GetOption(OptionFamilies.FunctionState, this) as OptionFunctionState;

            NameDetails = new FunctionName(this);

            AdditionalStates = new Dictionary<string, IAdditionalState>();
        }

        public FunctionRevision Revision
        {
            get { return base.Revision as FunctionRevision; }
        }

        public IDictionary<string, Option> Options { get; set; }

        public IList<FunctionRemoteCommands> AvailableRemoteCommands { get; set; }

        public ISignalState MainSignalState
        {
            // Takes the first signal listed under the State direction; the result is null if that
            // signal is not an ISignalState.
            get { return ProvidedSignals[SignalDirections.State][0] as ISignalState; }
        }

        public IDictionary<string, FunctionItem> FunctionItems { get; set; }

        public override ISignalProvider Copy(bool isCopyFromFunction)
        {
            return CopyStrategy.GetCopyOf(this, isCopyFromFunction);
        }

        public OptionFunctionState StateOption { get; set; }

        public FunctionSignalStateLabelGenerator StateLabel { get; internal set; }

        public IDictionary<string, IAdditionalState> AdditionalStates { get; set; } 

        /// <summary>
        /// Puts back a persisted identifier and hands it to the permanent manager;
        /// RestoreTemporaryUid does the same through TemporaryUidManager instead.
        /// </summary>
        internal void RestoreUid(int restoredUid)
        {
            UId = restoredUid;
            UidManager.RestoreUid(restoredUid, null);
        }

        internal void RestoreTemporaryUid(int restoreUid)
        {
            UId = restoreUid;
            TemporaryUidManager.RestoreUid(restoreUid, null);
        }

        protected override void OnDispose()
        {
            // Base teardown runs first, then each owned item, option and additional state is
            // disposed before the references are dropped.
            base.OnDispose();

            foreach (var item in FunctionItems.Values)
                item.Dispose();

            FunctionItems.Clear();

            AvailableRemoteCommands.Clear();

            foreach (var option in this.Options.Values)
                option.Dispose();

            StateLabel = null;

            StateOption.Dispose();
            StateOption = null;

            NameDetails = null;

            foreach (var additionalState in AdditionalStates.Values)
                additionalState.Dispose();

            AdditionalStates.Clear();
        }
    }
}
