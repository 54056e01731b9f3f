/*
 * Returns the IconSignal template for every item and container, so all panel icons share one
 * template; it is null until set.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.MainPanel.DetailFunction
{
    public class PanelIconSelector : DataTemplateSelector
    {
        public DataTemplate IconSignal { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            return IconSignal;
        }
    }
}
