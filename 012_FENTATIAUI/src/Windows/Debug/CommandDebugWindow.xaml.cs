/*
 * Debug console that sends typed commands to the ShellManager singleton and shows its output. A
 * command runs from the execute button or the Return key. The window registers itself as a shell
 * observer in the constructor and removes itself by ViewName in OnClosing. Shell output arrives
 * through NotifyView and is appended to txtOutput on that control's dispatcher.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using DevExpress.Xpf.Core;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Shell;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Windows.Debug
{
    /// <summary>
    /// Interaction logic for CommandDebugWindow.xaml
    /// </summary>
    public partial class CommandDebugWindow : DXWindow, IShellObserver
    {
        #region Costructors

        public CommandDebugWindow()
        {
            InitializeComponent();
            
            Loaded += DebugWindow_Loaded;

            //register this object to observe console messages
            Shell.AddObserver(this);
        }
        
        #endregion

        #region Properties

        private static Installation Installation => Installation.GetInstance();

        private static ShellManager Shell => ShellManager.GetInstance();

        #endregion

        #region Event handlers

        private void bntClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void bnt_ExecuteClick(object sender, RoutedEventArgs e)
        {
            var cmd = txtCommand.Text;
            ExecuteShellCommand(cmd);
        }

        private void txtCommand_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Return runs the command; other keys just edit the text.
            if (e.Key != Key.Return) return;

            var cmd = txtCommand.Text;
            ExecuteShellCommand(cmd);
        }

        /// <summary>
        /// Any text containing "cls" in any letter case, e.g. "CLS" or "cls now", only clears the
        /// output box and is never passed to the shell.
        /// </summary>
        void ExecuteShellCommand(string cmd)
        {
            //is it a cls command?
            if (cmd.ToLower().Contains("cls"))
            {
                txtOutput.Clear();
                return;
            }

            //pass shell command to shell to track and execute it
            Shell.ExecuteShellCommand(cmd);
        }

        private void DebugWindow_Loaded(object sender, RoutedEventArgs e)
        {
            //focus the textbox
            txtCommand.Focusable = true;
            Keyboard.Focus(txtCommand);

            //auto complete list
            txtCommand.Items.Clear();
            // The autocomplete list is rebuilt from the shell's command names each time the window
            // loads.
            txtCommand.Items.AddRange(Shell.AvailableCommandNames());
        }

        #endregion

        #region Observer pattern implementation

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);

            //release from console messages
            Shell.RemoveObserver(ViewName);
        }

        public string ViewName => "DEFAULT_WINDOW_SHELL";

        /// <summary>
        /// The update is sent through txtOutput's dispatcher at Normal priority, so the text box is
        /// changed on its own thread.
        /// </summary>
        public void NotifyView(ShellViewUpdateInfo updatedInfo)
        {
            //update views
            txtOutput.Dispatcher.InvokeIfRequired(() =>
            {
                //update displayed command output information
                txtOutput.AppendText(updatedInfo.TextToAdd);
                // The caret is moved to the end of the text before scrolling, so the newest output
                // stays in view.
                txtOutput.SelectionStart = txtOutput.Text.Length;
                txtOutput.ScrollToEnd();
            },DispatcherPriority.Normal);
        }

        #endregion
    }
}
