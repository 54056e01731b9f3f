/*
 * Backs the ACL panel: it keeps an editable list of AclRow entries, checks it, and sends it to the
 * device as address strings with a rule suffix. When the device replies, it rebuilds the list from
 * the returned rule line. OnCommandGet and OnCommandSet are the base-class hooks that send
 * requests, and OnStatusEvent reads the shared CtrlData, resets its request flags and parses the
 * reply back into rows. The add and delete methods keep each row's Id equal to its 1-based
 * position, and AclDeleteRow depends on that. Rule values are the keys "ALLOW" and "DENY"
 * throughout.
 */
namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.Acl
{
    using System;
    using Keys = FENTATIA.Localization.Keys;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using Common;
    using Dispatcher.Library.Json.Messages;
    using Localization;
    using Model.CtrlManager.CtrlData;
    using Model.WorkSpace;
    using Model.WorkSpace.Dialog;

    public class AclViewModel : CtrlPanelViewModel
    {
        #region Fields

        private AsyncObservableCollection<AclRow> pageAclList;
        private AclRow currentAcl;
        /// <summary>
        /// Holds the grid's multi-selection for AclDeleteRows, which finds rows in it through
        /// IndexOf, and IndexOf uses each row's Equals.
        /// </summary>
        private ObservableCollection<AclRow> selectedAcl;
        private IDictionary<string, string> ruleList;
        /// <summary>
        /// These header labels start as localization keys and are used only to label fields in the
        /// clipboard text.
        /// </summary>
        private string priorityTxt = Keys.Ctrl.Acl.Priority;
        private string ipTxt = Keys.Ctrl.Acl.Ip;
        private string ruleTxt = Keys.Ctrl.Acl.Rule;
        #endregion

        public AclViewModel(CtrlViewModel vm) : base(vm)
        {
            this.IsCollapsed = true;
            this.Title = Keys.Ctrl.Acl.Title;
            this.CmdText = Keys.Ctrl.Acl.CmdSend;
            this.CmdParameter = "SetAcl";

            // Maps the stored Rule keys to localized display text. The keys must match the "ALLOW"
            // and "DENY" literals that VerifyAclList, OnCommandSet and OnStatusEvent compare
            // against.
            this.RuleList = new Dictionary<string, string>();
            this.RuleList.Add("ALLOW", Keys.Ctrl.Acl.Allow);
            this.RuleList.Add("DENY", Keys.Ctrl.Acl.Deny);

            this.PageAclList = new AsyncObservableCollection<AclRow>();
            this.SelectedAcl = new ObservableCollection<AclRow>();

            this.InitData();
        }

        protected override void OnInitData()
        {
            // Empties the rows and the single selection; SelectedAcl is left as it is.
            this.PageAclList.Clear();
            this.CurrentAcl = null;
        }

        #region AclViewModel Properties

        public AsyncObservableCollection<AclRow> PageAclList
        {
            get => this.pageAclList;

            set
            {
                if (Equals(this.pageAclList, value))
                {
                    return;
                }

                this.pageAclList = value;
                this.OnPropertyChanged(nameof(this.PageAclList));
            }
        }

        public AclRow CurrentAcl
        {
            get => this.currentAcl;

            set
            {
                if (Equals(this.currentAcl, value))
                {
                    return;
                }

                this.currentAcl = value;
                this.OnPropertyChanged(nameof(this.CurrentAcl));
            }
        }

        public ObservableCollection<AclRow> SelectedAcl
        {
            get => this.selectedAcl;

            set
            {
                if (Equals(this.selectedAcl, value))
                {
                    return;
                }

                this.selectedAcl = value;
                this.OnPropertyChanged(nameof(this.SelectedAcl));
            }
        }

        public IDictionary<string, string> RuleList
        {
            get => this.ruleList;

            set
            {
                if (Equals(this.ruleList, value))
                {
                    return;
                }

                this.ruleList = value;
                this.OnPropertyChanged(nameof(this.RuleList));
            }
        }

        public string PriorityTxt
        {
            get => this.priorityTxt;

            set
            {
                if (string.Equals(this.priorityTxt, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.priorityTxt = value;
                this.OnPropertyChanged(nameof(this.PriorityTxt));
            }
        }

        public string IpTxt
        {
            get => this.ipTxt;

            set
            {
                if (string.Equals(this.ipTxt, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.ipTxt = value;
                this.OnPropertyChanged(nameof(this.IpTxt));
            }
        }

        public string RuleTxt
        {
            get => this.ruleTxt;

            set
            {
                if (string.Equals(this.ruleTxt, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.ruleTxt = value;
                this.OnPropertyChanged(nameof(this.RuleTxt));
            }
        }
        #endregion

        #region Extends CtrlPanelViewModel

        protected override void OnCommandGet()
        {
            IMessage msg = this.MsgFactory.GetToolGetAclSettings(new List<string>());

            this.SendGetDataCmd(msg, true);
        }

        protected override void OnCommandSet()
        {
            // VerifyAclList returns 0 when the list passes. It returns -100 for a warning the user
            // may override, and -110 or -120 for errors that block sending.
            int ret = this.VerifyAclList();
            if (ret == -100)
            {
                bool? showDialogWarning = WorkSpace.Dialog.ShowDialogWarning(Keys.Ctrl.Acl.MsgAllDisable, DialogChoices.OkCancel);
                // If the user cancels or closes the dialog (null), ret stays at -100, so the check
                // below returns without showing an error.
                if (showDialogWarning != null && showDialogWarning.Value)
                {
                    // proceed
                    ret = 0;
                }
            }

            if (ret < 0)
            {
                if (ret == -110)
                {
                    WorkSpace.Dialog.ShowDialogError(Keys.Ctrl.Acl.MsgEth + " (192.168.253.254)", DialogChoices.Ok);
                }

                if (ret == -120)
                {
                    WorkSpace.Dialog.ShowDialogError(Keys.Ctrl.Acl.MsgUsb + " (192.168.254.254)", DialogChoices.Ok);
                }

                return;
            }

            // Works on a copy, so the sort below does not reorder the bound grid.
            var pageAcl = this.PageAclList.ToList();

            // An ordinal compare puts "ALLOW" rows before "DENY" rows in the sent list. List.Sort
            // does not guarantee that rows with the same Rule keep their order.
            pageAcl.Sort((p, q) => string.Compare(p.Rule, q.Rule, StringComparison.Ordinal));

            IList<string> rules = new List<string>();
            foreach (AclRow row in pageAcl)
            {
                // Rows with a null or empty Ip are skipped, so a row from AclAddNewRow is not sent
                // until an address is entered.
                if (row != null && !string.IsNullOrEmpty(row.Ip))
                {
                    // Only a Rule of exactly "DENY" gets ".D". Any other value, including null, is
                    // sent as ".A". For example, Ip "abc" with DENY becomes "abc.D".
                    if (row.Rule == "DENY")
                    {
                        rules.Add(row.Ip + ".D");
                    }
                    else
                    {
                        rules.Add(row.Ip + ".A");
                    }
                }
            }

            IMessage msg = this.MsgFactory.GetToolSetAclSettings(rules);
            this.SendSetDataCmd(msg);
        }

        /// <summary>
        /// A set success only re-enables the settings. After a get success or a failed state, the
        /// list is rebuilt from the received rules.
        /// </summary>
        protected override void OnStatusEvent(FENTATIA.Model.CtrlManager.CtrlData.CtrlData d)
        {
            // When valid is true, the grid is rebuilt from d.Acl.ListRules after the flags are
            // reset.
            bool valid = false;
            if (d.Acl.StateGet == CtrlRquestEnum.Success)
            {
                d.Acl.StateGet = CtrlRquestEnum.None;
                valid = true;
            }

            // This early return comes before the fail checks. So if a get and a set both succeed
            // in the same event, the list is not rebuilt, even though StateGet has already been
            // reset.
            if (d.Acl.StateSet == CtrlRquestEnum.Success)
            {
                d.Acl.StateSet = CtrlRquestEnum.None;
                this.EnableSettings(true);
                return;
            }

            if (d.Acl.StateGet == CtrlRquestEnum.Fail)
            {
                d.Acl.StateGet = CtrlRquestEnum.None;
                valid = true;
            }

            if (d.Acl.StateSet == CtrlRquestEnum.Fail)
            {
                d.Acl.StateSet = CtrlRquestEnum.None;
                valid = true;
            }

            if (valid)
            {
                // A null rule list leaves the current rows untouched, while an empty list clears
                // them.
                if (d.Acl.ListRules == null)
                {
                    this.EnableSettings(false);
                    return;
                }

                this.PageAclList.Clear();
                if (!d.Acl.ListRules.Any())
                {
                    this.EnableSettings(false);
                    return;
                }

                // Only the first string is parsed, and it holds every rule separated by commas.
                // For example, "abc.D,xyz.A," gives (1, abc, DENY) and (2, xyz, ALLOW), and the
                // trailing empty entry is skipped.
                string line = d.Acl.ListRules[0];
                int id = 0;
                string[] strings = line.Split(',');
                foreach (string aclRule in strings)
                {
                    if (!string.IsNullOrEmpty(aclRule))
                    {
                        // The last two characters of each entry are treated as the suffix. A
                        // nonempty entry shorter than two characters makes Substring throw
                        // ArgumentOutOfRangeException. Any suffix other than ".D" is read as
                        // ALLOW.
                        string i = aclRule.Substring(0, aclRule.Length - 2);
                        string j = aclRule.Substring(aclRule.Length - 2) == ".D" ? "DENY" : "ALLOW";

                        // The counter rises only for nonempty entries, so Id and Priority both run
                        // 1..n without gaps.
                        id++;
                        this.PageAclList.Add(new AclRow()
                        {
                            Id = id,
                            Priority = id,
                            Ip = i,
                            Rule = j
                        });
                    }
                }

                this.EnableSettings(false);
            }
        }
        #endregion

        public void AclAddNewRow()
        {
            // Count + 1 is the next position only while the existing Ids run 1..Count.
            int count = this.PageAclList.Count;
            this.PageAclList.Add(new AclRow()
            {
                Id = count + 1,
                Priority = count + 1,
                Ip = "",
                Rule = "DENY"
            });
        }

        public void AclDeleteRow()
        {
            if (this.CurrentAcl == null)
            {
                return;
            }

            bool? dialogResult = WorkSpace.Dialog.ShowDialogInfo(Keys.Ctrl.Acl.MsgDelete, DialogChoices.OkCancel);
            // A closed dialog (null) is treated the same as Cancel.
            if (dialogResult == null)
            {
                return;
            }

            if (!dialogResult.Value)
            {
                return;
            }

            if (this.CurrentAcl != null && this.CurrentAcl.Id > 0)
            {
                // Uses the Id as a position. For rows with Ids 1,2,3 and CurrentAcl Id 2,
                // RemoveAt(1) runs and the rest are renumbered 1,2. An Id greater than Count would
                // make RemoveAt throw.
                this.PageAclList.RemoveAt(this.CurrentAcl.Id - 1);
            }

            if (this.PageAclList.Count > 0)
            {
                // Only Id is renumbered, so in the example above Priority stays 1 and 3.
                for (int i = 0; i < this.PageAclList.Count; i++)
                {
                    this.PageAclList[i].Id = i + 1;
                }
            }
        }

        public void AclDeleteRows()
        {
            if (this.SelectedAcl == null)
            {
                return;
            }

            if (!this.SelectedAcl.Any())
            {
                return;
            }

            // Collects the rows that survive the deletion.
            var pageAcl = new AsyncObservableCollection<AclRow>();

            bool? dialogResult = WorkSpace.Dialog.ShowDialogInfo(Keys.Ctrl.Acl.MsgDelete, DialogChoices.OkCancel);
            if (dialogResult == null)
            {
                return;
            }

            if (!dialogResult.Value)
            {
                return;
            }

            pageAcl.Clear();
            int id = 0;
            foreach (AclRow acl in this.PageAclList)
            {
                if (acl != null)
                {
                    // Unselected rows are kept and renumbered in order, and null rows are dropped.
                    // With four rows and rows 2 and 3 selected, rows 1 and 4 remain with Ids 1 and
                    // 2.
                    if (this.SelectedAcl.IndexOf(acl) < 0)
                    {
                        acl.Id = id + 1;
                        id++;

                        pageAcl.Add(acl);
                    }
                }
            }

            // The list is refilled in place instead of replaced, so bindings to the PageAclList
            // instance stay valid.
            this.PageAclList.Clear();
            foreach (AclRow acl in pageAcl)
            {
                this.PageAclList.Add(acl);
            }
        }

        public void AclClear()
        {
            this.PageAclList.Clear();
        }

        /// <summary>
        /// Every row is checked and each match overwrites ret, so the result comes from the last
        /// matching row, not the most severe one. For example, a DENY on the all-zero address
        /// followed by a row that hits the -110 check returns -110, and the warning dialog is never
        /// shown.
        /// </summary>
        public int VerifyAclList()
        {
            int ret = 0;
            foreach (AclRow row in this.PageAclList)
            {
                if (row.Ip == "0.0.0.0" && row.Rule == "DENY")
                {
                    ret = -100;
                }

                // These are exact string matches, so an address written in another form is not
                // caught.
                if (row.Ip == "192.168.253.254" || row.Ip == "192.0.0.0" || row.Ip == "192.168.0.0" || row.Ip == "192.168.253.0")
                {
                    if (row.Rule == "DENY")
                    {
                        ret = -110;
                    }
                }

                // Two addresses appear in both lists, and this check runs second, so a DENY on
                // either of them ends as -120.
                if (row.Ip == "192.168.254.254" || row.Ip == "192.0.0.0" || row.Ip == "192.168.0.0" || row.Ip == "192.168.254.0")
                {
                    if (row.Rule == "DENY")
                    {
                        ret = -120;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Builds a separator, the title and another separator, then one line per row. The line
        /// shows the stored Rule key, not the RuleList display text. An empty list gives a single
        /// message line instead.
        /// </summary>
        protected override string OnGetClipBoardTxt()
        {
            string bufTxt = Separator;

            bufTxt += this.Title + Environment.NewLine;
            bufTxt += Separator;

            if (this.PageAclList.Any())
            {
                foreach (AclRow row in this.PageAclList)
                {
                    bufTxt += $"{this.PriorityTxt}={row.Priority} {this.IpTxt}={row.Ip}  {this.RuleTxt}={row.Rule}" +
                              Environment.NewLine;
                }
            }
            else
            {
                bufTxt += Keys.Ctrl.Acl.MsgRuleAny + Environment.NewLine;
            }

            return bufTxt;
        }
    }

    /// <summary>
    /// Pairs a rule identifier with its description text; both are set through the constructor and
    /// can be changed afterward.
    /// </summary>
    public class RulesType
    {
        public RulesType(string newRule, string newDescription)
        {
            this.IdRule = newRule;
            this.Description = newDescription;
        }

        public string IdRule { get; set; }

        public string Description { get; set; }
    }
}
