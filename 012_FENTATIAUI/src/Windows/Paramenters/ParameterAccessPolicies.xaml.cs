/*
 * Builds the access policy window. The constructor binds the grid to an observable collection of
 * rule rows, shows only visible rows, localizes the labels and enables the reset buttons according
 * to the current connection state. On Loaded, it rebuilds the rows from the access manager's
 * user-editable rules, one row per parameter and account pair. On closing, it detaches the grid
 * and writes every row's rules back into the manager's list.
 */
#region IMPORTS
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using FENTATIA.UI.Common;
using static FENTATIA.Localization.Keys.Windows;
using FENTATIA.Model.AccessPolicies;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Configurations;
using FENTATIA.IO;
using FENTATIA.Remote.TcpClients.Dispatcher.Events;
using FENTATIA.Remote.TcpClients;
using FENTATIA.Remote.Live.MessageBodies;
using FENTATIA.Remote.Live;
using FENTATIA.Remote.TcpClients.Dispatcher;
using NLog;
using FENTATIA.UI.Controls;
using System.Windows.Threading;
using DevExpress.Data.Filtering;
using FENTATIA.Localization;
#endregion

namespace FENTATIA.UI.Windows.Paramenters
{
    public partial class ParameterAccessPolicies
    {
        #region SINGLETON

        /// <summary>
        /// Each access calls GetInstance; this gives the connection state checked by the reset
        /// buttons and the compiling flag set on close.
        /// </summary>
        private  FENTATIA.Model.Installation.Installation CurrInstallation
        {
            get { return Installation.GetInstance(); }
        }

        private static ConfigurationModel ConfigurationModel
        {
            get { return ConfigurationModel.Instance; }
        }

        #endregion SINGLETON

        /// <summary>
        /// The logger
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterAccessPolicies"/> class.
        /// </summary>
        public ParameterAccessPolicies()
        {
            this.InitializeComponent();
          
            // The collection is created and bound before Loaded is attached, so SetupRules later
            // fills the collection the grid already shows.
            this.RulesViewModel = new ObservableCollection<ParamRuleViewModel>();
            this.gridParam.ItemsSource = this.RulesViewModel;
            this.Loaded += this.ParameterAccessPolicies_Loaded;

            // The initial criterion hides rows whose IsVisibleForUser is false; typing filter text
            // replaces it with a criterion that still keeps this condition.
            var crit = new BinaryOperator("IsVisibleForUser", true, BinaryOperatorType.Equal);
            gridParam.FilterCriteria = crit;


            this.LocalizeComponent();
            // Enable state is read once here, and later changes in the connection do not update
            // it.
            btnResetAdminAccount.IsEnabled = CurrInstallation.CommunicationManager.IsConnected;
            btnResetUserAccount.IsEnabled = CurrInstallation.CommunicationManager.IsConnected;

        }     

       

        /// <summary>
        /// Localizes the component.
        /// </summary>
        private void LocalizeComponent()
        {           
            this.windowParameterAccess.Title = UILabels.ParameterAccessPolicies.Localize();

            tabOptionsUser.Header = UILabels.Users.Localize();
            tabOptionsFunction.Header = UILabels.Functions.Localize();
            colFunctionName.Header = UILabels.FunctionName.Localize();
            colParameterName.Header = UILabels.ParameterName.Localize();
            colWebL1.Header = UILabels.WebL1.Localize();
            // A chained assignment gives the L1 and L2 sub-columns the same Read header; the next
            // line does the same for Write.
            colIsWebEnabledL2Read.Header = colIsWebEnabledL1Read.Header = UILabels.Read.Localize();
            colIsWebEnabledL2Write.Header = colIsWebEnabledL1Write.Header = UILabels.Write.Localize();
            colWebL2.Header = UILabels.WebL2.Localize();

            grbAdmin.Header = UILabels.Admin.Localize();
            grbUser.Header = UILabels.User.Localize();

            btnClose.Content = UILabels.Close.Localize();

            lblAdminRead.Content = UILabels.AdminRead.Localize();
            lblAdminWrite.Content = UILabels.AdminWrite.Localize();
            lblUserRead.Content = UILabels.UserRead.Localize();
            lblUserWrite.Content = UILabels.UserWrite.Localize();
            expFilterOptions.Header = UILabels.FilterOptions.Localize(); ;
        }

        /// <summary>
        /// Handles the Loaded event of the ParameterAccessPolicies control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void ParameterAccessPolicies_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            this.SetupRules();
        }

        /// <summary>
        /// Gets the rules view model.
        /// </summary>
        /// <value>
        /// The rules view model.
        /// </value>
        private ObservableCollection<ParamRuleViewModel> RulesViewModel { get; set; }

        /// <summary>
        /// Setups the rules.
        /// </summary>
        protected void SetupRules()
        {
            // SetupDefault is called before the rules are read on every load, and Clear then
            // empties the collection so that a reload does not stack old rows.
            this.AccessManager.SetupDefault();
            RulesViewModel.Clear();

            try
            {
                foreach (var rule in this.AccessManager.UserEditableRules)
                {
                    // Gathers all rules that share the current rule's parameter. For example,
                    // three rules for parameter 7 build the same three-rule list three times, and
                    // only the first resulting row is kept, because the check below skips a row
                    // that already has the same ParameterId and AccountId.
                    List<AccessPolicyManager.AccessPolicyRule> list = this.AccessManager.UserEditableRules.Where(pList => pList.ParameterId == rule.ParameterId ).ToList();

                    if (list.Count > 0)
                    {
                        var ruleViewModel = ParamRuleViewModel.GetRuleViewModel(list, this.AccessManager);

                        // The duplicate check keeps at most one match, so SingleOrDefault does not
                        // meet two equal rows added here.
                        var item = RulesViewModel.Where(r => r.ParameterId == ruleViewModel.ParameterId && r.AccountId == ruleViewModel.AccountId).SingleOrDefault();

                        if (item == null)
                        {
                            RulesViewModel.Add(ruleViewModel);
                        }
                        
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and not raised again, and rows added before it stay in
                // the grid.
                logger.Error(ex);
            }
        }

        #region BUTTONS MANAGEMENT

        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            // The compiling flag is set before Close, and Close then raises Closing, which writes
            // the rules back.
            CurrInstallation.IsNecessaryCompiling = true;
            this.Close();
        }

        private void UpdateRules()
        {

            // The manager's list is cleared and rebuilt from every row, including rows hidden by
            // the filter, in row order, so rules are kept only if a row returns them from
            // GetRules.
            this.AccessManager.UserEditableRules.Clear(); 

            foreach (var k in RulesViewModel)
            {
                foreach (var j in k.GetRules())
                {
                    this.AccessManager.UserEditableRules.Add(j);
                }

            }
        }


        /// <summary>
        /// Runs on every close, whether from the Close button or the window frame, and never
        /// cancels it.
        /// </summary>
        private void DXWindow_Closing(object sender, CancelEventArgs e)
        {
            ManageAccessPolicies();
        }

        private void ManageAccessPolicies()
        {
            // The grid is detached from the collection before the rules are copied back into the
            // manager.
            this.gridParam.ItemsSource = null;

            this.UpdateRules();
        }
    }
    #endregion


}
