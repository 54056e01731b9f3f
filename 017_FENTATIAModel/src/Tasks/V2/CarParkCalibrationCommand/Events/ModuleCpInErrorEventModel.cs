/*
 * Carries seven diagnostic flags of one module under the event name Name passed to the base event.
 * Each flag is copied unchanged from the constructor argument in the same position.
 */
using FENTATIA.Events;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events
{
    /// <summary>
    /// The diagnostic flags read from a car-park sensor.
    /// </summary>
    public class ModuleCpInErrorEventModel : BaseEventModel
    {
        public static string Name = "UWP.Model.Tasks.V2.CarParkCalibrationCommand.Events.ModuleCpInErrorEventModel";

        /// <summary>
        /// The seven bool parameters share one type, so swapping two arguments at a call site
        /// compiles without warning; keep their order in step with the properties.
        /// </summary>
        public ModuleCpInErrorEventModel(IModule moduleToUpdate, bool isPowVoltageDropError, bool isDuplineVoltageDrop, bool isBaseHolderFault, bool isLocalButtonFault, bool isInCalibrationError, bool isSensorElementDamaged, bool isCrossTalkError) : base(Name)
        {
            ModuleToUpdate = moduleToUpdate;
            IsPowVoltageDropError = isPowVoltageDropError;
            IsDuplineVoltageDrop = isDuplineVoltageDrop;
            IsBaseHolderFault = isBaseHolderFault;
            IsLocalButtonFault = isLocalButtonFault;
            IsInCalibrationError = isInCalibrationError;
            IsSensorElementDamaged = isSensorElementDamaged;
            IsCrossTalkError = isCrossTalkError;
        }

        public IModule ModuleToUpdate { get; private set; }

        public bool IsPowVoltageDropError { get; private set; }

        public bool IsDuplineVoltageDrop { get; private set; }

        public bool IsBaseHolderFault { get; private set; }

        public bool IsLocalButtonFault { get; private set; }

        public bool IsInCalibrationError { get; private set; }

        public bool IsSensorElementDamaged { get; private set; }

        public bool IsCrossTalkError { get; private set; }
    }
}
