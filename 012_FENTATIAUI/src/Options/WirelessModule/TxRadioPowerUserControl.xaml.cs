/*
 * Shows a transmit power slider with localized min/max labels and a warning image whenever the
 * slider value is below 13.
 */
using DevExpress.Xpf.Editors;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Options.WirelessModule
{
	public partial class TxRadioPowerUserControl : UserControl
	{
		public TxRadioPowerUserControl()
		{
			InitializeComponent();
			LocalizeComponent();
			// Sets the warning for the slider's starting value.
			UpdateLayout();
		}

		public void BindOption(object toBind)
		{
			sldOption.DataContext = toBind;
		}
		public void UnBindOption()
		{
			sldOption.DataContext = null;
		}

		private void LocalizeComponent()
		{
			lblMinPower.Content = UILabels.MinPower.Localize();
			lblMaxPower.Content = UILabels.MaxPower.Localize();
		}

		private void sldOption_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			UpdateLayout();
		}
		/// <summary>
		/// 'new' hides FrameworkElement.UpdateLayout for calls made through this type. For example,
		/// a value of 12 shows the warning and 13 hides it.
		/// </summary>
		private new void UpdateLayout()
		{
			if (sldOption.Value < 13)
			{
				imgWarning.Visibility = Visibility.Visible;
				return;
			}
			imgWarning.Visibility = Visibility.Collapsed;
		}


	}
}
