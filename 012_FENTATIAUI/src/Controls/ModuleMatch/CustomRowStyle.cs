/*
 * Repaints a property-grid row's editor and header backgrounds with a chosen brush when that row
 * becomes selected. A markup extension that is also a value converter turns the RowControl it
 * receives into a new RowHelperWorker, and the attached Worker property gives that worker a place
 * to live on an element. Each worker binds its own State to the row's State. Every change is
 * queued on the dispatcher at Render priority, and only then does the selected-state styling run
 * against the row's rendered borders.
 */
namespace FENTATIA.UI.Controls.ModuleMatch
{
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Media;
    using System.Windows.Markup;
    using System.Windows.Threading;
    using DevExpress.Xpf.Core.Native;
    using DevExpress.Xpf.PropertyGrid;

    public class RowHelper
    {
        /// <summary>
        /// Attached property that holds a RowHelperWorker on any DependencyObject. It defaults to
        /// null. Setting it keeps the worker referenced from that element.
        /// </summary>
        public static readonly DependencyProperty WorkerProperty =
            DependencyProperty.RegisterAttached("Worker", typeof(RowHelperWorker), typeof(RowHelper), new PropertyMetadata(null));
        public static RowHelperWorker GetWorker(DependencyObject obj)
        {
            return (RowHelperWorker)obj.GetValue(WorkerProperty);
        }
        public static void SetWorker(DependencyObject obj, RowHelperWorker value)
        {
            obj.SetValue(WorkerProperty, value);
        }
    }
    /// <summary>
    /// Used directly in XAML as a converter: ProvideValue returns the extension instance itself, so
    /// the brush set on it in markup is carried into every conversion.
    /// </summary>
    public class RowHelperWorkerConverterExtension : MarkupExtension, IValueConverter
    {
      
        

        /// <summary>
        /// The brush handed to each worker this converter creates, applied as the background of the
        /// selected row's parts.
        /// </summary>
        public System.Windows.Media.Brush SelectedBrush { get; set; }

        public override object ProvideValue(System.IServiceProvider serviceProvider)
        {
            return this;
        }

        /// <summary>
        /// Every call builds a separate worker for the incoming row. A value that is not a
        /// RowControl fails the cast with an InvalidCastException.
        /// </summary>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return new RowHelperWorker((RowControl)value, SelectedBrush);
        }

      

        /// <summary>
        /// Hands the value back unchanged; no conversion is done in this direction.
        /// </summary>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }

    /// <summary>
    /// Derives from DependencyObject so it can own a bindable State property and receive its change
    /// callback.
    /// </summary>
    public class RowHelperWorker : DependencyObject
    {
        /// <summary>
        /// Defaults to Normal. OnStateChanged fires whenever the bound row state changes value.
        /// </summary>
        public static readonly DependencyProperty StateProperty =
            DependencyProperty.Register("State", typeof(RowControlVisualStates), typeof(RowHelperWorker),
                new PropertyMetadata(RowControlVisualStates.Normal, OnStateChanged));

        RowControl rowControl;
        System.Windows.Media.Brush SelectedBrush;
        public RowHelperWorker(RowControl rowControl,System.Windows.Media.Brush SelectedBrush)
        {
            this.rowControl = rowControl;
            this.SelectedBrush = SelectedBrush;
            // Binds this worker's State one-way to the row's own StateProperty, so a state change
            // on the row reaches OnStateChanged here.
            BindingOperations.SetBinding(this, StateProperty, new Binding { Path = new PropertyPath(RowControlBase.StateProperty), Source = rowControl });
        }

        public RowControlVisualStates State
        {
            get { return (RowControlVisualStates)GetValue(StateProperty); }
            set { SetValue(StateProperty, value); }
        }

        static void OnStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // NOTE: The RowControl prevents changes of its state, we need to delay our actions because of that.
            d.Dispatcher.BeginInvoke(((RowHelperWorker)d).OnStateChanged, DispatcherPriority.Render);
        }

        /// <summary>
        /// Only Selected and SelectedFocused lead to restyling. Other states do nothing, so brushes
        /// applied earlier are not reverted by this method.
        /// </summary>
        void OnStateChanged()
        {
            switch (State)
            {
                case RowControlVisualStates.Selected:
                    UpdatePropertiesForSelectedState();
                    break;
                case RowControlVisualStates.SelectedFocused:
                    UpdatePropertiesForSelectedState();
                    break;
            }
        }
       
        void UpdatePropertiesForSelectedState()
        {
            // Walks the render tree under the row chrome's root and keeps only RenderBorderContext
            // elements, which expose the Background and Foreground set below.
            var items = ((IChrome)rowControl).Root.RenderDescendants().OfType<RenderBorderContext>();

            // Parts are found by name. A part missing from the row is skipped by the null checks
            // that follow.
            var editorBackground = items.FirstOrDefault(x => x.Name == "PART_EditorBackground");
            var headerBackground = items.FirstOrDefault(x => x.Name == "PART_HeaderBackground");
            if (editorBackground != null)
            {
                editorBackground.Background = SelectedBrush;
                // The foreground is set to black each time a part is restyled.
                editorBackground.Foreground = new System.Windows.Media.BrushConverter().ConvertFromString("#000000") as SolidColorBrush;
            }
            if (headerBackground != null)
            {
                headerBackground.Background = SelectedBrush;
                headerBackground.Foreground = new System.Windows.Media.BrushConverter().ConvertFromString("#000000") as SolidColorBrush;
            }
        }
    }

  
}
