/*
 * Lets the user switch the read and write flags of the two web levels (L1 and L2) on many rule
 * rows at once, keeps the grid filter in step with the filter text box, and requests web password
 * resets over the remote dispatcher. The eight bulk handlers share one selection rule. A row is
 * changed only if it is visible for the user and, when filter text is given, only if its function
 * or parameter name contains that text, ignoring case. A reset subscribes to DataReceived before
 * the request is sent, and the handler removes that subscription when the first reset reply
 * arrives.
 */
#region IMPORTS
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using FENTATIA.Localization;
using FENTATIA.Localization.Keys;
using FENTATIA.UI.Extensions;
using FENTATIA.Remote.TcpClients;
using FENTATIA.Model.Configurations;

using FENTATIA.Remote.TcpClients.Dispatcher;
using FENTATIA.Remote.TcpClients.Dispatcher.Events;
using FENTATIA.Remote.Live;
using System.Windows.Controls;
using static FENTATIA.Localization.Keys.Windows;
using FENTATIA.Remote.Live.MessageBodies;
using FENTATIA.UI.Controls;
using System.Windows.Threading;
using DevExpress.Data.Filtering;
using FENTATIA.Model.AccessPolicies;
using FENTATIA.Model.Interfaces;
using PolicyKeys = FENTATIA.Localization.Keys.Windows.ParameterAccessPolicies;
#endregion

namespace FENTATIA.UI.Windows.Paramenters
{
    public partial class ParameterAccessPolicies
    {
        #region ACCESS MANAGEMENT

        /// <summary>
        /// Gets the access manager.
        /// </summary>
        /// <value>
        /// The access manager.
        /// </value>
        private AccessPolicyManager AccessManager
        {
            // Each access calls GetInstance, so the window holds no reference of its own;
            // SetupRules and UpdateRules both reach the rule list through this getter.
            get { return AccessPolicyManager.GetInstance(); }
        }

       

        /// <summary>
        /// Sets L1 read to true on the selected rows. For example, filter "Temp" selects a row with
        /// function "SetTemperature", because both sides are lowered to "temp" and
        /// "settemperature". The seven handlers below differ only in the flag and the value they
        /// write.
        /// </summary>
        private void btnAdminReadEnable_Click(object sender, RoutedEventArgs e)
        {
            // Rows with IsVisibleForUser false are skipped, matching the base grid filter, so rows
            // the grid never shows are never changed.
            foreach (var row in RulesViewModel.Where(p => p.IsVisibleForUser == true))
            {
                // Null or empty filter text applies the change to every visible row.
                if (string.IsNullOrEmpty(txtFilterText.Text))
                {
                    row.IsWebEnabledL1Read = true;
                }
                else
                {
                    // Both names and the filter text are lowered, so the Contains test ignores
                    // case under the current culture.
                    string fun = row.FunctionName.ToLower();
                    string par = row.ParameterName.ToLower();

                    if (fun.Contains(txtFilterText.Text.ToLower()) || par.Contains(txtFilterText.Text.ToLower()))
                    {
                        row.IsWebEnabledL1Read = true;
                    }

                }
            }
        }

        /// <summary>
        /// Same selection as the L1 read enable handler; clears L1 read.
        /// </summary>
        private void btnAdminReadDisable_Click(object sender, RoutedEventArgs e)
        {
            foreach (var row in RulesViewModel.Where(p => p.IsVisibleForUser == true))
            {
                if (string.IsNullOrEmpty(txtFilterText.Text))
                {
                    row.IsWebEnabledL1Read = false;
                }
                else
                {
                    string fun = row.FunctionName.ToLower();
                    string par = row.ParameterName.ToLower();

                    if (fun.Contains(txtFilterText.Text.ToLower()) || par.Contains(txtFilterText.Text.ToLower()))
                    {
                        row.IsWebEnabledL1Read = false;
                    }

                }
            }
        }

        /// <summary>
        /// Same selection; sets L1 write to true.
        /// </summary>
        private void btnAdminWriteEnable_Click(object sender, RoutedEventArgs e)
        {
            foreach (var row in RulesViewModel.Where(p => p.IsVisibleForUser == true))
            {
                if (string.IsNullOrEmpty(txtFilterText.Text))
                {
                    row.IsWebEnabledL1Write = true;
                }
                else
                {
                    string fun = row.FunctionName.ToLower();
                    string par = row.ParameterName.ToLower();

                    if (fun.Contains(txtFilterText.Text.ToLower()) || par.Contains(txtFilterText.Text.ToLower()))
                    {
                        row.IsWebEnabledL1Write = true;
                    }

                }
            }
        }

        /// <summary>
        /// Same selection; clears L1 write.
        /// </summary>
        private void btnAdminWriteDisable_Click(object sender, RoutedEventArgs e)
        {
            foreach (var row in RulesViewModel.Where(p => p.IsVisibleForUser == true))
            {
                if (string.IsNullOrEmpty(txtFilterText.Text))
                {
                    row.IsWebEnabledL1Write = false;
                }
                else
                {
                    string fun = row.FunctionName.ToLower();
                    string par = row.ParameterName.ToLower();

                    if (fun.Contains(txtFilterText.Text.ToLower()) || par.Contains(txtFilterText.Text.ToLower()))
                    {
                        row.IsWebEnabledL1Write = false;
                    }

                }
            }
        }


        /// <summary>
        /// Same selection; sets L2 read to true.
        /// </summary>
        private void btnUserReadEnable_Click(object sender, RoutedEventArgs e)
        {
            foreach (var row in RulesViewModel.Where(p => p.IsVisibleForUser == true))
            {
                if (string.IsNullOrEmpty(txtFilterText.Text))
                {
                    row.IsWebEnabledL2Read = true;
                }
                else
                {
                    string fun = row.FunctionName.ToLower();
                    string par = row.ParameterName.ToLower();

                    if (fun.Contains(txtFilterText.Text.ToLower()) || par.Contains(txtFilterText.Text.ToLower()))
                    {
                        row.IsWebEnabledL2Read = true;
                    }

                }
            }
        }

        /// <summary>
        /// Same selection; clears L2 read.
        /// </summary>
        private void btnUserReadDisable_Click(object sender, RoutedEventArgs e)
        {
            foreach (var row in RulesViewModel.Where(p => p.IsVisibleForUser == true))
            {
                if (string.IsNullOrEmpty(txtFilterText.Text))
                {
                    row.IsWebEnabledL2Read = false;
                }
                else
                {
                    string fun = row.FunctionName.ToLower();
                    string par = row.ParameterName.ToLower();

                    if (fun.Contains(txtFilterText.Text.ToLower()) || par.Contains(txtFilterText.Text.ToLower()))
                    {
                        row.IsWebEnabledL2Read = false;
                    }

                }
            }
        }

        /// <summary>
        /// Same selection; sets L2 write to true.
        /// </summary>
        private void btnUserWriteEnable_Click(object sender, RoutedEventArgs e)
        {
            foreach (var row in RulesViewModel.Where(p => p.IsVisibleForUser == true))
            {
                if (string.IsNullOrEmpty(txtFilterText.Text))
                {
                    row.IsWebEnabledL2Write = true;
                }
                else
                {
                    string fun = row.FunctionName.ToLower();
                    string par = row.ParameterName.ToLower();

                    if (fun.Contains(txtFilterText.Text.ToLower()) || par.Contains(txtFilterText.Text.ToLower()))
                    {
                        row.IsWebEnabledL2Write = true;
                    }

                }
            }
        }

        /// <summary>
        /// Same selection; clears L2 write.
        /// </summary>
        private void btnUserWriteDisable_Click(object sender, RoutedEventArgs e)
        {
            foreach (var row in RulesViewModel.Where(p => p.IsVisibleForUser == true))
            {
                if (string.IsNullOrEmpty(txtFilterText.Text))
                {
                    row.IsWebEnabledL2Write = false;
                }
                else
                {
                    string fun = row.FunctionName.ToLower();
                    string par = row.ParameterName.ToLower();

                    if (fun.Contains(txtFilterText.Text.ToLower()) || par.Contains(txtFilterText.Text.ToLower()))
                    {
                        row.IsWebEnabledL2Write = false;
                    }

                }
            }
        }

        /// <summary>
        /// Replaces the constructor's criterion with "IsVisibleForUser AND (FunctionName contains
        /// text OR ParameterName contains text)". The grid does its own matching, while the bulk
        /// buttons test names themselves, so a change to one filter rule should be mirrored in the
        /// other.
        /// </summary>
        private void txtFilterText_TextChanged(object sender, TextChangedEventArgs e)
        {
            CriteriaOperator op =
           new BinaryOperator("IsVisibleForUser", true, BinaryOperatorType.Equal) &
           (new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("FunctionName"), new OperandValue(txtFilterText.Text)) |
           new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("ParameterName"), new OperandValue(txtFilterText.Text)));

            // Assigning the criterion, then refreshing data and layout, makes the grid show the
            // new row set at once.
            gridParam.FilterCriteria = op;
            gridParam.RefreshData();
            gridParam.UpdateLayout();
        }



        #endregion

        #region RESET WEB PASSWORD

        /// <summary>
        /// Gets the remote dispatcher.
        /// </summary>
        /// <value>
        /// The remote dispatcher.
        /// </value>
        private IRemoteDispatcherClient RemoteDispatcher
        {
            // Subscribing, unsubscribing and sending each go through this getter, which calls the
            // factory on every access.
            get { return DispatcherClientFactory.GetRemoteDispatcherClient(); }
        }

        /// <summary>
        /// Handles the DataReceived event of the RemoteDispatcher control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DispatcherDataReceiveArgs"/> instance containing the event data.</param>
        private void RemoteDispatcher_DataReceived(object sender, DispatcherDataReceiveArgs e)
        {
            // Replies of any other body type are ignored, and the handler stays subscribed until a
            // reset reply comes.
            var body = e.Message.body as MsgBodyLiveResetWebPassword;

            if (body == null)
                return;

            bool res = body.Executed;

            // The unsubscribe runs through the window's dispatcher. Each click adds one
            // subscription, and each reset reply removes one.
            base.Dispatcher.InvokeIfRequired(() =>
            {
                this.RemoteDispatcher.DataReceived -= this.RemoteDispatcher_DataReceived;

            }, DispatcherPriority.Normal);

            // A password-protected reply shows no dialog; only unprotected replies report success
            // or failure.
            if (!body.ProtectedWithPassword)
            {
                if (!res)
                {
                    res = false;
                    // The failure text is the localized message followed directly by the user name
                    // from the reply.
                    var dialog = ConfigurationModel.Dialog.ShowDialogWarning($"{PolicyKeys.DlgResetError.Localize()}{body.UserName}", DialogChoices.Ok);
                }
                else
                {
                    var dialog = ConfigurationModel.Dialog.ShowDialogWarning($"{PolicyKeys.DlgResetOk.Localize()}", DialogChoices.Ok);
                }

            }
        }

        /// <summary>
        /// After the user confirms, it subscribes before sending, so the reply cannot arrive before
        /// the handler is attached, then requests a reset for "admin". When there is no connection,
        /// it disables both reset buttons and shows a warning.
        /// </summary>
        private void ButtonResetAdmin_Click(object sender, RoutedEventArgs e)
        {
            if (CurrInstallation.CommunicationManager.IsConnected)
            {
                var dialog = ConfigurationModel.Dialog.ShowDialogWarning($"{PolicyKeys.DlgResetAdmin.Localize()}", DialogChoices.OkCancel);

                // A null dialog result counts as cancel, so nothing is sent.
                if ((dialog).GetValueOrDefault())
                {
                    this.RemoteDispatcher.DataReceived += this.RemoteDispatcher_DataReceived;
                    this.RemoteDispatcher.Send(LiveMessageFactory.ResetWebPassword("admin"));
                }
            }
            else
            {
                // Both buttons are disabled because both need the connection; they are re-enabled
                // only by the constructor.
                btnResetAdminAccount.IsEnabled = false;
                btnResetUserAccount.IsEnabled = false;
                var dialog = ConfigurationModel.Dialog.ShowDialogWarning($"{PolicyKeys.DlgConnectionError.Localize()}", DialogChoices.Ok);
            }
        }

        /// <summary>
        /// Same flow as the admin reset, but the request is for "user".
        /// </summary>
        private void ButtonResetUser_Click(object sender, RoutedEventArgs e)
        {
            if (CurrInstallation.CommunicationManager.IsConnected)
            {
                var dialog = ConfigurationModel.Dialog.ShowDialogWarning($"{PolicyKeys.DlgResetUser.Localize()}", DialogChoices.OkCancel);

                if ((dialog).GetValueOrDefault())
                {
                    this.RemoteDispatcher.DataReceived += this.RemoteDispatcher_DataReceived;
                    this.RemoteDispatcher.Send(LiveMessageFactory.ResetWebPassword("user"));
                }
            }
            else
            {
                btnResetAdminAccount.IsEnabled = false;
                btnResetUserAccount.IsEnabled = false;
                var dialog = ConfigurationModel.Dialog.ShowDialogWarning($"{PolicyKeys.DlgConnectionError.Localize()}", DialogChoices.Ok);
            }
        }

        #endregion


    }
}
