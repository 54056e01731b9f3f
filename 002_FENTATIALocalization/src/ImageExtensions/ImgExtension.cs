/*
 * XAML markup extension for the unsized image: size -1 makes ImageCache.ToImage use the plain
 * "name.png" file and skip DecodePixelWidth, so the image loads at native size.
 */
using System;
using System.Windows.Markup;

namespace FENTATIA.Localization.ImageExtensions
{
    [ContentProperty("Source")]
    public class ImgExtension : MarkupExtension
    {
        public string Source { get; set; }

        public ImgExtension(string src)
        {
            Source = src;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return ResourceLoader.Images.ImageCache.ToImage(Source, -1);
        }
    }
}
