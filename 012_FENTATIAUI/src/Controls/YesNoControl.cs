/*
 * Two-state yes/no control whose central value is IsChecked, with IsYes and IsNo as mirror flags
 * kept in step by property-changed callbacks. Setting IsChecked sets one flag true and the other
 * false; a flag turning true swaps the two image paths and writes IsChecked back, which is already
 * equal, so WPF fires no further callback. Only transitions to true act: setting IsYes or IsNo to
 * false changes nothing else. YesCaption decides which caption is visible, while the tooltips,
 * NoCaption and the group name are plain stored values.
 */
using System.Windows;
using System.Windows.Controls;
using System;

namespace FENTATIA.UI.Controls
{
    public partial class YesNoControl : UserControl
    {
        /// <summary>
        /// Pack URIs for the images: each choice has a _cl variant shown when it is selected and a
        /// _bw variant shown otherwise.
        /// </summary>
        private const string content_img_yes_cl = @"pack://application:,,,/UWP.UI;component/Resources/enable.png";
        private const string content_img_yes_bw = @"pack://application:,,,/UWP.UI;component/Resources/enable_bw.png";

        private const string content_img_no_cl = @"pack://application:,,,/UWP.UI;component/Resources/disable.png";
        private const string content_img_no_bw = @"pack://application:,,,/UWP.UI;component/Resources/disable_bw.png";

        public YesNoControl()
        {
            InitializeComponent();
            // Selects the No element of the markup at construction; IsChecked itself starts at its
            // default, false.
            rdbNo.IsChecked = true;
        }

        #region IsYes
        public Boolean IsYes
        {
            get { return (Boolean)GetValue(IsYesProperty); }
            set { SetValue(IsYesProperty, value); }
        }
        public static readonly DependencyProperty IsYesProperty = DependencyProperty.Register("IsYes", typeof(Boolean), typeof(YesNoControl), new UIPropertyMetadata(OnIsYesCheckedChanged));
        private static void OnIsYesCheckedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            YesNoControl ctrl = d as YesNoControl;
            // Example: IsYes becoming true shows the Yes image as _cl and the No image as _bw,
            // then sets IsChecked true; IsYes becoming false does nothing.
            if (Convert.ToBoolean(e.NewValue))
            {
                ctrl.YesImageContent = content_img_yes_cl;
                ctrl.NoImageContent = content_img_no_bw;
                // IsChecked's callback sets IsYes true again, which is unchanged, so the two
                // callbacks do not recurse.
                ctrl.IsChecked = true;
            }
        }
        #endregion

        #region IsNo
        public Boolean IsNo
        {
            get { return (Boolean)GetValue(IsNoProperty); }
            set { SetValue(IsNoProperty, value); }
        }
        public static readonly DependencyProperty IsNoProperty = DependencyProperty.Register("IsNo", typeof(Boolean), typeof(YesNoControl), new UIPropertyMetadata(OnIsNoCheckedChanged));
        private static void OnIsNoCheckedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            YesNoControl ctrl = d as YesNoControl;
            if (Convert.ToBoolean(e.NewValue))
            {
                ctrl.YesImageContent = content_img_yes_bw;
                ctrl.NoImageContent = content_img_no_cl;
                // Mirrors the Yes branch: IsChecked becomes false, whose callback sets IsYes false
                // and leaves IsNo true.
                ctrl.IsChecked = false;
            }
        }
        #endregion

        #region YesCaption
        public String YesCaption
        {
            get { return (String)GetValue(YesCaptionProperty); }
            set { SetValue(YesCaptionProperty, value); }
        }
        /// <summary>
        /// Runs on every change of YesCaption, including a change back to null or empty.
        /// </summary>
        public static readonly DependencyProperty YesCaptionProperty = DependencyProperty.Register("YesCaption", typeof(String), typeof(YesNoControl), new UIPropertyMetadata(OnYesCaptionChanged));
        private static void OnYesCaptionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            YesNoControl ctrl = d as YesNoControl;
            String val = e.NewValue as String;
            // Example: a caption of "On" makes the Yes caption Visible and the No caption
            // Collapsed; null or empty does the reverse.
            ctrl.YesCaptionVisibility = String.IsNullOrEmpty(val) ? Visibility.Collapsed : Visibility.Visible;
            ctrl.NoCaptionVisibility = String.IsNullOrEmpty(val) ? Visibility.Visible : Visibility.Collapsed;
        }
        #endregion

        #region NoCaption
        public String NoCaption
        {
            get { return (String)GetValue(NoCaptionProperty); }
            set { SetValue(NoCaptionProperty, value); }
        }
        /// <summary>
        /// No callback, so the NoCaption text never affects either caption's visibility.
        /// </summary>
        public static readonly DependencyProperty NoCaptionProperty = DependencyProperty.Register("NoCaption", typeof(String), typeof(YesNoControl), new UIPropertyMetadata(String.Empty));
        #endregion

        #region IsYesTooltip
        public String IsYesTooltip
        {
            get { return (String)GetValue(IsYesTooltipProperty); }
            set { SetValue(IsYesTooltipProperty, value); }
        }
        /// <summary>
        /// The tooltip texts are plain stored values with empty defaults and no callback.
        /// </summary>
        public static readonly DependencyProperty IsYesTooltipProperty = DependencyProperty.Register("IsYesTooltip", typeof(String), typeof(YesNoControl), new UIPropertyMetadata(String.Empty));
        #endregion

        #region IsNoTooltip
        public String IsNoTooltip
        {
            get { return (String)GetValue(IsNoTooltipProperty); }
            set { SetValue(IsNoTooltipProperty, value); }
        }
        public static readonly DependencyProperty IsNoTooltipProperty = DependencyProperty.Register("IsNoTooltip", typeof(String), typeof(YesNoControl), new UIPropertyMetadata(String.Empty));
        #endregion
        #region YesCaptionVisibility
        public Visibility YesCaptionVisibility
        {
            get { return (Visibility)GetValue(YesCaptionVisibilityProperty); }
            set { SetValue(YesCaptionVisibilityProperty, value); }
        }
        /// <summary>
        /// Visible by default, so the Yes caption shows even before any YesCaption is set.
        /// </summary>
        public static readonly DependencyProperty YesCaptionVisibilityProperty = DependencyProperty.Register("YesCaptionVisibility", typeof(Visibility), typeof(YesNoControl), new UIPropertyMetadata(Visibility.Visible));
        #endregion

        #region NoCaptionVisibility
        public Visibility NoCaptionVisibility
        {
            get { return (Visibility)GetValue(NoCaptionVisibilityProperty); }
            set { SetValue(NoCaptionVisibilityProperty, value); }
        }
        /// <summary>
        /// Defaults to Hidden, which still reserves layout space, while the YesCaption callback
        /// uses Collapsed.
        /// </summary>
        public static readonly DependencyProperty NoCaptionVisibilityProperty = DependencyProperty.Register("NoCaptionVisibility", typeof(Visibility), typeof(YesNoControl), new UIPropertyMetadata(Visibility.Hidden));
        #endregion

        #region IsChecked
        public Boolean IsChecked
        {
            get { return (Boolean)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }
        /// <summary>
        /// The metadata gives no default, so IsChecked starts false, and IsYes and IsNo also start
        /// false.
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register("IsChecked", typeof(Boolean), typeof(YesNoControl), new UIPropertyMetadata(OnIsCheckedChanged));
        private static void OnIsCheckedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            YesNoControl ctrl = d as YesNoControl;
            Boolean val = Convert.ToBoolean(e.NewValue);
            if (e.OldValue == e.NewValue)
                return;
            // Each branch writes both flags, so exactly one of IsYes and IsNo is true after this
            // callback runs.
            if (val)
            {
                ctrl.IsYes = true;
                ctrl.IsNo = false;
            }
            else
            {
                ctrl.IsYes = false;
                ctrl.IsNo = true;
            }
        }
        #endregion

        #region YesNoGroupName
        public String YesNoGroupName
        {
            get { return (String)GetValue(YesNoGroupNameProperty); }
            set { SetValue(YesNoGroupNameProperty, value); }
        }
        /// <summary>
        /// Stored only; nothing in this class reads it.
        /// </summary>
        public static readonly DependencyProperty YesNoGroupNameProperty = DependencyProperty.Register("YesNoGroupName", typeof(String), typeof(YesNoControl), new UIPropertyMetadata(String.Empty));
        #endregion

        #region YesImageContent
        public String YesImageContent
        {
            get { return (String)GetValue(YesImageContentProperty); }
            set { SetValue(YesImageContentProperty, value); }
        }        
        /// <summary>
        /// The default images are Yes _bw and No _cl, which matches the No look even though IsNo
        /// starts false.
        /// </summary>
        public static readonly DependencyProperty YesImageContentProperty = DependencyProperty.Register("YesImageContent", typeof(String), typeof(YesNoControl), new UIPropertyMetadata(content_img_yes_bw));
        #endregion

        #region NoImageContent
        public String NoImageContent
        {
            get { return (String)GetValue(NoImageContentProperty); }
            set { SetValue(NoImageContentProperty, value); }
        }
        public static readonly DependencyProperty NoImageContentProperty = DependencyProperty.Register("NoImageContent", typeof(String), typeof(YesNoControl), new UIPropertyMetadata(content_img_no_cl));
        #endregion
    }
}
