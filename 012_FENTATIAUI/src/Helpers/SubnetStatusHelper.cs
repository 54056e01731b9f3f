/*
 * Exposes one shared SubnetStatusHelper, built by the static constructor and returned by
 * GetInstance. That instance carries two checkbox lists and a button-click flag. IsSinVisible
 * decides from a module's network family and part number.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using System.Collections.Generic;
using System.Windows.Controls;

namespace FENTATIA.UI.Helpers
{
    class SubnetStatusHelper
    {
        private static readonly SubnetStatusHelper _addrHelper;

        public List<CheckBox> DicCkChecked { get; set; }
        public List<CheckBox> DicAllAvailableCheckBox { get; set; }
        public bool IsButtonClick { get; set; }

        /// <summary>
        /// Runs once before first use, so the null check always passes and GetInstance never
        /// returns null.
        /// </summary>
        static SubnetStatusHelper()
        {
            if (_addrHelper == null)
            {
                _addrHelper = new SubnetStatusHelper();
            }
        }

        public static SubnetStatusHelper GetInstance()
        {
            return _addrHelper;
        }

        public bool IsSinVisible(IModule iModule)
        {
            const string sinSwitchPartNumber = "SH2DUG24";

            bool isNormMask = iModule.NetFamily == NetworkFamilies.EnOcean
                              || iModule.NetFamily == NetworkFamilies.KnxTpSemantic 
                              || iModule.NetFamily == NetworkFamilies.WiredBreakerRCBO;

            // OneWire modules qualify only with this one part number; all other families return
            // false. A null module throws on the first property read.
            bool isSinSwitch = iModule.NetFamily == NetworkFamilies.OneWire
                               && iModule.PartNumber == sinSwitchPartNumber;

            return isNormMask || isSinSwitch;
        }
    }
}
