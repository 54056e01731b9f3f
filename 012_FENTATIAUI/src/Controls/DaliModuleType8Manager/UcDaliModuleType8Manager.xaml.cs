/*
 * Code-behind for a WPF user control that shows discovered ballast rows in a DevExpress grid and a
 * status log list, along with the converters and helpers its XAML binds to. The constructor hooks
 * the view model's status log so that every change scrolls the log list to the bottom. The grid's
 * drop handler turns a row drag into either a shift-move (Ctrl held) or a swap, both done on the
 * view model. The converters supply drag header labels, drop-target text and row text colors based
 * on the linked state. One element runs a shared color animation, and a drag-drop manager subclass
 * collapses indicator positions to the data area.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.DragDrop;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.DaliModuleType8Manager
{
    /// <summary>
    /// Logica di interazione per UcDaliModuleType8Manager.xaml
    /// </summary>
    public partial class UcDaliModuleType8Manager
    {
        /// <summary>
        /// ViewModel is read from DataContext right after InitializeComponent. The DataContext must
        /// therefore already be a UcDaliModuleType8ViewModel at this point, or the subscription
        /// dereferences null.
        /// </summary>
        public UcDaliModuleType8Manager()
        {
            InitializeComponent();
            ViewModel.StatusLog.CollectionChanged += StatusLog_CollectionChanged;
        }

       

        /// <summary>
        /// The code goes two levels down the list's visual tree and expects the template's
        /// ScrollViewer there. The child count check skips the scroll until the template has been
        /// applied.
        /// </summary>
        private void StatusLog_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (VisualTreeHelper.GetChildrenCount(LvStatusLog) > 0)
            {
                (VisualTreeHelper.GetChild(VisualTreeHelper.GetChild(LvStatusLog, 0), 0) as ScrollViewer).ScrollToBottom();
            }
        }

        internal void ReleaseEventHandle()
        {}
        #region Properties

        /// <summary>
        /// The `as` cast gives null when DataContext holds any other type.
        /// </summary>
        public UcDaliModuleType8ViewModel ViewModel => DataContext as UcDaliModuleType8ViewModel;


        #endregion

        /// <summary>
        /// Only the first dragged row takes part, so a drag of several rows acts on one. e.Handled
        /// is set even when nothing was dragged, which stops the grid's default drop handling.
        /// </summary>
        private void GcInstallationSignalsDropManager_Drop(object? sender, GridDropEventArgs e)
        {
            var manager = sender as GridDragDropManager;

            if (manager != null && manager.DraggingRows.Count > 0)
            {
                var sourceInstallationRow = manager.DraggingRows[0] as
                    InstallationDiscoveredBallastViewModel;
                var targetInstallationRow =
                    (InstallationDiscoveredBallastViewModel)GcInstallationSignals.GetRow(e.TargetRowHandle);

                // The Ctrl state is read at the moment of the drop. Holding either Ctrl key shifts
                // the source row to the target, and otherwise the two rows swap places.
                if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                    ViewModel.MoveRowWithShift(sourceInstallationRow, targetInstallationRow);
                else
                    ViewModel.SwapRow(sourceInstallationRow, targetInstallationRow);
            }

            e.Handled = true;
        }
    }

    /// <summary>
    /// The bound value is ignored, and only the parameter picks the text. For example, "SOURCE"
    /// gives the localized Source label plus ": ", and any other parameter gives an empty string.
    /// </summary>
    public class RowNameHeaderConverter : IValueConverter
    {
        public object? Convert(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
        {
            var param = parameter.ToString();

            if (param == "HEADER") return UILabels.Dragging.Localize();
            if (param == "SOURCE") return UILabels.Source.Localize() + ": ";
            if (param == "TARGET") return UILabels.Destination.Localize() + ": ";

            return string.Empty;
        }

        public object? ConvertBack(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
        {
            return string.Empty;
        }
    }
    /// <summary>
    /// The value's string form is parsed as a DropTargetType. Text that does not parse, or a parsed
    /// value outside the listed cases, yields an empty string.
    /// </summary>
    public class TargetTypeConverter : IValueConverter
    {
        public object? Convert(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
        {
            if (!Enum.TryParse(value.ToString(), out DropTargetType targerType)) return string.Empty;

            switch (targerType)
            {
                case DropTargetType.DataArea:
                    return "DATAAREA";
                case DropTargetType.After:
                    return "After";
                case DropTargetType.Before:
                    return "Before";
                case DropTargetType.GroupRow:
                    return "GROUP";
                case DropTargetType.IntoNode:
                    return "INTO NODE";
                case DropTargetType.None:
                    return "NONE";
            }

            return string.Empty;
        }

        public object? ConvertBack(object? value, Type targetType, object? parameter,
            System.Globalization.CultureInfo culture)
        {
            return string.Empty;
        }
    }
    /// <summary>
    /// A content element holding a Color dependency property that defaults to white, which
    /// StartAnimation animates.
    /// </summary>
    public class AnigalroTialement : FrameworkContentElement
    {
        public static readonly DependencyProperty ColorProperty = DependencyProperty.Register("Color", typeof(Color), typeof(AnigalroTialement), new PropertyMetadata(Colors.White, OnChanged));

        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        /// <summary>
        /// Being static, one animation instance is shared by every instance, and the first
        /// constructor call builds it.
        /// </summary>
        private static ColorAnimationUsingKeyFrames _animation = null;

        public AnigalroTialement()
        {
            if (_animation == null)
            {
                _animation = new ColorAnimationUsingKeyFrames();
                // The first keyframe is reached at 0.2 s and the second at 1 s, so one run lasts
                // one second.
                _animation.KeyFrames.Add(new LinearColorKeyFrame(Color.FromArgb(255, 255, 165, 0), KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0.2))));
                _animation.KeyFrames.Add(new LinearColorKeyFrame(Color.FromArgb(255, 255, 255, 255), KeyTime.FromTimeSpan(TimeSpan.FromSeconds(1))));
            }
        }

        private static void OnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        { }


        public void StartAnimation()
        {
            // SnapshotAndReplace starts from the current animated value and replaces any running
            // animation, so repeated calls restart the effect. The call goes through the
            // dispatcher's InvokeIfRequired extension at ApplicationIdle priority.
            this.Dispatcher.InvokeIfRequired(() => BeginAnimation(ColorProperty, _animation, HandoffBehavior.SnapshotAndReplace), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
        }
    }
    /// <summary>
    /// Returns color names as strings. Black is returned only for an unlinked row, or for a
    /// sequence whose first item is an unlinked row. Null, linked rows, empty sequences and any
    /// other type all give Red.
    /// </summary>
    public class RowColorConverter : IValueConverter
    {
        public object? Convert(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return "Red";

            if (value is InstallationDiscoveredBallastViewModel sourceInstallationRow)
            {
                if (!sourceInstallationRow.IsLinked)
                {
                    return "Black";
                }

                return "Red";
            }

            if (value is System.Collections.IEnumerable enumerable)
            {
                // The sequence is copied into a list so its count and first item can be read.
                var list = new List<object>((IEnumerable<object>)enumerable);

                if (list.Count >= 1)
                {

                    if (list.FirstOrDefault() is InstallationDiscoveredBallastViewModel sourceInstallationRow2)
                    {
                        if (!sourceInstallationRow2.IsLinked)
                        {
                            return "Black";
                        }

                        return "Red";
                    }
                }
            }

            return "Red";
        }

        public object? ConvertBack(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
        {
            return string.Empty;
        }
    }
    /// <summary>
    /// Keeps NoIndicator from the base class but maps every other position to DataArea. The
    /// indicator therefore marks the target row itself rather than a gap before or after it.
    /// </summary>
    public class GridDragDropManagerEx : GridDragDropManager
    {
        protected override TableDragIndicatorPosition GetDragIndicatorPositionForRowElement(FrameworkElement rowElement)
        {
            var inheritDragIndicatorPositionForRowEl =
                base.GetDragIndicatorPositionForRowElement(rowElement);

            if (inheritDragIndicatorPositionForRowEl == TableDragIndicatorPosition.NoIndicator)
                return TableDragIndicatorPosition.NoIndicator;

            return TableDragIndicatorPosition.DataArea;
        }
    }
}
