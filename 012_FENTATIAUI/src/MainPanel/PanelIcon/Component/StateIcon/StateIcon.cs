/*
 * View model for a module status icon. Setting State picks a 20×20 SVG image from ImageCache, a
 * localized tooltip and a visibility in one step. ConnOk, ConnErr and ConfErr each show their own
 * icon. Any other value clears the image, empties the tooltip and hides the icon. The three
 * derived properties also have public setters, but the next State change overwrites whatever was
 * set directly. A new instance starts hidden with an empty tooltip and no image. Setting State to
 * its default value does not run the switch, because the value is unchanged.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using ResourceLoader;
using ResourceLoader.Images;
using FENTATIA.UI.Controls;
using static FENTATIA.Localization.Keys.MainPanel;

namespace FENTATIA.UI.MainPanel.PanelIcon.Component.StateIcon
{
    public class StateIcon : BaseViewModel
    {
        /// <summary>
        /// The initial values of the tooltip and the visibility match what the default branch
        /// produces.
        /// </summary>
        private string _stateTooltip = string.Empty;

        private StateEnum _state;

        private Visibility _stateVisibility = Visibility.Hidden;

        public StateEnum State
        {
            get => _state;
            set
            {
                // Assigning the current state again refreshes nothing, so the tooltip text is
                // localized only when State actually changes.
                if (_state != value)
                {
                    _state = value;
                    // State is announced before the image, tooltip and visibility are updated, so
                    // a handler that reads them during this notification sees the old values.
                    OnPropertyChanged(nameof(State));

                    switch (State)
                    {
                        case StateEnum.ConnOk:
                            // The image is requested from ImageCache on every transition into this
                            // state.
                            StateImage = ImageCache.SvgToImage("MainPanel/ModuleStatus/ModuleConnectedOk.svg", 20, 20);
                            StateTooltip = ToolTip.IconPresenceOn.Localize();
                            StateVisibility = Visibility.Visible;
                            break;
                        case StateEnum.ConnErr:
                            StateImage = ImageCache.SvgToImage("MainPanel/ModuleStatus/ModuleConnectedError.svg", 20, 20);
                            StateTooltip = ToolTip.IconPresenceOff.Localize();
                            StateVisibility = Visibility.Visible;
                            break;
                        case StateEnum.ConfErr:
                            StateImage = ImageCache.SvgToImage("Signals/Diagnostic/ModuleConfiguredError.svg", 20, 20);
                            StateTooltip = ToolTip.IconConfigKo.Localize();
                            StateVisibility = Visibility.Visible;
                            break;
                        // Covers every enum value without its own icon, including the default
                        // value.
                        default:
                            StateImage = null;
                            StateTooltip = "";
                            StateVisibility = Visibility.Hidden;
                            break;
                    }
                }
            }
        }

        private ImageSource _stateImage;

        public ImageSource StateImage
        {
            get => _stateImage;
            set
            {
                // The static Equals copes with null on either side, so clearing the image to null
                // works without a null check.
                if (Equals(_stateImage, value)) return;

                _stateImage = value;
                OnPropertyChanged(nameof(StateImage));
            }
        }

        public string StateTooltip
        {
            get => _stateTooltip;
            set
            {
                // Ordinal comparison means that only an exact character match counts as unchanged.
                if (string.Equals(_stateTooltip, value, StringComparison.Ordinal)) return;

                _stateTooltip = value;
                OnPropertyChanged(nameof(StateTooltip));
            }
        }

        public Visibility StateVisibility
        {
            get => _stateVisibility;
            set
            {
                if (_stateVisibility == value) return;

                _stateVisibility = value;
                OnPropertyChanged(nameof(StateVisibility));
            }
        }
    }
}
