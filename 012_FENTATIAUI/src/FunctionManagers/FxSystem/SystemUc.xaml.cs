/*
 * Code-behind for the system function's user control; its constructor only builds the content
 * defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;
using ResourceLoader.Images;
using FENTATIA.Localization;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.FxSystem.Pages;
using FENTATIA.UI.MainView;

namespace FENTATIA.UI.FunctionManagers.FxSystem
{
    public partial class SystemUc : UserControl
    {
        public SystemUc()
        {
            InitializeComponent();
        }
    }
}
