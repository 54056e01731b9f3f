/*
 * Backs the SMS/mail function type. OnSetupFunction fetches the "FxSmsMail" Function record by id,
 * creates its properties and registers its options under the record's UId. After that, every
 * option property is a live lookup in the shared OptionManager by that UId and a fixed name.
 * Base-class queries for icon, state text and action text are answered from those options and from
 * SmsMailEnum tables. A lazily built dynamic-settings object holds one command-enable flag, and
 * three local option groups are returned as the function's signal groups.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Project;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.ToolBehaviour.ObjectTypes.Signals;
using FENTATIA.Model.WebApi.Note;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmsMail;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Signals.NameProperty.SpecificAsset;

namespace FENTATIA.Model.Core.Functions.v2
{
    public class FnSmsMail : FnBase
    {
        /// <summary>
        /// Concrete record behind RawFunction; it stays null until OnSetupFunction runs or the
        /// setter receives a Function.
        /// </summary>
        private Function _function = null;
        /// <summary>
        /// Created on first use by either StoreDynamicSettings or OnGetDynamicSettings, then kept
        /// and reused.
        /// </summary>
        private DynamicSettingsSmsMail _DynamicSettings;

        public FnSmsMail(IFunction fun = null, int? id = null) :  base(fun, id)
        {

        }

        public override IFunction RawFunction
        {
            get { return _function; }
            // The as-cast stores null when the value is not a Function, so RawFunction and every
            // option lookup that reads its UId would then fail.
            protected set { _function = value as Function; }
        }

        protected override void OnSetupFunction(int? id)
        {
            // Assigned first because the next two calls read RawFunction and _function.UId.
            _function = Function.GetInstance("FxSmsMail", id);

            FunHelper.CreateFunctionProperties(RawFunction, ObjectTypes.ObjEnum.FnSmsMail);
            // Registers this function's options under its UId; the option properties below have
            // nothing to find until this has run.
            SmsMailOptionHelper.SetupOptions(_function.UId, IdHelper.GetInstance(), OptionManager.Instance);
        }

        protected override string OnGetIconPath()
        {
            // The icon path is the Icon option's stored content, so editing that option changes
            // the icon.
            return Icon.Content.Value;
        }

        protected override string OnGetLiveStatusString()
        {
            // Maps the numeric state currently held in the Status option to its display text.
            return SmsMailEnum.GetStateString(Status.State.CurrentValue);
        }

        protected override IDictionary<int, string> OnGetListState()
        {
            return SmsMailEnum.GetMapState();
        }

        protected override BaseAction OnGetAction(BaseAction act)
        {
            return ActionHelper.GetCommandInt(act);
        }

        protected override string OnGetActionText(BaseAction act)
        {
            return SmsMailEnum.GetActionString(0, act);
        }

        protected override IDictionary<int, string> OnGetListAction()
        {
            return SmsMailEnum.GetMapAction();
        }

        protected override BaseAction OnGetActionFromJsonObject(JObject jo)
        {
            // A null object yields a default ActionInt instead of failing; otherwise the JSON is
            // turned back into text and read as ActionInt, whatever action shape it described.
            if (jo == null) return new ActionInt();
            return JsonConvert.DeserializeObject<ActionInt>(jo.ToString());
        }

        // dynamic settings
        public void StoreDynamicSettings(bool en)
        {
            // Creating the object here skips the SmsReceiver default applied in
            // OnGetDynamicSettings, so a value stored first wins over the receiver setting.
            if (_DynamicSettings == null)
            {
                _DynamicSettings = new DynamicSettingsSmsMail();
            }

            _DynamicSettings.CmdEnable = en;
        }

        protected override DynamicSettingsBase OnGetDynamicSettings()
        {
            if (_DynamicSettings == null)
            {
                _DynamicSettings = new DynamicSettingsSmsMail();
                // The receiver's enable flag seeds CmdEnable only when nothing was stored before;
                // later receiver changes do not reach the cached object.
                _DynamicSettings.CmdEnable = SmsReceiver.ReceiverEnable.Value;
            }

            return _DynamicSettings;
        }

        // options
        public SmsMailStatus Status => OptionManager.Instance.Get(RawFunction.UId, "Status") as SmsMailStatus;
        /// <summary>
        /// Each option property repeats the OptionManager lookup on every access, and the as-cast
        /// yields null for a missing or differently typed option.
        /// </summary>
        public FunctionOptionInt Action => OptionManager.Instance.Get(RawFunction.UId, "Action") as FunctionOptionInt;
        public FunctionOptionInt Printf => OptionManager.Instance.Get(RawFunction.UId, "Printf") as FunctionOptionInt;
        public FunctionOptionString Icon => OptionManager.Instance.Get(RawFunction.UId, "Icon") as FunctionOptionString;
        public FunctionOptionString UserNote => OptionManager.Instance.Get(RawFunction.UId, "UserNote") as FunctionOptionString;

        public ReceiverParameter MailReceiver =>
            OptionManager.Instance.Get(RawFunction.UId, "MailReceiver") as ReceiverParameter;

        public ReceiverParameter SmsReceiver =>
            OptionManager.Instance.Get(RawFunction.UId, "SmsReceiver") as ReceiverParameter;

        public FunctionOptionString Header =>
            OptionManager.Instance.Get(RawFunction.UId, "Header") as FunctionOptionString;

        public FunctionOptionString Footer =>
            OptionManager.Instance.Get(RawFunction.UId, "Footer") as FunctionOptionString;

        public FunctionOptionString GetCmd =>
            OptionManager.Instance.Get(RawFunction.UId, "GetCmd") as FunctionOptionString;

        public FunctionOptionString CmdTxt =>
            OptionManager.Instance.Get(RawFunction.UId, "CmdTxt") as FunctionOptionString;

        public FunctionOptionString CmdMarker =>
            OptionManager.Instance.Get(RawFunction.UId, "CmdMarker") as FunctionOptionString;

        public FunctionOptionString CmdAckText =>
            OptionManager.Instance.Get(RawFunction.UId, "CmdAckText") as FunctionOptionString;

        public FunctionOptionInt CmdAckMode =>
            OptionManager.Instance.Get(RawFunction.UId, "CmdAckMode") as FunctionOptionInt;

        public FunctionOptionInt TimerDelay => OptionManager.Instance.Get(RawFunction.UId, "TimerDelay") as FunctionOptionInt;
        public FunctionOptionBool SendNext => OptionManager.Instance.Get(RawFunction.UId, "SendNext") as FunctionOptionBool;

        public LocalGroupOptions LocalCmds => OptionManager.Instance.Get(RawFunction.UId, "LocalCmds") as LocalGroupOptions;

        public LocalGroupOptions LocalTriggers =>
            OptionManager.Instance.Get(RawFunction.UId, "LocalTriggers") as LocalGroupOptions;

        public LocalGroupOptions LocalMessage =>
            OptionManager.Instance.Get(RawFunction.UId, "LocalMessage") as LocalGroupOptions;

        protected override IList<LocalGroupOptions> OnGetFunctionSignalGroups()
        {
            // A new list is built on each call, ordered commands, triggers, message; an unresolved
            // group appears as a null entry.
            return new List<LocalGroupOptions> { LocalCmds, LocalTriggers, LocalMessage };
        }
    }
}
