/*
 * Hosts a module's option editors in optContainer under Properties and Info tabs. The dictionary
 * overload of EditProperties binds only options that are both editable and enabled and returns
 * their editors. The list overload binds every option without filtering. ResetProperties unbinds
 * the container.
 */
using System.Collections.Generic;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.UI.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.UI.Common;

namespace FENTATIA.UI.Controls
{
	/// <summary>
	/// Interaction logic for UWPModuleProperties.xaml
	/// </summary>
    public partial class UWPModuleProperties
    {
        public UWPModuleProperties()
		{
			InitializeComponent();
            LocalizeComponent();
		}

        private void LocalizeComponent()
        {
            tiProperties.Header = UILabels.Properties.Localize();
            tiInfo.Header = UILabels.Info.Localize();
            tbContentInfo.Text = UILabels.ProvidesInputSignalsGeneratedByTheModule.Localize();
        }

		public IList<IEditor> EditProperties(IDictionary<OptionFamilies, Option> properties)
		{
		    var result = new List<IEditor>();
			// An empty dictionary yields an empty list, and the editors follow the order in which
			// the dictionary enumerates its Values.
			foreach (var option in properties.Values)
			{
				if (option.IsEditable && option.IsEnabled)
					result.Add(optContainer.Bind(option));
			}
			return result;
		}

		internal void ResetProperties()
		{
			optContainer.Unbind();
		}

        /// <summary>
        /// Unlike the dictionary overload, this one skips the editable and enabled check and
        /// returns nothing.
        /// </summary>
        internal void EditProperties(IList<OptionBase> list)
        {
            foreach (OptionBase option in list)
            {
                optContainer.Bind(option);
            }
        }
    }
}
