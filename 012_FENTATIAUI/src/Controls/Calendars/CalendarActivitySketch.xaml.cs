/*
 * Draws a small activity sketch whose border segments change colour according to four boolean
 * dependency properties. Each property's change callback repaints its own set of named borders
 * using one of three static brushes. Several borders belong to more than one set, so a shared
 * border keeps the brush of whichever callback ran last. Each property starts as false, so
 * assigning false to a fresh control raises no callback and the borders keep their starting brush.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace FENTATIA.UI.Controls.Calendars
{
    /// <summary>
    /// Lógica de interacción para CalendarActivitySketch.xaml
    /// </summary>
    public partial class CalendarActivitySketch : UserControl
    {
        #region Members
        /// <summary>
        /// These brushes are static, so every instance of the control uses the same ones; the
        /// values taken from System.Windows.Media.Brushes are frozen, which lets them be shared
        /// across controls.
        /// </summary>
        private static Brush _selectedBrush = Brushes.Green;
        private static Brush _unSelectedBrush = Brushes.Black;
        private static Brush _selectedBrushLevel = Brushes.Red;
        #endregion

        #region Constructor
        public CalendarActivitySketch()
        {
            InitializeComponent();
        }
        #endregion
        #region Bindings
        public bool IsLevelSelected
        {
            get { return (bool)GetValue(IsLevelSelectedProperty); }
            set
            {
                SetValue(IsLevelSelectedProperty, value);
            }
        }
        /// <summary>
        /// The metadata gives no default value, so the property starts as false, and the callback
        /// runs only on a real change, such as false to true.
        /// </summary>
        public static readonly DependencyProperty IsLevelSelectedProperty =
            DependencyProperty.Register("IsLevelSelected", typeof(bool), typeof(CalendarActivitySketch),
            new UIPropertyMetadata(new PropertyChangedCallback(OnIsLevelSelected)));

        /// <summary>
        /// Level selection paints the rise, fall and level borders together: true makes all three
        /// green and false makes all three black, whatever IsRiseSelected or IsFallSelected
        /// currently hold.
        /// </summary>
        private static void OnIsLevelSelected(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var mine = d as CalendarActivitySketch;
            if (Convert.ToBoolean(e.NewValue))
            {
                mine.brdRise.BorderBrush = mine.brdFall.BorderBrush = mine.brdLevel.BorderBrush = _selectedBrush;
            }
            else
            {
                mine.brdRise.BorderBrush = mine.brdFall.BorderBrush = mine.brdLevel.BorderBrush = _unSelectedBrush;
            }
        }

        public bool IsRiseSelected
        {
            get { return (bool)GetValue(IsRiseSelectedProperty); }
            set
            {
                SetValue(IsRiseSelectedProperty, value);
            }
        }
        public static readonly DependencyProperty IsRiseSelectedProperty =
            DependencyProperty.Register("IsRiseSelected", typeof(bool), typeof(CalendarActivitySketch),
            new UIPropertyMetadata(new PropertyChangedCallback(OnIsRiseSelected)));

        /// <summary>
        /// Rise selection paints brdRise and brdInitial, but brdRise is also painted by
        /// OnIsLevelSelected. For example, setting IsLevelSelected to true and then IsRiseSelected
        /// from true to false leaves brdRise black while brdFall and brdLevel stay green.
        /// </summary>
        private static void OnIsRiseSelected(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var mine = d as CalendarActivitySketch;
            if (Convert.ToBoolean(e.NewValue))
            {
                mine.brdRise.BorderBrush = mine.brdInitial.BorderBrush = _selectedBrush;
            }
            else
            {
                mine.brdRise.BorderBrush = mine.brdInitial.BorderBrush = _unSelectedBrush;
            }
        }

        public bool IsFallSelected
        {
            get { return (bool)GetValue(IsFallSelectedProperty); }
            set
            {
                SetValue(IsFallSelectedProperty, value);
            }
        }
        public static readonly DependencyProperty IsFallSelectedProperty =
            DependencyProperty.Register("IsFallSelected", typeof(bool), typeof(CalendarActivitySketch),
            new UIPropertyMetadata(new PropertyChangedCallback(OnIsFallSelected)));

        /// <summary>
        /// This mirrors the rise callback for the other end of the sketch, painting brdFall and
        /// brdFinal; brdFall is shared with the level callback in the same way.
        /// </summary>
        private static void OnIsFallSelected(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var mine = d as CalendarActivitySketch;
            if (Convert.ToBoolean(e.NewValue))
            {
                mine.brdFall.BorderBrush = mine.brdFinal.BorderBrush = _selectedBrush;
            }
            else
            {
                mine.brdFall.BorderBrush = mine.brdFinal.BorderBrush = _unSelectedBrush;
            }
        }

        public bool IsEnabledSelected
        {
            get { return (bool)GetValue(IsEnabledSelectedProperty); }
            set
            {
                SetValue(IsEnabledSelectedProperty, value);
            }
        }
        public static readonly DependencyProperty IsEnabledSelectedProperty =
            DependencyProperty.Register("IsEnabledSelected", typeof(bool), typeof(CalendarActivitySketch),
            new UIPropertyMetadata(new PropertyChangedCallback(OnIsEnabledSelected)));

        /// <summary>
        /// Only this callback uses the red brush, and only on brdLevel; setting it to false paints
        /// brdLevel black whatever IsLevelSelected holds.
        /// </summary>
        private static void OnIsEnabledSelected(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var mine = d as CalendarActivitySketch;
            if (Convert.ToBoolean(e.NewValue))
            {
                mine.brdLevel.BorderBrush = _selectedBrushLevel;
            }
            else
            {
                mine.brdLevel.BorderBrush = _unSelectedBrush;
            }
        }
        #endregion
    }
}
