/*
 * Lets the user pick a .bck backup file on the PC and stores its full path in the recover panel's
 * SelectedFileToSend, which the send and prepare commands read.
 */
using Dispatcher.Library.Json.Messages;
using FENTATIA.Remote.DisasterRecovery;
using System;
using System.Windows.Input;
using FENTATIA.UI.Controls.DisasterRecovery.PanelRecover;
using FENTATIA.Remote.TcpClients;
using FENTATIA.Localization;
using System.Windows;
using System.Windows.Forms;

namespace FENTATIA.UI.Controls.DisasterRecovery.Commands
{
    class SelectPcFileCommand : ICommand
    {
        UcPanelRecoverViewModel _vm;
        public SelectPcFileCommand(UcPanelRecoverViewModel vm)
        {
            _vm = vm;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            string filePath = string.Empty;
            // Cleared first, so a cancelled dialog leaves the empty string, which those commands
            // treat as no file selected.
            _vm.SelectedFileToSend = "";

            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.InitialDirectory = "c:\\";
                openFileDialog.Filter = "bck files (*.bck)|*.bck";
                openFileDialog.FilterIndex = 2;
                // RestoreDirectory makes the dialog put back the process's current directory after
                // it closes.
                openFileDialog.RestoreDirectory = true;

                // Only an OK result stores a path; any other result keeps the cleared value.
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    filePath = openFileDialog.FileName;
                    _vm.SelectedFileToSend = filePath;
                }
            }
        }
    }
}
