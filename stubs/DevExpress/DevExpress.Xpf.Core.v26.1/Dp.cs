// Stand-in for DevExpress: a helper that registers the stand-in controls' dependency properties.
using System.Windows;

namespace DevExpress
{
    internal static class Dp
    {
        public static DependencyProperty Reg<TOwner, T>(string name, T defaultValue = default, PropertyChangedCallback changed = null)
            => DependencyProperty.Register(name, typeof(T), typeof(TOwner), new FrameworkPropertyMetadata(defaultValue, changed));
    }
}
