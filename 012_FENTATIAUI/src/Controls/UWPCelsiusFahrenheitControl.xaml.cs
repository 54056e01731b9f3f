using System.Windows;
using FENTATIA.Common;
using FENTATIA.Model;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.LiveCommands;
using FENTATIA.UI.Extensions;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;

namespace FENTATIA.UI.Controls
{
    /// <summary>
    /// Interaction logic for UWPCelsiusFahrenheitControl.xaml
    /// </summary>
    public partial class UWPCelsiusFahrenheitControl : UserControl
    {
        /// <summary>
        /// Looked up through GetInstance on every access instead of being stored in a field.
        /// </summary>
        internal FENTATIA.Model.Installation.Installation Installation
        {
            get
            {
                return FENTATIA.Model.Installation.Installation.GetInstance();
            }
        }

        /// <summary>
        /// Only builds the XAML tree; the label and spin edit bind the option set as DataContext.
        /// </summary>
        public UWPCelsiusFahrenheitControl()
        {
            InitializeComponent();
        }
    }
}
