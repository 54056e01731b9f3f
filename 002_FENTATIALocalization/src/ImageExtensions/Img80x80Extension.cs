/*
 * XAML markup extension for 80-pixel icons: ProvideValue hands Source and 80 to
 * ImageCache.ToImage, which builds the pack URI and returns null on any failure.
 */
using System;
using System.Windows.Markup;

namespace FENTATIA.Localization.ImageExtensions
{
    [ContentProperty("Source")]
    public class Img80x80Extension : MarkupExtension
    {
        public string Source { get; set; }

        public Img80x80Extension(string src)
        {
            Source = src;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return ResourceLoader.Images.ImageCache.ToImage(Source, 80);
        }
    }
}
