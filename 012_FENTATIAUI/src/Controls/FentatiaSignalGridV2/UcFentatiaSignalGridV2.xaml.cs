using System.Windows.Controls;

namespace FENTATIA.UI.Controls.FentatiaSignalGridV2
{
    public partial class UcFentatiaSignalGridV2 : UserControl
    {
        #region Constructors

        public UcFentatiaSignalGridV2()
        {
            InitializeComponent();
        }
        #endregion

        #region UI

        /// <summary>
        /// Null whenever the DataContext is not an FentatiaSignalGridViewModel, because the cast
        /// uses "as".
        /// </summary>
        public FentatiaSignalGridViewModel ViewModel => DataContext as FentatiaSignalGridViewModel;

        #endregion

    }
}
