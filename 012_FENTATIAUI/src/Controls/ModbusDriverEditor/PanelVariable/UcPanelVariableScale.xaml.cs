/*
 * Code-behind for the variable scaling panel. It blanks a spin editor's text when its value is
 * cleared. For each of seven scaling inputs, a variable picker locks its paired numeric editor: an
 * item with a non-empty key disables the editor, and an item with an empty key re-enables it. The
 * view model is reached through the DataContext of grdMain.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelVariable
{
    public partial class UcPanelVariableScale
    {
        public UcPanelVariableScale()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null when grdMain's DataContext is not a UcPanelVariableScaleViewModel.
        /// </summary>
        public UcPanelVariableScaleViewModel ViewModel => grdMain.DataContext as UcPanelVariableScaleViewModel;

        /// <summary>
        /// When the incoming value is null, the sending SpinEdit's text is set to null as well, so
        /// the editor shows no text.
        /// </summary>
        private void CheckForNullValuesEvent(object sender, EditValueChangingEventArgs e)
        {
            if (e.NewValue == null)
            {
                ((SpinEdit)sender).Text = null;
            }
        }

        /// <summary>
        /// Handles selection changes only when the event source is a ComboBox, and a null selection
        /// leaves the editors as they are. Each known combo box is matched by reference to one spin
        /// editor: offset, second offset, exponent, two divisors and two multipliers. A non-empty
        /// Key makes that editor read-only and disabled, and an empty Key makes it editable again.
        /// A combo box not listed here changes nothing.
        /// </summary>
        private void OnSelectionChange(object sender, SelectionChangedEventArgs e)
        {
            if (e.Source is ComboBox cb)
            {
                if ((PanelInputItem)cb.SelectedItem == null)
                    return;

                if (cb == cbOffsetVariable)
                {
                    if (((PanelInputItem) cb.SelectedItem).Key != string.Empty)
                    {
                        // Both flags are set together, so the editor neither accepts input nor
                        // appears active while a variable is chosen.
                        spinOffsetVariable.IsReadOnly = true;
                        spinOffsetVariable.IsEnabled = false;
                    }
                    else
                    {
                        // Both flags are cleared together, so the editor accepts typed values
                        // again.
                        spinOffsetVariable.IsReadOnly = false;
                        spinOffsetVariable.IsEnabled = true;
                    }
                }
                else if (cb == cbOffset2Variable)
                {
                    if (((PanelInputItem) cb.SelectedItem).Key != string.Empty)
                    {
                        spinOffset2Variable.IsReadOnly = true;
                        spinOffset2Variable.IsEnabled = false;
                    }
                    else
                    {
                        spinOffset2Variable.IsReadOnly = false;
                        spinOffset2Variable.IsEnabled = true;
                    }
                }
                else if (cb == cbExponentVariable)
                {
                    if (((PanelInputItem) cb.SelectedItem).Key != string.Empty)
                    {
                        spinExponentVariable.IsReadOnly = true;
                        spinExponentVariable.IsEnabled = false;
                    }
                    else
                    {
                        spinExponentVariable.IsReadOnly = false;
                        spinExponentVariable.IsEnabled = true;
                    }
                }
                else if (cb == cbDivisor1Variable)
                {
                    if (((PanelInputItem)cb.SelectedItem).Key != string.Empty)
                    {
                        spinDivisor1Variable.IsReadOnly = true;
                        spinDivisor1Variable.IsEnabled = false;
                    }
                    else
                    {
                        spinDivisor1Variable.IsReadOnly = false;
                        spinDivisor1Variable.IsEnabled = true;
                    }
                }
                else if (cb == cbDivisor2Variable)
                {
                    if (((PanelInputItem)cb.SelectedItem).Key != string.Empty)
                    {
                        spinDivisor2Variable.IsReadOnly = true;
                        spinDivisor2Variable.IsEnabled = false;
                    }
                    else
                    {
                        spinDivisor2Variable.IsReadOnly = false;
                        spinDivisor2Variable.IsEnabled = true;
                    }
                }
                else if (cb == cbMultiplier1Variable)
                {
                    if (((PanelInputItem) cb.SelectedItem).Key != string.Empty)
                    {
                        spinMultiplier1Variable.IsReadOnly = true;
                        spinMultiplier1Variable.IsEnabled = false;
                    }
                    else
                    {
                        spinMultiplier1Variable.IsReadOnly = false;
                        spinMultiplier1Variable.IsEnabled = true;
                    }
                }
                else if (cb == cbMultiplier2Variable)
                {
                    if (((PanelInputItem)cb.SelectedItem).Key != string.Empty)
                    {
                        spinMultiplier2Variable.IsReadOnly = true;
                        spinMultiplier2Variable.IsEnabled = false;
                    }
                    else
                    {
                        spinMultiplier2Variable.IsReadOnly = false;
                        spinMultiplier2Variable.IsEnabled = true;
                    }
                }
            }
        }
    }
}
