/*
 * Models a simple Dupline separator alarm module. OnInit sets the bus load, appends one digital
 * alarm input and one relay output, names each through its accessor, and clears Properties. Both
 * accessors read index 0 of their list, so each list must hold only the signal added here.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    /// <summary>
    /// Separator alarm module: the separator alarm as input and one relay output.
    /// </summary>
    internal class PNBH2SEP230 : SimpleDuplineBase
    {
        #region Constructors

        /// <summary>
        /// Both constructors pass the same type code, alarm product family and simple Dupline
        /// network; GetNewInstance picks the restoring one when a Uid is given.
        /// </summary>
        public PNBH2SEP230() : base("BH2_SEP_230", ElementFamilies.Module__AlarmProduct, NetworkFamilies.SimpleDupline)
        { }

        public PNBH2SEP230(int idToRestore) : base("BH2_SEP_230", ElementFamilies.Module__AlarmProduct, idToRestore, NetworkFamilies.SimpleDupline)
        { }

        public static PNBH2SEP230 GetNewInstance(InstanceParameter instParam)
        {
            PNBH2SEP230 module;

            if (instParam.Uid.HasValue)
            {
                module = new PNBH2SEP230(instParam.Uid.Value);
            }
            else
            {
                module = new PNBH2SEP230();
            }

            // Location is set on both paths before the module is returned.
            module.CurrentLocation = instParam.Location;
            return module;
        }

        #endregion

        protected override void OnInit()
        {
            base.OnInit();

            // Set after base.OnInit, so this load replaces any the base set.
            this.BusLoad = new BusLoad(0.5, 5.5);

            // The alarm input must be added first; SignalAlarm1 reads IN[0].
            ProvidedSignals[SignalDirections.Input].Add(
                FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Alarm,
                OptionFamilies.Signal_SimpleDuplineFastIO, 1, 1));
            SignalAlarm1.Relationship = "in_1";
            SignalAlarm1.SystemName = "in_1";

            ProvidedSignals[SignalDirections.Output].Add(
                FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele,
                OptionFamilies.Signal_SimpleDuplineFastIO, 2, 1));
            // SignalOutput1 reads output index 0, so this naming works only after the relay has
            // been added above.
            SignalOutput1.Relationship = "out_1";
            SignalOutput1.SystemName = "out_1";

            // Cleared last, so no properties remain on the module.
            Properties.Clear();
        }

        #region Signals

        public ModuleSignal SignalAlarm1 { get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; } }

        public ModuleSignal SignalOutput1 { get { return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; } }

        #endregion
    }
}
