/*
 * Edits a guide-light option in a WPF control that implements IEditor. Bind only accepts an
 * OptionGuideLight; it stores it and sets it as DataContext so the XAML bindings read it, and logs
 * a warning for any other type. Unbind clears both. The only text set in code is the localized
 * radio-button caption.
 */
using System;
using System.Windows.Controls;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Interaction logic for LedGuideLightModule.xaml
    /// </summary>
    public partial class LedGuideLightModule : UserControl, IEditor
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        private Model.Options.OptionGuideLight _currentOption;
        public LedGuideLightModule()
        {
            InitializeComponent();
            LocalizeComponent();
        }
        #region IEditor Members

        public IEditable BoundElement => _currentOption;

        public void Unbind()
        {
            _currentOption = null;
            DataContext = null;
        }

        public void Bind(IEditable objToEdit)
        {
            if (objToEdit is Model.Options.OptionGuideLight option)
            {
                BindOption(option);
            }
            else
            {
                Logger.Warn("ReleModule: richiesto bind di elemento non di tipo opzione.");
            }
        }

        /// <summary>
        /// BindOption can also be called directly with a typed option. The option becomes
        /// DataContext before bindings are cleared. ClearAllBindings acts only on this control's
        /// own dependency properties, so bindings declared on child elements in the XAML still
        /// resolve against the new DataContext.
        /// </summary>
        public void BindOption(Model.Options.OptionGuideLight optionGuideLight)
        {
            _currentOption = optionGuideLight;
            DataContext = optionGuideLight;
            System.Windows.Data.BindingOperations.ClearAllBindings(this);
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;
        private void LocalizeComponent()
        {
            rbIsGuideLight.Content = UILabels.GuideLight.Localize();
        }


        #endregion

        public EditorUiRequirements UiRequirements => EditorUiRequirements.None;

        public void Execute(IEditorAction action)
        {
        }
    }
}
