/*
 * Lets the user edit the movement and tilt parts of a roller position and send each part on its
 * own. Each spin edit carries a LiveCommand in its Tag. A send decodes that command's current word
 * and overwrites one field. It then re-encodes the word into the same command and sends it through
 * the installation's communication manager. A yellow background marks an edited but unsent value
 * and is cleared after a send.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using FENTATIA.Common;
using FENTATIA.Model;
using FENTATIA.Model.Installation;
using FENTATIA.Model.LiveCommands;
using FENTATIA.UI.Extensions;
using DevExpress.Xpf.Editors;
using FENTATIA.Model.Helpers;
using NLog;
using FENTATIA.UI.Common;

namespace FENTATIA.UI.Controls
{
    /// <summary>
    /// Interaction logic for TraskBarEditWithLabelForRoller.xaml
    /// </summary>
    public partial class TraskBarEditWithLabelForRoller : UserControl
    {
        public TraskBarEditWithLabelForRoller()
        {
            InitializeComponent();

            btnMovementSendCommand.Content = UILabels.Send.Localize();
            btnTiltingSendCommand.Content = UILabels.Send.Localize();
        }

        private void btnMovementSend_Click(object sender, RoutedEventArgs e)
        {
            SendMovementCommand();
        }

        /// <summary>
        /// Decodes the stored word first so the tilt field keeps its last stored value and only
        /// Movement changes. Needs spinMovement.Tag to hold a LiveCommand whose Value has a value.
        /// The command object itself is updated, so a later tilt send starts from this new
        /// movement.
        /// </summary>
        private void SendMovementCommand()
        {
            if (spinMovement != null)
            {
                LiveCommand command = spinMovement.Tag as LiveCommand;

                MovementAndTiltHelper.Position currentPos = MovementAndTiltHelper.GetPositionFromWord(command.Value.Value);

                // Convert.ToInt32 rounds a fractional spin value to the nearest integer, with
                // halves going to even: 2.5 becomes 2 and 3.5 becomes 4.
                currentPos.Movement = Convert.ToInt32(spinMovement.Value);

                command.Value = MovementAndTiltHelper.GetWordFromPosition(currentPos);

                Installation.CommunicationManager.SendCommand(command.GetSmartDuplineCommand());

                // Clearing the yellow marker only after the send shows the value is no longer
                // pending.
                spinMovement.Background = Brushes.Transparent;
            }
        }

        private void btnTiltingSendCommand_Click(object sender, RoutedEventArgs e)
        {
            SendTiltCommand();
        }

        /// <summary>
        /// Mirrors SendMovementCommand, with the same Tag requirement: it keeps Movement from the
        /// stored word and replaces only Tilting.
        /// </summary>
        private void SendTiltCommand()
        {
            if (spinTilting != null)
            {
                LiveCommand command = spinTilting.Tag as LiveCommand;

                MovementAndTiltHelper.Position currentPos = MovementAndTiltHelper.GetPositionFromWord(command.Value.Value);

                currentPos.Tilting = Convert.ToInt32(spinTilting.Value);

                command.Value = MovementAndTiltHelper.GetWordFromPosition(currentPos);

                Installation.CommunicationManager.SendCommand(command.GetSmartDuplineCommand());

                spinTilting.Background = Brushes.Transparent;
            }
        }

        private Installation Installation
        {
            get
            {
                return Installation.GetInstance();
            }
        }

        /// <summary>
        /// Marks the field yellow as pending until a send clears it.
        /// </summary>
        private void spinMovement_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            spinMovement.Background = Brushes.Yellow;
        }

        private void spinTilting_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            spinTilting.Background = Brushes.Yellow;
        }

        /// <summary>
        /// Return pressed inside the panel sends the movement value, just like the button; other
        /// keys are ignored.
        /// </summary>
        private void StackPanelMov_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                SendMovementCommand();
            }
        }

        private void StackPanelTilt_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                SendTiltCommand();
            }
        }
    }
}
