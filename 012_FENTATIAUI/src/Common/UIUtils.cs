using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;

namespace FENTATIA.UI.Common
{
    /// <summary>
    /// Combo entries made from the model's enums: each shows the value's localized name and holds
    /// the value in its Tag.
    /// </summary>
    public static class UIUtils
    {
        /// <summary>
        /// One entry per sub-master mode, in the enum's order (wired, then wireless, ...).
        /// </summary>
        public static List<ComboBoxItem> GetItems_SubMasterModes()
        {
            return Enum.GetValues(typeof(SubMasterModes)).Cast<SubMasterModes>()
                .Select(mode => new ComboBoxItem { Content = mode.Localize(), Tag = mode })
                .ToList();
        }
    }
}
