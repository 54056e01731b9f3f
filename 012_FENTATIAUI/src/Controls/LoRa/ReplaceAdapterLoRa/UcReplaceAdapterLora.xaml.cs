/*
 * Code-behind for the LoRa adapter replacement control. After the markup loads, it hands the
 * embedded log view's view model to the main view model, so the main view model can write to the
 * log.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.UI.Controls.LoRa.ReplaceAdapterLoRa.LogControl;

namespace FENTATIA.UI.Controls.LoRa.ReplaceAdapterLoRa
{
    /// <summary>
    /// Interaction logic for UcReplaceAdapterLoRa.xaml
    /// </summary>
    public partial class UcReplaceAdapterLoRa : UserControl
    {
        public UcReplaceAdapterLoRa()
        {
            InitializeComponent();
            // The DataContext has to be a ReplaceAdapterLoRaViewModel by the time
            // InitializeComponent returns, because ViewModel is dereferenced right here.
            ViewModel.LogViewModel = LogViewModel;
        }

        public ReplaceAdapterLoRaViewModel ViewModel
        {
            // Returns null whenever the DataContext is of any other type.
            get { return (DataContext as ReplaceAdapterLoRaViewModel); }
        }
        
        public UcReplaceAdapterLoRaLogViewModel LogViewModel
        {
            get { return UcLogView.ViewModel; }
        }
    }
}
