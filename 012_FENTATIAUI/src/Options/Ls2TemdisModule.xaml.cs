/*
 * Edits one OptionLs2TemdisModule object through WPF data binding. The constructor builds the XAML
 * tree and sets localized captions and tooltips once. Bind accepts only that option type and
 * passes it to BindOption, which makes it the DataContext that the XAML bindings read and write.
 * BindOption also shows or collapses the heating/cooling icon choice depending on the option's
 * part number. Unbind drops the option, the DataContext and the control's own bindings, and
 * BoundElement returns whatever is currently bound.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NLog;
using FENTATIA.Model;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using DevExpress.Xpf.Core;
using FENTATIA.Model.Options;
using FENTATIA.Localization;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Options
{
    public partial class Ls2TemdisModule : IEditor
    {
        /// <summary>
        /// One logger is shared by all instances; only Bind writes to it, to report an object of
        /// the wrong type.
        /// </summary>
        private readonly static Logger Logger = LogManager.GetCurrentClassLogger();
        public event EventHandler<StateChangedEventArgs> StateChanged;

        public Ls2TemdisModule()
        {
            // InitializeComponent must run first, because it creates the named controls that
            // LocalizeComponent writes to.
            InitializeComponent();
            LocalizeComponent();
        }

        public FENTATIA.ObjectModel.Interfaces.IEditable BoundElement
        {
            get { return _currentOption; }
        }
        /// <summary>
        /// Null before the first bind and after Unbind; otherwise the same object that is set as
        /// DataContext.
        /// </summary>
        private FENTATIA.Model.Options.OptionLs2TemdisModule _currentOption = null;


        public void Unbind()
        {
            // Clearing the field, the DataContext and then the bindings on this control leaves no
            // reference to the option, so a later Bind starts from a clean state.
            _currentOption = null;
            DataContext = null;
            BindingOperations.ClearAllBindings(this);
        }

        public void Bind(FENTATIA.ObjectModel.Interfaces.IEditable objToEdit)
        {
            // Null or any other type makes the cast yield null, so it falls through to the warning
            // and the current binding stays unchanged.
            var option = objToEdit as FENTATIA.Model.Options.OptionLs2TemdisModule;
            if (null != option)
            {
                BindOption(option);
                return;
            }

            Logger.Warn("TemdisModule: richiesto bind di elemento non di tipo opzione.");
        }

        public void BindOption(FENTATIA.Model.Options.OptionLs2TemdisModule optionTemdisModule)
        {
            // The XAML bindings read and write this option through the DataContext, while the
            // field holds the same object for BoundElement.
            DataContext = optionTemdisModule;
            _currentOption = optionTemdisModule;

            // string.Equals is an ordinal, case-sensitive match, so only these two exact part
            // numbers show the icon choice, and any other value collapses it so it takes no layout
            // space. The option and its part number must be non-null, because both are
            // dereferenced here.
            if (optionTemdisModule.PartNumberOfThisModule.Equals("SHA4XLS2TEMDISU") || optionTemdisModule.PartNumberOfThisModule.Equals("SHE5XLS2TEMDISU"))
            {
                rbDisplayHideHeatingCoolingIcons.Visibility = Visibility.Visible;
            }
            else
            {
                rbDisplayHideHeatingCoolingIcons.Visibility = Visibility.Collapsed;
            }
        }

        private void LocalizeComponent()
        {
            // Captions and tooltips are set only here, at construction, so binding a different
            // option does not refresh them.
            rbShowT1.YesCaption = UILabels.ShowT1.Localize();
            rbShowTroom.YesCaption = UILabels.ShowTroom.Localize();
            lblAdjustmentTimeout.Content = UILabels.AdjustmentTimeoutSec.Localize();
            lblDisplayTimeout.Content = UILabels.DisplayTimeoutSec.Localize();
            lblLedColor.Content = UILabels.DisplayBackLightColor.Localize();
            lblLedIntensity.Content = UILabels.LedIntensity.Localize();
            tbLowIntensity.ToolTip = UILabels.LowIntensity.Localize();
            tbHighIntensity.ToolTip = UILabels.HighIntensity.Localize();
            tbAutoIntensity.ToolTip = UILabels.AutoIntensity.Localize();
            rbSetResolution01.YesCaption = UILabels.SetResolutionAs01.Localize();
            tbDisplayBackLightColorBlue.ToolTip = UILabels.Blue.Localize();
            tbDisplayBackLightColorWhite.ToolTip = UILabels.White.Localize();
            rbDisplayBackLightModeOff.YesCaption = UILabels.DisplayBackLightModeOff.Localize();
            rbDisplayBackLightModeAlwaysOn.YesCaption = UILabels.DisplayBackLightModeAlwaysOn.Localize();
            rbDisplayBackLightModeOnWithDisplayTout.YesCaption = UILabels.DisplayBackLightModeOnWithDisplayTout.Localize();
            rbDisplayBackLightModeEnableFromControlStatus.YesCaption = UILabels.DisplayBackLightModeEnableFromControlStatus.Localize();
            rbDisplayHideHeatingCoolingIcons.YesCaption = UILabels.DisplayHideHeatingCoolingIcons.Localize();
        }

        public EditorUiRequirements UiRequirements
        {
            get { return EditorUiRequirements.None; }
        }


        /// <summary>
        /// Every action is ignored, so this editor reacts only to Bind and Unbind.
        /// </summary>
        public void Execute(IEditorAction action)
        {

        }
    }
}
