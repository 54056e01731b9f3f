/*
 * A WPF panel for DCT module settings that reads its view model from the DataContext and changes
 * that view model's state from UI events. The help buttons all share one flyout: each moves it to
 * the clicked button, flips its open flag and loads a help image. A validation handler flags empty
 * input as a warning. Preview mouse handlers flip the collapse flag of each settings section.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.LayoutControl;
using ResourceLoader.Images;
using FENTATIA.Model.Common;
using static FENTATIA.Localization.Keys.Compile;

namespace FENTATIA.UI.PanelEditors.Global.Module.Generic
{
    /// <summary>
    /// Interaction logic for DCT
    /// </summary>
    public partial class UcDct : UserControl, IGlobalEditorPanel
    {
        #region constructors
        /// <summary>
        /// The view model is not created here; it arrives later through DataContext.
        /// </summary>
        public UcDct()
        {
            InitializeComponent();
        }
        #endregion

        #region IGlobalEditorPanel
        /// <summary>
        /// Returns null when the DataContext is unset or is not a UcDctViewModel.
        /// </summary>
        public GlobalPanelBaseViewModel GetViewModel()
        {
            return this.ViewModel;
        }
        #endregion
        #region private properties

        /// <summary>
        /// The 'as' cast yields null instead of throwing, so every handler below would fail on its
        /// first member access if no UcDctViewModel is set.
        /// </summary>
        private UcDctViewModel ViewModel
        {
            get { return this.DataContext as UcDctViewModel; }
        }
        #endregion

        #region public events
        public event EventHandler<StateChangedEventArgs>? StateChanged;
        #endregion

        #region event handlers

        /// <summary>
        /// Because the open flag is toggled rather than set, clicking a second help button while
        /// the flyout is open closes it. For example, open false, click A gives true, then click B
        /// gives false, though the target and image still move to B.
        /// </summary>
        void OnClickInterframeRate(object sender, RoutedEventArgs e)
        {
            FlayoutHelp.PlacementTarget = (e.Source as Button);
            ViewModel.FlayoutHelpIsOpen = !ViewModel.FlayoutHelpIsOpen;
            // The SVG is converted to a 200 by 200 image on every click, including clicks that
            // close the flyout.
            ViewModel.FlayoutHelpImage = ImageCache.SvgToImage("Help/Dct/InterframeRate.svg", 200, 200);
        }

        void OnClickDelayOnFrameRetry(object sender, RoutedEventArgs e)
        {
            FlayoutHelp.PlacementTarget = (e.Source as Button);
            ViewModel.FlayoutHelpIsOpen = !ViewModel.FlayoutHelpIsOpen;
            ViewModel.FlayoutHelpImage = ImageCache.SvgToImage("Help/Dct/DelayOnFrameRetry.svg", 200, 200);
        }

        void OnClickDelayOnSlaveChange(object sender, RoutedEventArgs e)
        {
            FlayoutHelp.PlacementTarget = (e.Source as Button);
            ViewModel.FlayoutHelpIsOpen = !ViewModel.FlayoutHelpIsOpen;
            ViewModel.FlayoutHelpImage = ImageCache.SvgToImage("Help/Dct/DelayOnSlaveChange.svg", 200, 200);
        }

        void OnClickFrameTimeoutResponse(object sender, RoutedEventArgs e)
        {
            FlayoutHelp.PlacementTarget = (e.Source as Button);
            ViewModel.FlayoutHelpIsOpen = !ViewModel.FlayoutHelpIsOpen;
            ViewModel.FlayoutHelpImage = ImageCache.SvgToImage("Help/Dct/FrameTimeoutResponse.svg", 200, 200);
        }

        /// <summary>
        /// Follows the same toggle pattern, with its own help image.
        /// </summary>
        void OnClickTcpConnectionTimeout(object sender, RoutedEventArgs e)
        {
            FlayoutHelp.PlacementTarget = (e.Source as Button);
            ViewModel.FlayoutHelpIsOpen = !ViewModel.FlayoutHelpIsOpen;
            ViewModel.FlayoutHelpImage = ImageCache.SvgToImage("Help/Dct/TCPConnectionTimeout.svg", 200, 200);
        }

        void OnClickTcpReconnectionTimeout(object sender, RoutedEventArgs e)
        {
            FlayoutHelp.PlacementTarget = (e.Source as Button);
            ViewModel.FlayoutHelpIsOpen = !ViewModel.FlayoutHelpIsOpen;
            ViewModel.FlayoutHelpImage = ImageCache.SvgToImage("Help/Dct/DelayOnTCPRe-Connection.svg", 200, 200);
        }


        /// <summary>
        /// Only null or zero-length values are rejected, so whitespace passes. Failing values
        /// become a warning-level error, and valid values leave the event arguments untouched.
        /// </summary>
        private void TextEdit_Validate(object sender, ValidationEventArgs e)
        {
            if (e.Value == null || e.Value.ToString().Length == 0)
            {
                e.IsValid = false;
                e.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning;
                e.ErrorContent = ModuleWarnings.TcpIpAddressCannotBeAnEmptyString;
            }
        }

        #endregion event handlers

        /// <summary>
        /// The preview (tunnelling) event runs before child controls handle the click.
        /// </summary>
        private void DCT_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ViewModel.DctIsCollapsed = !ViewModel.DctIsCollapsed;
        }
        private void Module_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ViewModel.ModuleIsCollapsed = !ViewModel.ModuleIsCollapsed;
        }

        /// <summary>
        /// Flips only the timing section's flag; the other sections keep their state.
        /// </summary>
        private void Timing_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ViewModel.TimingIsCollapsed = !ViewModel.TimingIsCollapsed;
        }

        private void Frame_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ViewModel.FrameIsCollapsed = !ViewModel.FrameIsCollapsed;
        }
    }
}
