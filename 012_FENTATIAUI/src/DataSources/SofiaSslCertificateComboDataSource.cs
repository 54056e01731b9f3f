/*
 * Offers two certificate file names as string values, one paired with the Test label and one with
 * the Production label. The test certificate is the default and first entry, and the list is
 * rebuilt on every call.
 */
using System.Collections.Generic;
using FENTATIA.UI.Common.ComboBoxes;


using LocalizedStrings = FENTATIA.Localization.OldKeys.UI.Wizard.SofiaSslCertificateComboDataSource;
using FENTATIA.Localization;

namespace FENTATIA.UI.DataSources
{
    public class SofiaSslCertificateComboDataSource : ComboBoxDataSource<string>
    {
        public override void InitComboDataSource()
        {
            _dataSource = new List<ComboBoxItem<string>>();

            // test server settings
            SelectedItem = GetComboBoxItem("Entrust1L.cer", LocalizedStrings.Test);
            _dataSource.Add(SelectedItem);

            // production server settings
            _dataSource.Add(GetComboBoxItem("CA_evvanix.it.cer", LocalizedStrings.Production));
        }
    }
}
