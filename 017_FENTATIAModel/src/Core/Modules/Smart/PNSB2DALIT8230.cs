/*
 * Defines the SB2DALIT8230 module as a BaseSmart subclass in the dimmer family on the SmartDupline
 * network. Its properties come from the SB2DALIT8230 object type with the DaliT8 string. Its
 * signal hook creates 81 signals in one fixed sequence: a status signal, 64 entries Sig00 to Sig63
 * named DaliT8Signal, and 16 entries Grp00 to Grp15 named DaliT8Group. Every call receives an
 * explicit, consecutive index from a local counter, so a signal's index depends only on its
 * position in that sequence. Consumption and minimum bus voltage hooks return constants.
 */
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Core.Modules.Smart
{
    class PNSB2DALIT8230 : BaseSmart
    {
        #region Constructors

        /// <summary>
        /// Static factory equivalent to calling the constructor; it keeps no cache, so each call
        /// yields a new instance.
        /// </summary>
        public static PNSB2DALIT8230 GetInstance(int? id, bool? temp) => new PNSB2DALIT8230(id, temp);

        /// <summary>
        /// The constructor only forwards id and temp; all setup is left to BaseSmart and the
        /// overridden hooks below.
        /// </summary>
        public PNSB2DALIT8230(int? id, bool? temp) : base(id, temp)
        {
        }

        #endregion

        #region Methods

        #region Init

        /// <summary>
        /// These three assignments give the module its identity in the model: a part number string,
        /// the Module__Dimmer element family and the SmartDupline network family.
        /// </summary>
        protected override void OnInitModule()
        {
            // The part number string is identical to the SB2DALIT8230 prefix of the ObjEnum
            // members used for the properties and signals below.
            PartNumber = "SB2DALIT8230";
            Family = ElementFamilies.Module__Dimmer;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        /// <summary>
        /// Builds the property set keyed by the SB2DALIT8230 object type. The StatusSmartDevice
        /// string is the same one the other modules here pass, while DaliT8 replaces their last
        /// argument.
        /// </summary>
        protected override void OnInitProperties() =>
            ModuleHelper.CreateModuleProperties(this, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230, "StatusSmartDevice", "DaliT8");

        /// <summary>
        /// Creation order and index values are coupled, because each call both runs in sequence and
        /// takes the next counter value. Reordering, inserting or removing a line therefore
        /// renumbers every signal after it. The temp flag from the caller is passed unchanged to
        /// all 81 calls.
        /// </summary>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // The counter starts at 0. Each index: i++ hands the current value to the call and
            // only then increments, so the first signal gets 0, not 1.
            int i = 0;

            // Status takes index 0 and, unlike the rest, passes no name string, so it gets
            // whatever CreateModuleSignal does when that string is omitted.
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Status, index: i++);
            // Sig00 gets index 1, since i is 1 after the status call. In general SigNN receives
            // index NN + 1; for example, Sig10 gets 11.
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig00, "DaliT8Signal", index: i++);
            // Sig01 gets 2. Because the increment sits in the argument list, the value used and
            // the next value are both fixed at this call, with no separate counter update to keep
            // in step.
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig01, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig02, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig03, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig04, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig05, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig06, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig07, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig08, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig09, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig10, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig11, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig12, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig13, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig14, "DaliT8Signal", index: i++);
            // Sig15 takes index 16 and leaves i at 17. The ObjEnum suffix and the index stay
            // exactly one apart through Sig63 only as long as no line above is added or removed.
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig15, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig16, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig17, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig18, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig19, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig20, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig21, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig22, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig23, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig24, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig25, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig26, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig27, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig28, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig29, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig30, "DaliT8Signal", index: i++);
            // Sig31 takes index 32. All 64 DaliT8Signal calls share the same name string and
            // differ only in the ObjEnum member and the index.
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig31, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig32, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig33, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig34, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig35, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig36, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig37, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig38, "DaliT8Signal", index: i++);
            // Sig39 takes index 40, leaving i at 41.
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig39, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig40, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig41, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig42, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig43, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig44, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig45, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig46, "DaliT8Signal", index: i++);
            // Sig47 takes 48. The index arguments are named (index:), so they bind to that
            // parameter regardless of the optional arguments that lie before it.
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig47, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig48, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig49, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig50, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig51, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig52, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig53, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig54, "DaliT8Signal", index: i++);
            // Sig55 takes 56, leaving eight DaliT8Signal entries before the groups start.
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig55, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig56, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig57, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig58, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig59, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig60, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig61, "DaliT8Signal", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig62, "DaliT8Signal", index: i++);
            // Sig63 is the last DaliT8Signal entry: it receives index 64 and leaves i at 65, which
            // is where the group entries begin.
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Sig63, "DaliT8Signal", index: i++);
            // Group entries continue the same counter instead of restarting, so Grp00 gets index
            // 65 and GrpNN gets NN + 65. They use the DaliT8Group name rather than DaliT8Signal.
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Grp00, "DaliT8Group", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Grp01, "DaliT8Group", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Grp02, "DaliT8Group", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Grp03, "DaliT8Group", index: i++);
            // Grp04 takes index 69 (4 + 65).
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Grp04, "DaliT8Group", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Grp05, "DaliT8Group", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Grp06, "DaliT8Group", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Grp07, "DaliT8Group", index: i++);
            // Grp08 takes index 73 (8 + 65).
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Grp08, "DaliT8Group", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Grp09, "DaliT8Group", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Grp10, "DaliT8Group", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Grp11, "DaliT8Group", index: i++);
            // Grp12 takes index 77. The 16 group entries occupy indices 65 to 80.
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Grp12, "DaliT8Group", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Grp13, "DaliT8Group", index: i++);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Grp14, "DaliT8Group", index: i++);
            // Grp15 takes index 80, the highest. Afterwards i is 81, equal to the number of
            // signals created, and is not read again.
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2DALIT8230Grp15, "DaliT8Group", index: i++);
        }

        #endregion

        #region GetConsumption

        /// <summary>
        /// A fixed consumption value for this module, returned however many of its 81 signals
        /// exist; it equals the value PnSb2Di48524 returns.
        /// </summary>
        protected override double OnGetConsumption() => 1;

        #endregion

        #region GetMinBusVoltage

        /// <summary>
        /// A constant minimum bus voltage; every module here returns the same value except
        /// PNBSPPIR90xU, which returns 5.5.
        /// </summary>
        protected override double OnGetMinBusVoltage() => 4.5;

        #endregion

        #endregion
    }
}
