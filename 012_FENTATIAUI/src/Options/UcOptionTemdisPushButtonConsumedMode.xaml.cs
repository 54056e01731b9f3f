/*
 * A WPF editor control for an OptionTemdisPushButtonConsumedMode, shown as five radio buttons with
 * values bound to the option, which serves as the DataContext. BindOption gives the buttons a
 * shared, freshly drawn group name, rebinds the DataContext, and shows or collapses the rbTExtenal
 * button and its label according to ShowTExternalOption. The labels are localized once in the
 * constructor. Bind ignores objects of other types and does not log them.
 */
using System;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using System.Windows.Controls;
using FENTATIA.Model.Common;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Common;

namespace FENTATIA.UI.Options
{
    public partial class UcOptionTemdisPushButtonConsumedMode : UserControl, IEditor
    {
        private OptionTemdisPushButtonConsumedMode _currentOption;
        /// <summary>
        /// This exposes the same object as BoundElement, typed as the concrete option.
        /// </summary>
        public OptionTemdisPushButtonConsumedMode CurrentOption { get { return _currentOption; } }

        public UcOptionTemdisPushButtonConsumedMode()
        {
            InitializeComponent();
            LocalizeComponent();
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        public void Bind(IEditable objToEdit)
        {
            // A non-matching or null object is ignored silently, and the current binding stays as
            // it was.
            if (objToEdit is OptionTemdisPushButtonConsumedMode)
            {
                BindOption(objToEdit as OptionTemdisPushButtonConsumedMode);
            }
        }

        public void BindOption(OptionTemdisPushButtonConsumedMode option)
        {
            RadioButton[] radioButtons =
            {
                rbShowTime, rbShowTroom, rbToggleOffT1, rbNotUsed, rbTExtenal
            };
            // The group name is a number from 0 to 999999 written as invariant-culture text, such
            // as "482913". It gives these five buttons a name of their own, so they are mutually
            // exclusive only among themselves and not with the buttons of another instance of this
            // control.
            string uniqueGroupName = new Random().Next(1000000).ToString(System.Globalization.CultureInfo.InvariantCulture);
            foreach (var radioButton in radioButtons)
            {
                radioButton.GroupName = uniqueGroupName;
            }

            // DataContext is reset to null first, so the bindings are re-evaluated even when the
            // same option object is bound again.
            DataContext = null;
            _currentOption = option;
            DataContext = _currentOption;

            if (_currentOption.ShowTExternalOption) // Se lo richiede il modello, attiviamo la comparsa di queste due opzioni.
            {
                lblTExtenal.Visibility = rbTExtenal.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                // Collapsed, unlike Hidden, also frees the layout space of the label and the
                // button.
                lblTExtenal.Visibility = rbTExtenal.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        public void Unbind()
        {
            // Clearing the DataContext stops the radio button bindings from writing into the
            // option once it is unbound.
            DataContext = null;
            _currentOption = null;
            System.Windows.Data.BindingOperations.ClearAllBindings(this);
        }

        public IEditable BoundElement { get { return _currentOption; } }

        private void LocalizeComponent()
        {
            #region Labels
            lblShowTime.Content = UILabels.ShowTime.Localize();
            lblShowTroom.Content = UILabels.ShowTroom.Localize();
            lblToggleOffT1.Content = UILabels.ToggleOffT1.Localize();
            lblTExtenal.Content = UILabels.ExternalTemperature.Localize();
            lblNotUsed.Content = UILabels.NotUsed.Localize();
            #endregion
        }

        public EditorUiRequirements UiRequirements { get { return EditorUiRequirements.None; } }

        public void Execute(IEditorAction action)
        {
        }
    }
}
