/*
 * One-way XAML binding to Culture.Instance's indexer: {Loc Save} binds path "[Save]", reading
 * Culture.Instance["Save"].
 */
using System.Windows.Data;

namespace FENTATIA.Localization.LanguageExtensions
{
    public class LocExtension : Binding
    {
        public LocExtension(string name)
            : base("[" + name + "]")
        {
            base.Mode = BindingMode.OneWay;
            base.Source = Culture.Instance;
        }
    }
}
