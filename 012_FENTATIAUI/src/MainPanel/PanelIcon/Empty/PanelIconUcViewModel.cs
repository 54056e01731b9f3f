/*
 * View model for a panel icon with no status flags: it hands the element to the base class and
 * exposes one fixed image.
 */
using System.Windows.Media;
using FENTATIA.Model.Core;
using FENTATIA.UI.MainPanel.PanelIcon;

namespace FENTATIA.UI.MainPanel.PanelIcon.Empty
{
    public class PanelIconUcViewModel : PanelIconBaseViewModel
    {
        #region --- Field ---
        #endregion

        public PanelIconUcViewModel(IElement iEle) : base(iEle)
        {
        }

        #region --- Method ---
        public void SetFunction(IElement iEle)
        {
        }
        #endregion

        #region --- Property ---
        /// <summary>
        /// Each read calls SvgToImage again with a 20 by 20 size, so bindings get the image through
        /// the ImageCache helper rather than a field here.
        /// </summary>
        public ImageSource Image0 { get { return ResourceLoader.Images.ImageCache.SvgToImage("MainPanel/FunctionDetails/CancelChanged.svg", 20, 20); } }
        #endregion
    }
}
