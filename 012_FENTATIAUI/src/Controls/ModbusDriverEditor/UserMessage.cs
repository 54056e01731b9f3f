using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Interfaces;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using static FENTATIA.Localization.Keys.Windows.Modbus.DriverEditorWindow.UserMessages;

namespace FENTATIA.UI.Controls.ModbusDriverEditor
{
    /// <summary>
    /// The driver editor's messages to the user: the outcome of an operation and the text of the
    /// engine's notifications.
    /// </summary>
    public static class UserMessage
    {
        public static void OperationSuccess(string message = null)
        {
            ConfigurationModel.DialogHelper.ShowDialogInfo(string.IsNullOrEmpty(message) ? Success.Localize() : message, DialogChoices.OK);
        }

        public static void OperationWarning(string message)
        {
            ConfigurationModel.DialogHelper.ShowDialogWarning(string.IsNullOrEmpty(message) ? Warning.Localize() : message, DialogChoices.OK);
        }

        public static void OperationError(string message)
        {
            ConfigurationModel.DialogHelper.ShowDialogError(string.IsNullOrEmpty(message) ? Error.Localize() : message, DialogChoices.OK);
        }

        /// <summary>
        /// The notifications' texts, one a line; empty when there are none.
        /// </summary>
        public static string GetMessage(IEnumerable<NotifyMessage> notify)
        {
            return notify == null ? string.Empty : string.Join("\n", notify.Where(n => n != null).Select(n => n.GetMessage()));
        }
    }
}
