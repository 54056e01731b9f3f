/*
 * View-model state for small panel icons, raising PropertyChanged through BaseViewModel only when
 * a value really changes, so bound views update. IconItem either switches between an on and an off
 * image and tooltip as Bit changes, or, when built with one image, stays hidden until Bit turns
 * true. IconItem4 instead holds image paths and tooltips for four cases: enabled or disabled, each
 * crossed with on or off. SetFlags picks one of those cases, loads its image through the shared
 * object type manager and writes it into Icon and IconTooltip. Nothing is picked while IconVisible
 * is false.
 */
using System;
using System.Windows;
using System.Windows.Media;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainPanel.PanelIcon
{
    /// <summary>
    /// Icon whose picture, tooltip and visibility are driven by the single Bit flag, in either
    /// two-state or single-state mode.
    /// </summary>
    public class IconItem : BaseViewModel
    {
        /// <summary>
        /// Two-state icon: both images are loaded once here, so later Bit changes only swap
        /// references. The item starts in the off state, with the off image and tooltip, and is
        /// Visible because a two-state icon never collapses.
        /// </summary>
        public IconItem(string imageOn, string imageOff, string tooltipOn, string tooltipOff)
        {
            ImageOn = ObjectTypeManager.Instance.LoadImage(imageOn);
            ImageOff = ObjectTypeManager.Instance.LoadImage(imageOff);
            TooltipOn = tooltipOn;
            TooltipOff = tooltipOff;
            StateImage = ImageOff;
            Tooltip = TooltipOff;
            TwoState = true;
            Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Single-state icon: StateImage and Tooltip are fixed here, and ImageOn, ImageOff and the
        /// on/off tooltips stay null. Visibility keeps its Collapsed default, so the icon appears
        /// only once Bit is set true.
        /// </summary>
        public IconItem(string imageOn, string tooltipOn)
        {
            StateImage = ObjectTypeManager.Instance.LoadImage(imageOn);
            Tooltip = tooltipOn;
            TwoState = false;
        }

        private bool _Bit;

        public bool Bit
        {
            get { return _Bit; }
            set
            {
                // An unchanged value returns before any notification; on a fresh single-state
                // item, Bit = false therefore leaves it collapsed and raises nothing.
                if (_Bit == value)
                {
                    return;
                }

                _Bit = value;
                OnPropertyChanged(nameof(Bit));
                // Only two-state items swap image and tooltip; a single-state item keeps the
                // picture from its constructor. Example: on a two-state item, Bit going true shows
                // ImageOn with TooltipOn, and going false restores ImageOff with TooltipOff.
                if (TwoState)
                {
                    StateImage = _Bit ? ImageOn : ImageOff;
                    Tooltip = _Bit ? TooltipOn : TooltipOff;
                }
                // Two-state items stay Visible whatever Bit is; a single-state item is Visible for
                // Bit true and Collapsed for false.
                Visibility = TwoState || _Bit ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        private bool _TwoState;

        /// <summary>
        /// Changing TwoState does not recompute StateImage, Tooltip or Visibility; those follow
        /// only on the next change of Bit.
        /// </summary>
        public bool TwoState
        {
            get { return _TwoState; }
            set
            {
                if (_TwoState == value)
                {
                    return;
                }

                _TwoState = value;
                OnPropertyChanged(nameof(TwoState));
            }
        }

        private ImageSource _StateImage;

        public ImageSource StateImage
        {
            get { return _StateImage; }
            set
            {
                if (_StateImage == value)
                {
                    return;
                }

                _StateImage = value;
                OnPropertyChanged(nameof(StateImage));
            }
        }

        private string _Tooltip;

        public string Tooltip
        {
            get { return _Tooltip; }
            set
            {
                if (_Tooltip == value)
                {
                    return;
                }

                _Tooltip = value;
                OnPropertyChanged(nameof(Tooltip));
            }
        }

        /// <summary>
        /// Editing ImageOn, ImageOff, TooltipOn or TooltipOff after construction does not refresh
        /// StateImage or Tooltip until Bit next changes.
        /// </summary>
        private ImageSource _ImageOn;

        public ImageSource ImageOn
        {
            get { return _ImageOn; }
            set
            {
                if (_ImageOn == value)
                {
                    return;
                }

                _ImageOn = value;
                OnPropertyChanged(nameof(ImageOn));
            }
        }

        private ImageSource _ImageOff;

        public ImageSource ImageOff
        {
            get { return _ImageOff; }
            set
            {
                if (_ImageOff == value)
                {
                    return;
                }

                _ImageOff = value;
                OnPropertyChanged(nameof(ImageOff));
            }
        }

        private string _TooltipOn;

        public string TooltipOn
        {
            get { return _TooltipOn; }
            set
            {
                if (_TooltipOn == value)
                {
                    return;
                }

                _TooltipOn = value;
                OnPropertyChanged(nameof(TooltipOn));
            }
        }

        private string _TooltipOff;

        public string TooltipOff
        {
            get { return _TooltipOff; }
            set
            {
                if (_TooltipOff == value)
                {
                    return;
                }

                _TooltipOff = value;
                OnPropertyChanged(nameof(TooltipOff));
            }
        }

        /// <summary>
        /// Collapsed by default; the two-state constructor overrides this and the single-state one
        /// does not.
        /// </summary>
        private Visibility _Visibility = Visibility.Collapsed;

        public Visibility Visibility
        {
            get { return _Visibility; }
            set
            {
                if (_Visibility == value)
                {
                    return;
                }

                _Visibility = value;
                OnPropertyChanged(nameof(Visibility));
            }
        }
    }

    /// <summary>
    /// Four-way icon: each combination of disabled flag and on/off state has its own image path and
    /// tooltip, and SetFlags copies the chosen pair into Icon and IconTooltip for the view.
    /// </summary>
    public class IconItem4 : BaseViewModel
    {
        private bool _IconVisible;

        public bool IconVisible
        {
            get { return _IconVisible; }
            set
            {
                // IconVisibility is kept in step here, with true mapping to Visible and false to
                // Collapsed.
                if (_IconVisible != value)
                {
                    _IconVisible = value;
                    IconVisibility = _IconVisible ? Visibility.Visible : Visibility.Collapsed;
                    OnPropertyChanged(nameof(IconVisible));
                    OnPropertyChanged(nameof(IconVisibility));

                }

            }
        }

        private Visibility _IconVisibility = Visibility.Collapsed;

        /// <summary>
        /// Setting IconVisibility directly does not change IconVisible, so SetFlags still follows
        /// IconVisible.
        /// </summary>
        public Visibility IconVisibility
        {
            get { return _IconVisibility; }
            set
            {
                if (_IconVisibility == value)
                {
                    return;
                }

                _IconVisibility = value;
                OnPropertyChanged(nameof(IconVisibility));
            }
        }

        private ImageSource _Icon;

        public ImageSource Icon
        {
            get { return _Icon; }
            set
            {
                if (_Icon == value)
                {
                    return;
                }

                _Icon = value;
                OnPropertyChanged(nameof(Icon));
            }
        }

        private string _IconTooltip;

        public string IconTooltip
        {
            get { return _IconTooltip; }
            set
            {
                // Equal text, including both null, skips notification, which matches the == checks
                // in the other string setters.
                if (string.Equals(_IconTooltip, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _IconTooltip = value;
                OnPropertyChanged(nameof(IconTooltip));
            }
        }

        /// <summary>
        /// These four hold image paths, not loaded images. SetFlags passes them to LoadImage on
        /// every call, so a changed path shows only after the next SetFlags.
        /// </summary>
        private string _IconOff;

        public string IconOff
        {
            get { return _IconOff; }
            set
            {
                if (_IconOff == value)
                {
                    return;
                }

                _IconOff = value;
                OnPropertyChanged(nameof(IconOff));
            }
        }

        private string _IconOn;

        public string IconOn
        {
            get { return _IconOn; }
            set
            {
                if (_IconOn == value)
                {
                    return;
                }

                _IconOn = value;
                OnPropertyChanged(nameof(IconOn));
            }
        }

        private string _IconOffDis;

        public string IconOffDis
        {
            get { return _IconOffDis; }
            set
            {
                if (_IconOffDis == value)
                {
                    return;
                }

                _IconOffDis = value;
                OnPropertyChanged(nameof(IconOffDis));
            }
        }

        private string _IconOnDis;

        public string IconOnDis
        {
            get { return _IconOnDis; }
            set
            {
                if (_IconOnDis == value)
                {
                    return;
                }

                _IconOnDis = value;
                OnPropertyChanged(nameof(IconOnDis));
            }
        }

        private string _TooltipOff;

        public string TooltipOff
        {
            get { return _TooltipOff; }
            set
            {
                if (_TooltipOff == value)
                {
                    return;
                }

                _TooltipOff = value;
                OnPropertyChanged(nameof(TooltipOff));
            }
        }

        private string _TooltipOn;

        public string TooltipOn
        {
            get { return _TooltipOn; }
            set
            {
                if (_TooltipOn == value)
                {
                    return;
                }

                _TooltipOn = value;
                OnPropertyChanged(nameof(TooltipOn));
            }
        }

        private string _TooltipOffDis;

        public string TooltipOffDis
        {
            get { return _TooltipOffDis; }
            set
            {
                if (_TooltipOffDis == value)
                {
                    return;
                }

                _TooltipOffDis = value;
                OnPropertyChanged(nameof(TooltipOffDis));
            }
        }

        private string _TooltipOnDis;

        public string TooltipOnDis
        {
            get { return _TooltipOnDis; }
            set
            {
                if (_TooltipOnDis == value)
                {
                    return;
                }

                _TooltipOnDis = value;
                OnPropertyChanged(nameof(TooltipOnDis));
            }
        }

        /// <summary>
        /// dis selects the Dis pair, and state selects On over Off. For example, dis false with
        /// state true loads IconOn and shows TooltipOn, while dis true with state false loads
        /// IconOffDis with TooltipOffDis.
        /// </summary>
        public void SetFlags(bool dis, bool state)
        {
            // While the icon is hidden the call is ignored, so SetFlags cannot make an icon
            // appear; IconVisible must be set true first.
            if (!IconVisible)
            {
                return;
            }

            if (dis)
            {
                Icon = state
                     ? ObjManager.LoadImage(IconOnDis)
                     : ObjManager.LoadImage(IconOffDis);
                IconTooltip = state
                     ? TooltipOnDis
                     : TooltipOffDis;
            }
            else
            {
                Icon = state
                 ? ObjManager.LoadImage(IconOn)
                 : ObjManager.LoadImage(IconOff);
                IconTooltip = state
                 ? TooltipOn
                 : TooltipOff;
            }

            IconVisible = true;
        }

        /// <summary>
        /// The same singleton whose LoadImage IconItem's constructors call.
        /// </summary>
        protected static IObjectTypeManager ObjManager => ObjectTypeManager.Instance;

    }




}
