/*
 * Edits the shared list of Modbus frames in ModbusAddressHelper, and the commands inside each
 * frame, through two grids. The frames grid is bound directly to ModbusAddressHelper.ModbusFrames,
 * so adding or removing rows here changes that shared collection in place. Focusing a frame row
 * stores it in CurrenModbusFrame and rebinds the commands grid to that frame's command collection;
 * the command add and remove buttons act only on that stored frame. The text-changed handlers
 * enable each add button only while its text box is non-empty, and closing the window detaches
 * both grids from their sources.
 */
using DevExpress.Xpf.Grid;
using System.Collections.ObjectModel;
using System.ComponentModel;
using FENTATIA.Model.Helpers;
using FENTATIA.UI.Extensions;
using FENTATIA.Model.Helpers.ModbusFrames;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;

namespace FENTATIA.UI.Windows.ModbusManagement {
    /// <summary>
    /// Lógica interna para ModbusFrameEditor.xaml
    /// </summary>
    public partial class ModbusFrameEditor : DevExpress.Xpf.Core.DXWindow {
        public ModbusFrameEditor() {
            InitializeComponent();
            LocalizeComponent();

            gridFrames.ItemsSource = ModbusAddressHelper.ModbusFrames;

        }
        /// <summary>
        /// Holds the frame whose commands are being edited. It is set by the frames grid focus
        /// handler and is null when no frame row is focused; in that case adding or removing a
        /// command does nothing.
        /// </summary>
        private ModbusFrame CurrenModbusFrame;
        private void LocalizeComponent() {

        }

        private void btnRemoveFrame_Click(object sender, RoutedEventArgs e) {
            if (gridFrames.GetFocusedRow() is ModbusFrame frame) {
                ModbusAddressHelper.ModbusFrames.Remove(frame);
            }
        }

        private void btnAddFrame_Click(object sender, RoutedEventArgs e) {
            ModbusFrame frame = new ModbusFrame();
            // The new frame starts with an empty command collection, so adding commands to it
            // later never hits a null collection.
            frame.ModbusFrameCommands = new ObservableCollection<ModbusFrameCommand>();
            // The id comes straight from the spin editor and is not compared with the ids already
            // in the list.
            frame.FrameId = (int)spnAddIdFrame.Value;
            frame.FriendlyName = txtAddFrame.Text.Trim();
            ModbusAddressHelper.ModbusFrames.Add(frame);
        }

        private void txtAddFrame_TextChanged(object sender, TextChangedEventArgs e) {
            if (string.IsNullOrEmpty(txtAddFrame.Text)) {
                btnAddFrame.IsEnabled = false;
                return;
            }

            btnAddFrame.IsEnabled = true;

        }

        private void txtAddCommands_TextChanged(object sender, TextChangedEventArgs e) {
            if (string.IsNullOrEmpty(txtAddCommands.Text)) {
                btnAddCommands.IsEnabled = false;
                return;
            }

            btnAddCommands.IsEnabled = true;
        }

        private void btnRemoveCommands_Click(object sender, RoutedEventArgs e) {
            if (this.CurrenModbusFrame != null) {
                if (gridCommands.GetFocusedRow() is ModbusFrameCommand command) {
                    CurrenModbusFrame.ModbusFrameCommands.Remove(command);
                }
            }
        }

        private void btnAddCommands_Click(object sender, RoutedEventArgs e) {
            ModbusFrameCommand command = new ModbusFrameCommand();
            command.DataFormat = "dec";
            // The command is built with the "dec" format, the trimmed text and the spin value
            // before the frame check, so it is simply discarded when no frame is focused.
            command.Content = txtAddCommands.Text.Trim();
            command.Ordinal = (int)spnAddIdCommands.Value;
            if (this.CurrenModbusFrame != null) {
                CurrenModbusFrame.ModbusFrameCommands.Add(command);
            }
        }

        private void TableView_FocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e) {
            if (gridFrames.GetFocusedRow() is ModbusFrame frame) {
                this.CurrenModbusFrame = frame;
                // The commands grid is detached and then pointed at the newly focused frame's
                // collection, so it always shows that frame's commands.
                gridCommands.ItemsSource = null;
                btnRemoveFrame.IsEnabled = true;
                gridCommands.ItemsSource = frame.ModbusFrameCommands;

            } else {
                // With no frame focused, the commands grid keeps its previous source, but command
                // edits are blocked because CurrenModbusFrame becomes null.
                btnRemoveFrame.IsEnabled = false;
                this.CurrenModbusFrame = null;
            }
        }

        private void TableViewCommands_FocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e) {
            if (gridCommands.GetFocusedRow() is ModbusFrameCommand regCom) {
                btnRemoveCommands.IsEnabled = true;
            } else {
                btnRemoveCommands.IsEnabled = false;
            }
        }

        private void DXWindow_Closing(object sender, CancelEventArgs e) {
            // Setting both ItemsSource values to null on close stops the grids from observing
            // ModbusAddressHelper.ModbusFrames and the frame command collections.
            gridCommands.ItemsSource = null;
            gridFrames.ItemsSource = null;

        }

        private void btnClose_Click(object sender, RoutedEventArgs e) {
            this.Close();
        }
    }
}
