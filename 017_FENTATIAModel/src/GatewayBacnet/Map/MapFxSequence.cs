/*
 * Builds the BACnet provider for a sequence function: identity fields, one status group, then
 * action, start mode, auto-recycle and two timers as direct objects, followed by registration with
 * the gateway. The shared _index is reset to 0 for the provider. The status group then gets 1 and
 * its seven children 2 to 8, followed by action 9, new start work mode 10, auto-recycle 11,
 * recycle timer 12 and disable timer 13.
 */
using System.Collections.Generic;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.GatewayBacnet.Note;
using FENTATIA.Model.GatewayBacnet;
using static FENTATIA.Model.GatewayBacnet.BacEnum;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSequence;

namespace FENTATIA.Model.GatewayBacnet.Map
{
    public static class MapFxSequence
    {
        /// <summary>
        /// Counter shared by BuildMap and GetRegisterStatus; its value outside a build is whatever
        /// the previous build left.
        /// </summary>
        private static int _index = 0; 
        
        public static void BuildMap(FnBase fb)
        {
            var f = fb as FnSequence;
            // Input that is not a sequence returns before the reset, so nothing is numbered or
            // registered.
            if (f == null) return;
            
            _index = 0;
            
            BacnetInfoProvider provider = new BacnetInfoProvider();
            provider.Index = _index++;
            provider.NodeType = NodeType.Node;
            provider.Element = f.RawFunction;
            provider.Id = f.RawFunction.UId;
            provider.ParId = f.RawFunction.ParentMod.UId;
            provider.Name = f.RawFunction.Name;
            provider.Path = f.RawFunction.Path;

            Map.RecoveryBacnetObjectUserData(provider);
            
            // The group number is evaluated before GetRegisterStatus runs, so its children follow
            // it directly.
            Map.AddBacnetObject(_index++, provider, f.RawFunction, f.Status, GetRegisterStatus(f.Status));
            Map.AddBacnetObject(_index++, Obj.MultiStateOutput, provider, f.RawFunction, f.Action, new SizeBac(f.Action.Content), Note.Note.NoteBac.FxSequenceAction);
            Map.AddBacnetObject(_index++, Obj.MultiStateOutput, provider, f.RawFunction, f.NewStartWorkMode, new SizeBac(f.NewStartWorkMode.Content), Note.Note.NoteBac.FxSequenceNewStartWorkMode);
            // AutoRecycle is the only binary output here. The two timers that follow are analog
            // outputs without notes.
            Map.AddBacnetObject(_index++, Obj.BinaryOutput, provider, f.RawFunction, f.AutoRecycle, new SizeBac(f.AutoRecycle.Content));
            Map.AddBacnetObject(_index++, Obj.AnalogOutput, provider, f.RawFunction, f.TimerRecycle, new SizeBac(f.TimerRecycle.Content));
            Map.AddBacnetObject(_index++, Obj.AnalogOutput, provider, f.RawFunction, f.TimerDisable, new SizeBac(f.TimerDisable.Content));
            GatewayBacnet.AddBacnetProvider(provider);
        }

        /// <summary>
        /// Seven objects: state and flags with notes, then current step, step count and three live
        /// timers as analog inputs.
        /// </summary>
        private static IList<BacnetInfoObject> GetRegisterStatus(SequenceStatus s)
        {
            return new List<BacnetInfoObject>()
            {
                Map.GetBacnetObjetFromOpt(_index++, Obj.MultiStateValue, s, s.State, new SizeBac(s.State),"s", Note.Note.NoteBac.FxSequenceState),
                Map.GetBacnetObjetFromOpt(_index++, Obj.MultistateInput, s, s.Flags, new SizeBac(s.Flags),"f", Note.Note.NoteBac.FxSequenceFlag),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput, s, s.Step, new SizeBac(s.Step),"st"),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput, s, s.Steps, new SizeBac(s.Steps),"sts"),
                 Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput, s, s.TimerStepLive, new SizeBac(s.TimerStepLive),"ts"),
                 Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput, s, s.TimerRecycleLive, new SizeBac(s.TimerRecycleLive),"tr"),
                 Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput, s, s.TimerDisableLive, new SizeBac(s.TimerDisableLive),"td"),
            };
        }
        
        /// <summary>
        /// Fully qualified because the bare name GatewayBacnet would resolve to this property
        /// inside the class.
        /// </summary>
        private static IGatewayBacnet GatewayBacnet => FENTATIA.Model.GatewayBacnet.GatewayBacnet.Instance;
    }
}
