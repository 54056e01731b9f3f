/*
 * Edits the six ascending points of an OptionSixRangeValued<double> curve through six slider
 * editors. BindOption copies the option's values and captions into the controls. Each slider's
 * change handler then narrows its own range to its neighbours' values, writes its value back to
 * the option and raises StateChanged. The _isSetupUi flag is set while the code itself fills the
 * sliders, so those handlers skip their work during binding and reset. The reset button loads a
 * fixed default curve and raises one notification.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using DevExpress.Xpf.Editors;
using NLog;

using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Common;
using System.Windows.Controls;

namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Logica di interazione per Dimmer010UserCurve.xaml
    /// </summary>
    public partial class Dimmer010UserCurve : UserControl, IEditor
    {
        #region Campi
        /// <summary>The logger.</summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>The current option.</summary>
        private OptionSixRangeValued<double> _currentOption;
        /// <summary>
        /// Is Setup Ui
        /// </summary>
        private bool _isSetupUi = false;
        #endregion
        #region Costruttori

        /// <summary>
        /// Initializes a new instance of the <see cref="Dimmer010UserCurve"/> class.
        /// </summary>
        public Dimmer010UserCurve()
        {
            InitializeComponent();
            // The caption is set here from localized labels, so it does not depend on any bound
            // option.
            btnResetValues.Content = UILabels.Reset.Localize();
        }
        #endregion

        #region Proprietà


        ///<inheritdoc/>
        public IEditable BoundElement
        {
            // Returns null before the first successful bind and after Unbind.
            get { return _currentOption; }
        }

        ///<inheritdoc/>
        public void Unbind()
        {
            _currentOption = null;
            DataContext = null;
            // Clearing DataContext and bindings only undoes data binding; the slider values set by
            // BindOption stay on screen until the next bind.
            BindingOperations.ClearAllBindings(this);
        }

        ///<inheritdoc/>
        public void Bind(IEditable objToEdit)
        {
            // The 'as' cast yields null both for a null argument and for any other IEditable type;
            // in that case only a warning is logged and any previously bound option stays current.
            var option = objToEdit as OptionSixRangeValued<double>;
            if (option != null)
            {
                BindOption(option);
            }
            else
            {
                Logger.Warn("OptionTwoRangeValued: richiesto bind di elemento non di tipo opzione.");
            }
        }

        /// <summary>Binds the option.</summary>
        /// <param name="optionToBind">The option to bind.</param>
        public void BindOption(OptionSixRangeValued<double> optionToBind)
        {
            // Raised before the slider values are assigned, so the change handlers triggered by
            // these assignments do not write back to the option or raise StateChanged while it is
            // still being loaded.
            _isSetupUi = true;
            _currentOption = optionToBind;

            lblHeaderText.Content = _currentOption.DisplayName;
            // The option stores doubles but the sliders use decimal, so each value is cast on the
            // way in and cast back to double in the handlers.
            sldOptionOne.Value = (decimal)_currentOption.One.CurrentValue;
            sldOptionTwo.Value = (decimal)_currentOption.Two.CurrentValue;
            sldOptionTree.Value = (decimal)_currentOption.Tree.CurrentValue;
            sldOptionFour.Value = (decimal)_currentOption.Four.CurrentValue;
            sldOptionFive.Value = (decimal)_currentOption.Five.CurrentValue;
            sldOptionSix.Value = (decimal)_currentOption.Six.CurrentValue;

            lblHeaderText.Content = _currentOption.DisplayName;
            lblHeaderText2.Content = _currentOption.DisplayNameTwo;
            lblHeaderText3.Content = _currentOption.DisplayNameTree;
            lblHeaderText4.Content = _currentOption.DisplayNameFour;
            lblHeaderText5.Content = _currentOption.DisplayNameFive;
            lblHeaderText6.Content = _currentOption.DisplayNameSix;

            // Collapsed rather than Hidden, so the sixth caption and its grid take no layout space
            // when the option has only five visible points.
            lblHeaderText6.Visibility = grdSixOptions.Visibility = (_currentOption.IsSixOptionVisible) ? Visibility.Visible : Visibility.Collapsed;

            _isSetupUi = false;
        }

        ///<inheritdoc/>
        public event EventHandler<StateChangedEventArgs> StateChanged;

        /// <summary>Notifies when the state changed.</summary>
        private void NotifyStateChanged()
        {
            // With no subscribers the event is null, and the check avoids a
            // NullReferenceException.
            if (StateChanged != null)
            {
                StateChanged(this, new StateChangedEventArgs());
            }
        }
        #endregion

        #region Metodi di utilita


        ///<inheritdoc/>
        public EditorUiRequirements UiRequirements
        {
            get { return EditorUiRequirements.None; }
        }

        ///<inheritdoc/>
        public void Execute(IEditorAction action)
        {
        }
        #endregion

        private void sldOptionOne_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            // Fixed lower bound of the whole curve; the first slider is never allowed below 1.
            int min = 1; // valore nell'opzione button
            if (!_isSetupUi)
            {
                sldOptionOne.MinValue = min;
                // The first point's upper bound is the second point's value and, in the next
                // lines, the second point's lower bound becomes the first's value, which keeps the
                // points in non-decreasing order.
                sldOptionOne.MaxValue = sldOptionTwo.Value;
                _currentOption.One.CurrentValue = (double)sldOptionOne.Value;
                sldOptionTwo.MinValue = sldOptionOne.Value;
                NotifyStateChanged();
            }
        }

        private void sldOptionTwo_ValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (!_isSetupUi)
            {
                sldOptionTwo.MinValue = sldOptionOne.Value;
                sldOptionTwo.MaxValue = sldOptionTree.Value;
                _currentOption.Two.CurrentValue = (double)sldOptionTwo.Value;
                // One assignment sets both neighbouring limits: the previous slider cannot rise
                // above this value and the next cannot fall below it. For example, moving the
                // second slider to 4 caps the first at 4 and raises the third's minimum to 4.
                sldOptionOne.MaxValue = sldOptionTree.MinValue = sldOptionTwo.Value;
                NotifyStateChanged();
            }
        }

        private void sldOptionTree_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (!_isSetupUi)
            {
                sldOptionTree.MinValue = sldOptionTwo.Value;
                sldOptionTree.MaxValue = sldOptionFour.Value;
                _currentOption.Tree.CurrentValue = (double)sldOptionTree.Value;
                sldOptionTwo.MaxValue = sldOptionFour.MinValue = sldOptionTree.Value;
                NotifyStateChanged();
            }
        }

        private void sldOptionFour_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (!_isSetupUi)
            {
                sldOptionFour.MinValue = sldOptionTree.Value;
                sldOptionFour.MaxValue = sldOptionFive.Value;
                _currentOption.Four.CurrentValue = (double)sldOptionFour.Value;
                sldOptionTree.MaxValue = sldOptionFive.MinValue = sldOptionFour.Value;
                NotifyStateChanged();
            }
        }

        private void sldOptionFive_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (!_isSetupUi)
            {
                sldOptionFive.MinValue = sldOptionFour.Value;
                sldOptionFive.MaxValue = sldOptionSix.Value;
                _currentOption.Five.CurrentValue = (double)sldOptionFive.Value;
                sldOptionFour.MaxValue = sldOptionSix.MinValue = sldOptionFive.Value;
                NotifyStateChanged();
            }
        }

        private void sldOptionSix_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            // Fixed upper bound of the whole curve; the last slider is never allowed above 10.
            int max = 10; // valore nell'opzione button
            if (!_isSetupUi)
            {
                sldOptionSix.MinValue = sldOptionFive.Value;
                sldOptionSix.MaxValue = max;
                _currentOption.Six.CurrentValue = (double)sldOptionSix.Value;
                NotifyStateChanged();
            }
        }

        private void btnResetValues_Click(object sender, RoutedEventArgs e)
        {
            // Without a bound option the button does nothing, so a click before Bind or after
            // Unbind cannot touch a null reference.
            if (_currentOption != null)
            {
                // The flag stops the six slider handlers from each writing and notifying; the
                // option is written explicitly below and StateChanged is raised once at the end.
                _isSetupUi = true;

                // Default curve 1, 1, 3, 5, 7, 9 lies inside the 1 to 10 range enforced by the
                // first and last handlers and stays in non-decreasing order.
                sldOptionOne.Value = 1;
                sldOptionTwo.Value = 1;
                sldOptionTree.Value = 3;
                sldOptionFour.Value = 5;
                sldOptionFive.Value = 7;
                sldOptionSix.Value = 9;

                // Values are read back from the sliders rather than from the literals, so the
                // option receives whatever the sliders actually hold after the assignments.
                _currentOption.One.CurrentValue = (double)sldOptionOne.Value;
                _currentOption.Two.CurrentValue = (double)sldOptionTwo.Value;
                _currentOption.Tree.CurrentValue = (double)sldOptionTree.Value;
                _currentOption.Four.CurrentValue = (double)sldOptionFour.Value;
                _currentOption.Five.CurrentValue = (double)sldOptionFive.Value;
                _currentOption.Six.CurrentValue = (double)sldOptionSix.Value;

                _isSetupUi = false;
                NotifyStateChanged();
            }

        }
    }
}
