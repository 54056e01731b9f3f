/*
 * Code-behind for a collapsible wizard step that lists signals in a tree, plus four value
 * converters used by its cells. The page binds the tree and header to FnViewModel the first time
 * it is shown. A button whose CommandParameter carries a signal lets the user toggle that signal's
 * visibility in the Installation singleton. On dispose the page clears the tree's items and
 * bindings. The converters map a bound item to a module image path, a fixed true, a status image
 * URI or a localized tooltip, falling back to an empty string.
 */
using DevExpress.Xpf.Grid;
using Newtonsoft.Json;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Helpers;

namespace FENTATIA.UI.Wizards.Functions.Program.Pages
{
    /// <summary>
    /// Interaction logic for StepFunctionSignalStatus.xaml
    /// </summary>
    public partial class StepFunctionSignalStatus : WizardStepPage, IInvolveable
    {
        public StepFunctionSignalStatus()
        {
            InitializeComponent();

            // The page starts collapsible and collapsed, with its title taken from the
            // AvailableOutput label.
            UIStepName = UILabels.AvailableOutput.ToLocalizationKey();
            IsCollapsable = true;
            IsCollapsed = true;
            AddFunctionItem(this);
        }
        FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;
        BaseWizardPageViewModel PageViewModel => IPageViewModel;
        FENTATIA.UI.Wizards.AddFunction.AddFnViewModel AddFunctionVM => IWizardViewModel as FENTATIA.UI.Wizards.AddFunction.AddFnViewModel;

        /// <summary>
        /// Involvement is not stored on the page; it reads and writes StepSignalStatusIsInvolved on
        /// the wizard view model.
        /// </summary>
        public bool IsInvolved { get { return WizardViewModel.StepSignalStatusIsInvolved; } set { WizardViewModel.StepSignalStatusIsInvolved = value; } }

        protected override void OnBeforeShow()
        {
            base.OnBeforeShow();
            if (IsDataBound)
            {
                return;
            }
            treeList.DataContext = WizardViewModel;
            uwpHeader.DataContext = WizardViewModel;
            IsDataBound = true;
        }

        protected override void OnBeforeHide()
        {
            base.OnBeforeHide();
        }

        public override void OnBeforeAdvancedHide()
        {
        }


        /// <summary>
        /// Toggles the signal carried in the clicked button's CommandParameter, then swaps the icon
        /// directly so it matches the new state.
        /// </summary>
        private void btnVisibibility_Click(object sender, RoutedEventArgs e)
        {
            var button = e.Source as Button;

            // e.Source supplies the button that holds the signal; a click from any other source,
            // or one without an ISignal parameter, does nothing.
            if (button == null) return;

            ISignal signal = button.CommandParameter as ISignal;

            if (signal == null) return;

            // The branch is chosen from the state before the toggle: a Hidden signal is shown and
            // gets the enable icon, and any other visibility is hidden and gets the disable icon.
            if (signal.Visibility == Visibilities.Hidden)
            {
                Installation.GetInstance().ShowSignal(signal);
                // The icon is looked up on e.OriginalSource; if that is not a Button, or its
                // content is not an Image, the signal still toggles but the icon stays as it was.
                Button btn = e.OriginalSource as Button;
                if (btn != null)
                {

                    Image img = btn.Content as Image;

                    if (img != null)
                    {
                        ImageSourceConverter imgConv = new ImageSourceConverter();

                        // Same URI that FunctionEditImageCellConverter returns for a visible
                        // signal, so the manual update agrees with the converter.
                        img.SetValue(Image.SourceProperty, imgConv.ConvertFromString("pack://application:,,,/UWP.UI;component/Resources/enable.png"));
                    }
                }
            }
            else
            {
                Installation.GetInstance().HideSignal(signal);
                Button btn = e.OriginalSource as Button;

                if (btn != null)
                {
                    Image img = btn.Content as Image;
                    if (img != null)
                    {
                        ImageSourceConverter imgConv = new ImageSourceConverter();

                        // Matches the converter's URI for a hidden signal.
                        img.SetValue(Image.SourceProperty, imgConv.ConvertFromString("pack://application:,,,/UWP.UI;component/Resources/disable.png"));
                    }
                }
            }
        }

        protected override void OnDispose()
        {
            // After the base disposal, drops the tree's items and removes every binding on it.
            base.OnDispose();
            treeList.ItemsSource = null;
            BindingOperations.ClearAllBindings(treeList);
        }
    }

    /// <summary>
    /// Turns a bound installed-element id into the full path of that module's image file. The
    /// value's string form is parsed, so 42 and "42" both look up GetInstalled(42). A null or
    /// unparsable value, or an element that is not an IModule, yields an empty string.
    /// </summary>
    public class FunctionEditCellConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
                              object parameter, System.Globalization.CultureInfo culture)
        {
            int id;

            if (value == null || !int.TryParse(value.ToString(), out id))
            {
                return String.Empty;
            }

            IModule module = Installation.GetInstance().GetInstalled(id) as IModule;

            if (module != null)
            {
                return module.Informations.ImageFileInfo.FullName;
            }

            return String.Empty;
        }

        public object ConvertBack(object value, Type targetType,
                                  object parameter, System.Globalization.CultureInfo culture)
        {
            // ConvertBack passes the value through unchanged.
            return value;
        }
    }

    /// <summary>
    /// Every path returns true: a null value, a non-signal value, a signal, and any thrown
    /// exception.
    /// </summary>
    public class ImageIsButtonImageEnableConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
                              object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {


                if (value == null)
                    return true;

                ISignal Signal = value as ISignal;

                if (Signal != null)
                {
                    int funCount = FunctionSignalUseHelper.GetFunctionThatConsumeSignal(Signal).Count;
                    return true;
                }

                return true;
            }
            catch
            {
                return true;
            }
        }

        public object ConvertBack(object value, Type targetType,
                                  object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }

    /// <summary>
    /// Picks an image for a tree row by the runtime type of the bound item, checked in this order.
    /// ISignal gives the enable or disable icon by visibility. IFunction gives the path from
    /// ImageLoaderHelper. DummyElement gives the state icon for ModuleState and the diagnostic icon
    /// for any other family. Null, any other type or an exception yields an empty string.
    /// </summary>
    public class FunctionEditImageCellConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
                              object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {


                if (value == null)
                    return String.Empty;

                ISignal Signal = value as ISignal;
                if (Signal != null)
                {
                    // Hidden maps to disable.png; every other visibility value maps to enable.png.
                    if (Signal.Visibility == Visibilities.Hidden)
                    {
                        return "pack://application:,,,/UWP.UI;component/Resources/disable.png";
                    }
                    else
                    {
                        return "pack://application:,,,/UWP.UI;component/Resources/enable.png";
                    }
                }

                IFunction function = value as IFunction;

                if (function != null)
                {
                    return Helpers.ImageLoaderHelper.GetImageFileInfo(function, false);
                }

                DummyElement dummy = value as DummyElement;

                if (dummy != null)
                {
                    if (dummy.Family == ElementFamilies.ModuleState)
                    {
                        return "pack://application:,,,/UWP.UI;component/Resources/state.png";
                    }
                    else
                    {
                        return "pack://application:,,,/UWP.UI;component/Resources/diagnostic.png";
                    }
                }

                return String.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType,
                                  object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }

    /// <summary>
    /// Builds a tooltip for the same rows: a signal gets the localized Hidden or Visible label, and
    /// a function gets its localized family name. Anything else, a null value or a thrown exception
    /// gives an empty string.
    /// </summary>
    public class FunctionStateToolTipConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
                              object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {


                if (value == null)
                    return String.Empty;

                ISignal Signal = value as ISignal;
                if (Signal != null)
                {
                    if (Signal.Visibility == Visibilities.Hidden)
                    {
                        return FENTATIA.UI.Common.UILabels.Hidden.Localize();
                    }
                    else
                    {
                        return FENTATIA.UI.Common.UILabels.Visible.Localize();
                    }
                }

                IFunction function = value as IFunction;

                if (function != null)
                {
                    return FENTATIA.Model.Extensions.LocalizationExtensions.Localize(function.Family);
                }

                return String.Empty;
            }
            catch
            {
                return string.Empty;
            }

        }

        public object ConvertBack(object value, Type targetType,
                                  object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }

}
