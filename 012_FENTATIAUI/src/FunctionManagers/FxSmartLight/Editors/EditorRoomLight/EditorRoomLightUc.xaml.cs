/*
 * Code-behind for a WPF user control. Its constructor only calls InitializeComponent, so
 * everything the control shows and binds comes from its matching XAML markup.
 */
using System.Linq.Expressions;
using System.Security.Cryptography;
using System.Windows.Controls;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorRoomLight
{
    public partial class EditorRoomLightUc : UserControl
    {
        #region Constructors

        public EditorRoomLightUc() => this.InitializeComponent();

        #endregion

    }
}
