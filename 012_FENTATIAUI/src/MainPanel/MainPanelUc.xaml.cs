using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace FENTATIA.UI.MainPanel
{
    /// <summary>
    /// Interaction logic for MainPanelUc.xaml
    /// </summary>
    public partial class MainPanelUc : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MainPanelUc"/> class.
        /// </summary>
        public MainPanelUc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the main panel view model.
        /// </summary>
        public MainPanelViewModel ViewModel
        {
            get
            {
                return DataContext as MainPanelViewModel;
            }
        }

        /// <summary>
        /// Dragging the splitter right gives a positive horizontal change, which shrinks the log
        /// area. The width is clamped to 250..1000, so a 300 width dragged right by 80 becomes 250,
        /// not 220.
        /// </summary>
        private void OnLogSplitterDragDelta(object sender, DragDeltaEventArgs e)
        {
            if (this.ViewModel != null)
                this.ViewModel.PanelLogWidth = Math.Clamp(this.ViewModel.PanelLogWidth - e.HorizontalChange, 250, 1000);
        }
    }
}
