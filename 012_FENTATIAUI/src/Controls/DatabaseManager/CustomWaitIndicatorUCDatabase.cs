using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using System.Windows.Controls;

namespace FENTATIA.UI.Controls.DatabaseManager
{
	/// <summary>
	/// Wait indicator whose look comes from a style keyed to this type.
	/// </summary>
	public class CustomWaitIndicatorUCDatabase : Control
	{
		public CustomWaitIndicatorUCDatabase()
		{
			// Indicate that the custom style should be used.
			DefaultStyleKeyHelper.SetDefaultStyleKey(this, typeof(CustomWaitIndicatorUCDatabase));
		}
	}
}
