/*
 * Maps a multigate function into a BACnet provider with one status group and two direct objects,
 * then registers it with the gateway. Numbering follows the same pattern as the other maps. _index
 * is reset to 0 for the provider and post-incremented for each group and child, giving status
 * group 1 with children 2 to 7, action 8 and config flags 9.
 */
using System.Collections.Generic;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.GatewayBacnet.Note;
using FENTATIA.Model.GatewayBacnet;
using static FENTATIA.Model.GatewayBacnet.BacEnum;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMultigate;

namespace FENTATIA.Model.GatewayBacnet.Map
{
    public static class MapFxMultigate
    {
        /// <summary>
        /// Shared by BuildMap and GetRegisterStatus, and meaningful only during a build, since
        /// BuildMap resets it first.
        /// </summary>
        private static int _index = 0;
        
        public static void BuildMap(FnBase fb)
        {
            var f = fb as FnMultigate;
            // Input that is not a multigate returns without touching _index or the gateway.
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
            
            
            // The group index is taken before GetRegisterStatus increments the counter for its six
            // children.
            Map.AddBacnetObject(_index++, provider, f.RawFunction, f.Status, GetRegisterStatus(f.Status));
            Map.AddBacnetObject(_index++, Obj.MultiStateOutput, provider, f.RawFunction, f.Action, new SizeBac(f.Action.Content), Note.Note.NoteBac.FxMultigateAction);
            // The config flags become a multistate input with their own note, separate from the
            // status flags inside the group.
            Map.AddBacnetObject(_index++, Obj.MultistateInput, provider, f.RawFunction, f.Flags, new SizeBac(f.Flags.Content), Note.Note.NoteBac.FxMultigateConfigFlag);
            GatewayBacnet.AddBacnetProvider(provider);
        }

        /// <summary>
        /// State, flags and four formula states. The four formula states share one note, so they
        /// differ only by their option and by keys s1 to s4.
        /// </summary>
        private static IList<BacnetInfoObject> GetRegisterStatus(MultigateStatus s)
        {
            return new List<BacnetInfoObject>()
            {
                Map.GetBacnetObjetFromOpt(_index++, Obj.MultiStateValue, s, s.State, new SizeBac(s.State),"s", Note.Note.NoteBac.FxMultigateState),
                Map.GetBacnetObjetFromOpt(_index++, Obj.MultistateInput, s, s.Flags, new SizeBac(s.Flags),"f", Note.Note.NoteBac.FxMultigateFlag),
                Map.GetBacnetObjetFromOpt(_index++, Obj.MultiStateValue, s, s.State1, new SizeBac(s.State1),"s1", Note.Note.NoteBac.FxMultigateFormulaState),
                Map.GetBacnetObjetFromOpt(_index++, Obj.MultiStateValue, s, s.State2, new SizeBac(s.State2),"s2", Note.Note.NoteBac.FxMultigateFormulaState),
                Map.GetBacnetObjetFromOpt(_index++, Obj.MultiStateValue, s, s.State3, new SizeBac(s.State3),"s3", Note.Note.NoteBac.FxMultigateFormulaState),
                Map.GetBacnetObjetFromOpt(_index++, Obj.MultiStateValue, s, s.State4, new SizeBac(s.State4),"s4", Note.Note.NoteBac.FxMultigateFormulaState)
            };
        }
        
        private static IGatewayBacnet GatewayBacnet => FENTATIA.Model.GatewayBacnet.GatewayBacnet.Instance;
    }
}
