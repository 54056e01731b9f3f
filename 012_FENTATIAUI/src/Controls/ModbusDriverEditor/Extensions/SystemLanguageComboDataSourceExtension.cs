/*
 * Initializes the system language combo source, then returns its items except those whose Value
 * equals "Default". Where is lazy, so the filter runs against ComboDataSource each time the result
 * is enumerated.
 */
using System.Collections.Generic;
using System.Linq;

using FENTATIA.UI.Common.ComboBoxes;
using FENTATIA.UI.DataSources;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.Extensions
{
    public static class SystemLanguageComboDataSourceExtension
    {
        public static IEnumerable<ComboBoxItem<string>> GetDigitalComboDataSource(
            this SystemLanguageComboDataSource systemLanguageCombo)
        {
            systemLanguageCombo.InitComboDataSource();
            return systemLanguageCombo.ComboDataSource
                                      .Where(cb => cb.Value != "Default");
        }
    }
}
