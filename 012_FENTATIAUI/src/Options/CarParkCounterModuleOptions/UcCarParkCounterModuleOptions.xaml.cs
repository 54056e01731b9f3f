/*
 * WPF user control for the car-park counter module options, exposing its DataContext as the
 * editable view-model.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using FENTATIA.ObjectModel.Management.CarParkLlpManager;
using FENTATIA.ObjectModel.OptionModels.CarParkModels;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Interfaces;
using FENTATIA.Assets;
using FENTATIA.UI.Common;
using FENTATIA.Model.Installation;
using FENTATIA.Extensions;
using FENTATIA.Model.Management.CarParkLlpManager;
using FENTATIA.Model.Management.CarParkLlpManager.Tokens.Request;

namespace FENTATIA.UI.Options.CarParkCounterModuleOptions
{
    /// <summary>
    /// Interaction logic for UcCarParkCounterModuleOptions.xaml
    /// </summary>
    public partial class UcCarParkCounterModuleOptions: UserControl ,IEditableView
    {
        /// <summary>
        /// InitializeComponent loads the XAML markup and must run before named elements are used.
        /// </summary>
        public UcCarParkCounterModuleOptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gives null when DataContext is unset or is not a CarParkCounterModuleOptionsViewModel,
        /// and is evaluated again on each read.
        /// </summary>
        public IEditableViewModel ViewModel => DataContext as CarParkCounterModuleOptionsViewModel;
    }
}
