/*
 * Code-behind for a user control that exposes its DataContext as the editable view model for
 * car-park lane module options.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.UI.Interfaces;

namespace FENTATIA.UI.Options.CarParkLaneModuleOptions
{
    /// <summary>
    /// Interaction logic for UcCarParkLaneModuleOptions.xaml
    /// </summary>
    public partial class UcCarParkLaneModuleOptions : UserControl, IEditableView
    {
        public UcCarParkLaneModuleOptions()
        {
            InitializeComponent();
        }


        public IEditableViewModel ViewModel
        {
            get
            {
                // With the as-cast, any other DataContext, or none, gives null.
                return DataContext as CarParkLaneModuleOptionsViewModel;
            }
        }
    }
}
