/*
 * Shows a LoRa node's settings as read-only name and value rows. Bind turns the options object
 * into a fresh list of pairs. The name in each pair is the C# property name taken with nameof,
 * such as "DevEUI", not a localized label. No reference to the options is kept, which is why
 * UnBind and RestoreEditableValues have nothing to do.
 */
using System.Collections.Generic;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Interfaces;
using LoRaOptions = FENTATIA.ObjectModel.OptionModels.LoRaModels.LoRaModuleOptions;

namespace FENTATIA.UI.Options.LoRaModuleOptions
{
    /// <summary>
    /// The node's settings as name and value rows. They come from the instrument import and are
    /// not edited here, so nothing is written back.
    /// </summary>
    public class LoRaModuleOptionsViewModel : BaseViewModel, IEditableViewModel
    {
        /// <summary>
        /// The list starts empty, so the view has a list to bind to before Bind is ever called.
        /// </summary>
        private List<KeyValuePair<string, string>> _details = new List<KeyValuePair<string, string>>();

        public List<KeyValuePair<string, string>> Details
        {
            get => _details;
            set { _details = value; OnPropertyChanged(nameof(Details)); }
        }

        public void Bind(IEditable elemToEdit)
        {
            var options = elemToEdit as LoRaOptions;
            // Any other editable type leaves the previous rows on screen unchanged.
            if (options == null)
                return;

            // The whole list is replaced in one step, so the view gets a single Details
            // notification rather than one per row. Values that are not strings are turned into
            // text with ToString.
            Details = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>(nameof(options.ConfigurationName), options.ConfigurationName.Value),
                new KeyValuePair<string, string>(nameof(options.DevEUI), options.DevEUI.Value),
                new KeyValuePair<string, string>(nameof(options.AppEUI), options.AppEUI.Value),
                new KeyValuePair<string, string>(nameof(options.DevAddr), options.DevAddr.Value),
                new KeyValuePair<string, string>(nameof(options.JoinType), options.JoinType.Value.ToString()),
                new KeyValuePair<string, string>(nameof(options.Region), options.Region.Value.ToString()),
                new KeyValuePair<string, string>(nameof(options.ElectricalSystem), options.ElectricalSystem.Value.ToString()),
                new KeyValuePair<string, string>(nameof(options.Phase), options.Phase.Value.ToString()),
                new KeyValuePair<string, string>(nameof(options.TimeInterval), options.TimeInterval.Value.ToString()),
                new KeyValuePair<string, string>(nameof(options.DataRate), options.DataRate.Value),
            };
        }

        /// <summary>
        /// Left empty on purpose, because Bind keeps no reference to the options.
        /// </summary>
        public void UnBind()
        {
        }

        public void RestoreEditableValues()
        {
        }
    }
}
