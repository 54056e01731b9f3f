using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;

namespace FENTATIA.UI.PanelEditors.ActionPanels
{
    /// <summary> User control hosting an action panel. </summary>
    public partial class ActionPanel
	{
		#region // Initialize //

		/// <summary> Class constructor. </summary>
		public ActionPanel()
		{
			// Builds the button and flyout declared in the XAML.
			InitializeComponent();
		}

		#endregion //

	}
}
