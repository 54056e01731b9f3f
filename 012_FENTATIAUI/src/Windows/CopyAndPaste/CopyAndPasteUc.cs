/*
 * A DevExpress window that reads its view model from the DataContext set up by InitializeComponent
 * and closes itself whenever that view model raises RequestClose.
 */
using System.Windows;
using DevExpress.Xpf.Core;

namespace FENTATIA.UI.Windows.CopyAndPaste
{
    public partial class CopyAndPasteUc : DXWindow
    {
        public CopyAndPasteUc()
        {
            InitializeComponent();
            ViewModel.RequestClose += (_, _) => Close();
        }

        public CopyAndPasteViewModel ViewModel => DataContext as CopyAndPasteViewModel;
    }
}
