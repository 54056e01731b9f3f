using DevExpress.Xpf.Editors;

namespace FENTATIA.UI.Common
{
	/// <summary>
	/// Classe per localizzazione ComboBox DevExpress.
	/// </summary>
	public class LocalizerCombBoxEdit : EditorLocalizer
	{
		/// <summary>
		/// Metodo di populazione stringhe localizzate.
		/// </summary>
		protected override void PopulateStringTable()
		{
			// Defaults are loaded first, so the three entries below replace theirs and every other
			// editor string keeps its default text.
			base.PopulateStringTable();

			base.AddString(EditorStringId.Select_All, FENTATIA.Localization.Keys.Application.CommonEntries.Button.SelectAll);
			base.AddString(EditorStringId.Ok, FENTATIA.Localization.Keys.Application.CommonEntries.Button.Ok);
			base.AddString(EditorStringId.Cancel, FENTATIA.Localization.Keys.Application.CommonEntries.Button.Cancel);
		}
	}
}
