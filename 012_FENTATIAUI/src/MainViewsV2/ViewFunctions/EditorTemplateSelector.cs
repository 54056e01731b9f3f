/*
 * Picks the cell editor template from each row's "ParameterEditor" string, used as a resource key;
 * returning null keeps the grid's default editor.
 */
namespace FENTATIA.UI.MainViewsV2.ViewFunctions
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using DevExpress.Xpf.Grid;

    public class EditorTemplateSelector : DataTemplateSelector
    {
        #region Methods

        /// <summary>
        /// Selects the template to be used by the cell editor
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // The item must be an EditGridCellData, or the cast throws.
            var value = (EditGridCellData)item;

            // Rows whose type lacks a "ParameterEditor" property get the default editor.
            if (TypeDescriptor.GetProperties(value.Data)["ParameterEditor"] == null)
            {
                return null;
            }

            var editorObject = TypeDescriptor.GetProperties(value.Data)["ParameterEditor"].GetValue(value.Data) as string;

            if (string.IsNullOrEmpty(editorObject))
            {
                return null;
            }

            // FindResource searches up from the cell's container and throws if the key is missing.
            return (DataTemplate)((FrameworkElement)container).FindResource(editorObject);
        }
        #endregion
    }
}
