using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// Marks a motor module's running-time property: the timings themselves are options of the
    /// motor output signal (running time, on time, rotation), so this option holds no setting and
    /// the configurators only test that it is there.
    /// </summary>
    [Serializable]
    public class OptionMotorModule : Option
    {
        public OptionMotorModule() : base(OptionFamilies.Module_Motor_Running_Time) { }

        public OptionMotorModule(IElement owner) : base(OptionFamilies.Module_Motor_Running_Time, owner) { }

        /// <summary>
        /// Nothing to put back.
        /// </summary>
        public override void Reset()
        {
        }

        /// <summary>
        /// The option has no value, so no tag.
        /// </summary>
        public override string GetAsTag()
        {
            return string.Empty;
        }
    }
}
