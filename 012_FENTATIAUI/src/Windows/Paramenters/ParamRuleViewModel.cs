/*
 * Holds one parameter's access-policy row: its name, owning function, user visibility, and web
 * read/write flags for the two internal account levels. The constructor looks up the rule's
 * ParameterId through the access policy manager, first as a function option and otherwise as a
 * parameter, state or additional state. It then derives the flags for the rule's account level.
 * GetRuleViewModel merges a second rule's rights into a model built from the first. GetRules turns
 * the flags back into one web rule per level, mapping each read/write pair to an AccessRights
 * value. Every property setter raises PropertyChanged only when the value changes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using FENTATIA.Assets;
using FENTATIA.Localization;
using FENTATIA.Model.AccessPolicies;
using FENTATIA.Model.Installation;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Windows.Paramenters
{
    /// <summary>
    /// Filled once in the constructor. If no lookup matches, or the function option has no
    /// localization key or owning function, every property keeps its default (0, null, false).
    /// </summary>
    public class ParamRuleViewModel : INotifyPropertyChanged
    {

        #region Fields

        /// <summary>
        /// Backing fields for the notifying properties below. The four IsWebEnabled flags hold web
        /// read and write rights for account levels L1 and L2.
        /// </summary>
        private string _functionName;
        private int _functionId;
        private int _parameterId;
        private string _parameterName;
        private int _accountId;
        private bool _isVisibleForUser;
        private bool _isWebEnabledL1Read;
        private bool _isWebEnabledL1Write;
        private bool _isWebEnabledL2Read;
        private bool _isWebEnabledL2Write;

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region OnProperyChanged

        /// <summary>
        /// The handler is copied to a local first, so a subscriber removed between the null check
        /// and the call cannot cause a null invocation.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Fetched through GetInstance() on each access. The constructor reads both MngParameterV2
        /// and MngParameter from it.
        /// </summary>
        private AccessPolicyManager MngAccess => AccessPolicyManager.GetInstance();

        #endregion

        #region Constructor

        /// <summary>
        /// All four lookups run up front for the same ParameterId. The function option result takes
        /// priority; the other three are used only when it is null.
        /// </summary>
        public ParamRuleViewModel(AccessPolicyManager.AccessPolicyRule rule)
        {
            FunctionOptionBase functionOptionBase = MngAccess.MngParameterV2.Get(rule.ParameterId) as FunctionOptionBase;
            var parameter = MngAccess.MngParameter.GetParameter(rule.ParameterId);
            var state = MngAccess.MngParameter.GetState(rule.ParameterId);
            var additionalState = MngAccess.MngParameter.GetAdditionalState(rule.ParameterId);

            if (functionOptionBase != null)
            {
                // Without a localization key, or without an owning IFunction in the installation,
                // the constructor stops before setting any property.
                if (functionOptionBase.LocalizationKey == null) return;

                var function = Installation.GetInstance()[functionOptionBase.Identifier.OwnerId] as Model.Interfaces.IFunction;
                if (function == null) return;

                // Reads the option's nullable ParameterId through Value, so this path needs that
                // id to be set.
                ParameterId = functionOptionBase.ParameterId.Value;
                ParameterName = functionOptionBase.LocalizationKey.Localize(null);
                FunctionId = functionOptionBase.Identifier.OwnerId;
                FunctionName = function.Name;
                // IsVisibleForUser and AccountId come straight from the rule in every branch that
                // resolves.
                IsVisibleForUser = rule.IsVisibleForUser;
                AccountId = rule.AccountId;

                // Smart light status and info options are fixed as read-only for both levels,
                // whatever the rule's media, account or right.
                if (functionOptionBase is SmartLightStatus || functionOptionBase is SmartLightInfo)
                {
                    IsWebEnabledL1Read = true;
                    IsWebEnabledL1Write = false;

                    IsWebEnabledL2Read = true;
                    IsWebEnabledL2Write = false;
                    return;
                }

                // Only web rules set flags, and only the pair for the rule's own account level.
                // Rights map as: Read to read only, Write to write only, ReadWrite to both,
                // anything else to neither. Example: a Level2 rule with Write sets
                // IsWebEnabledL2Write true and IsWebEnabledL2Read false, leaving the L1 pair
                // false.
                if (rule.MediaName == KnownMediaTypes.Web.ToString())
                {
                    if (rule.AccountId == KnownIdentifiers.Level1InternalAccountIdentifier)
                    {
                        IsWebEnabledL1Write = (rule.AccountRight == AccessRights.Write) || (rule.AccountRight == AccessRights.ReadWrite);
                        IsWebEnabledL1Read = (rule.AccountRight == AccessRights.Read) || (rule.AccountRight == AccessRights.ReadWrite);
                        return;
                    }

                    if (rule.AccountId == KnownIdentifiers.Level2InternalAccountIdentifier)
                    {
                        IsWebEnabledL2Write = (rule.AccountRight == AccessRights.Write) || (rule.AccountRight == AccessRights.ReadWrite);
                        IsWebEnabledL2Read = (rule.AccountRight == AccessRights.Read) || (rule.AccountRight == AccessRights.ReadWrite);
                        return;
                    }
                }


            }
            else
            {

                // The three lookups are applied in turn, and each non-null one overwrites the name
                // and id fields set before it. The last non-null of parameter, state and
                // additional state therefore decides them. Example: if both parameter and state
                // resolve, ParameterName ends as state.Name.
                if (parameter != null)
                {
                    ParameterId = parameter.UId;
                    ParameterName = parameter.Name;
                    FunctionId = parameter.Provider.UId;
                    FunctionName = parameter.Provider.Name;
                    IsVisibleForUser = rule.IsVisibleForUser;
                    AccountId = rule.AccountId;

                    if (rule.MediaName == KnownMediaTypes.Web.ToString())
                    {
                        if (rule.AccountId == KnownIdentifiers.Level1InternalAccountIdentifier)
                        {
                            IsWebEnabledL1Write = (rule.AccountRight == AccessRights.Write) || (rule.AccountRight == AccessRights.ReadWrite);
                            IsWebEnabledL1Read = (rule.AccountRight == AccessRights.Read) || (rule.AccountRight == AccessRights.ReadWrite);
                        }

                        else if (rule.AccountId == KnownIdentifiers.Level2InternalAccountIdentifier)
                        {
                            IsWebEnabledL2Write = (rule.AccountRight == AccessRights.Write) || (rule.AccountRight == AccessRights.ReadWrite);
                            IsWebEnabledL2Read = (rule.AccountRight == AccessRights.Read) || (rule.AccountRight == AccessRights.ReadWrite);
                        }
                    }
                }



                if (state != null)
                {
                    ParameterId = state.UId;
                    ParameterName = state.Name;
                    FunctionId = state.Provider.UId;
                    FunctionName = state.Provider.Name;
                    IsVisibleForUser = rule.IsVisibleForUser;
                    AccountId = rule.AccountId;

                    if (rule.MediaName == KnownMediaTypes.Web.ToString())
                    {
                        if (rule.AccountId == KnownIdentifiers.Level1InternalAccountIdentifier)
                        {
                            IsWebEnabledL1Write = (rule.AccountRight == AccessRights.Write) || (rule.AccountRight == AccessRights.ReadWrite);
                            IsWebEnabledL1Read = (rule.AccountRight == AccessRights.Read) || (rule.AccountRight == AccessRights.ReadWrite);
                        }

                        else if (rule.AccountId == KnownIdentifiers.Level2InternalAccountIdentifier)
                        {
                            IsWebEnabledL2Write = (rule.AccountRight == AccessRights.Write) || (rule.AccountRight == AccessRights.ReadWrite);
                            IsWebEnabledL2Read = (rule.AccountRight == AccessRights.Read) || (rule.AccountRight == AccessRights.ReadWrite);
                        }
                    }
                }

                // This is the last lookup, so its values stand when it is non-null. The early
                // return on the Level1 path only ends the constructor, since nothing follows it.
                if (additionalState != null)
                {
                    ParameterId = additionalState.UId;
                    ParameterName = additionalState.Name;
                    FunctionId = additionalState.Provider.UId;
                    FunctionName = additionalState.Provider.Name;
                    IsVisibleForUser = rule.IsVisibleForUser;
                    AccountId = rule.AccountId;

                    if (rule.MediaName == KnownMediaTypes.Web.ToString())
                    {
                        if (rule.AccountId == KnownIdentifiers.Level1InternalAccountIdentifier)
                        {
                            IsWebEnabledL1Write = (rule.AccountRight == AccessRights.Write) || (rule.AccountRight == AccessRights.ReadWrite);
                            IsWebEnabledL1Read = (rule.AccountRight == AccessRights.Read) || (rule.AccountRight == AccessRights.ReadWrite);
                            return;
                        }

                        else if (rule.AccountId == KnownIdentifiers.Level2InternalAccountIdentifier)
                        {
                            IsWebEnabledL2Write = (rule.AccountRight == AccessRights.Write) || (rule.AccountRight == AccessRights.ReadWrite);
                            IsWebEnabledL2Read = (rule.AccountRight == AccessRights.Read) || (rule.AccountRight == AccessRights.ReadWrite);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Like every property below, the setter compares with the stored value and raises
        /// PropertyChanged only on a change. Assigning the same value twice notifies once.
        /// </summary>
        public string FunctionName
        {
            get { return _functionName; }
            set
            {
                if (_functionName != value)
                {
                    _functionName = value;
                    OnPropertyChanged("FunctionName");
                }
            }
        }

        public int FunctionId
        {
            get { return _functionId; }
            set
            {
                if (_functionId != value)
                {
                    _functionId = value;
                    OnPropertyChanged("FunctionId");
                }
            }
        }

        public int ParameterId
        {
            get { return _parameterId; }
            set
            {
                if (_parameterId != value)
                {
                    _parameterId = value;
                    OnPropertyChanged("ParameterId");
                }
            }
        }

        public string ParameterName
        {
            get { return _parameterName; }
            set
            {
                if (_parameterName != value)
                {
                    _parameterName = value;
                    OnPropertyChanged("ParameterName");
                }
            }
        }

        public int AccountId
        {
            get { return _accountId; }
            set
            {
                if (_accountId != value)
                {
                    _accountId = value;
                    OnPropertyChanged("AccountId");
                }
            }
        }

        public bool IsVisibleForUser
        {
            get { return _isVisibleForUser; }
            set
            {
                if (_isVisibleForUser != value)
                {
                    _isVisibleForUser = value;
                    OnPropertyChanged("IsVisibleForUser");
                }
            }
        }

        public bool IsWebEnabledL1Read
        {
            get { return _isWebEnabledL1Read; }
            set
            {
                if (_isWebEnabledL1Read != value)
                {
                    _isWebEnabledL1Read = value;
                    OnPropertyChanged("IsWebEnabledL1Read");
                }
            }
        }

        public bool IsWebEnabledL1Write
        {
            get { return _isWebEnabledL1Write; }
            set
            {
                if (_isWebEnabledL1Write != value)
                {
                    _isWebEnabledL1Write = value;
                    OnPropertyChanged("IsWebEnabledL1Write");
                }
            }
        }

        public bool IsWebEnabledL2Read
        {
            get { return _isWebEnabledL2Read; }
            set
            {
                if (_isWebEnabledL2Read != value)
                {
                    _isWebEnabledL2Read = value;
                    OnPropertyChanged("IsWebEnabledL2Read");
                }
            }
        }

        public bool IsWebEnabledL2Write
        {
            get { return _isWebEnabledL2Write; }
            set
            {
                if (_isWebEnabledL2Write != value)
                {
                    _isWebEnabledL2Write = value;
                    OnPropertyChanged("IsWebEnabledL2Write");
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Expects at least two rules for the same parameter and throws if the list is shorter. The
        /// model is built from the first rule, then the second rule's account replaces AccountId.
        /// If the second is a web rule for Level1 or Level2, its rights set that level's flag pair,
        /// overriding the constructor, including the fixed read-only flags of smart light options.
        /// Entries after the second are ignored. Example: Level1 Read, then Level2 ReadWrite, gives
        /// L1 read only, L2 read and write, and AccountId set to Level2.
        /// </summary>
        internal static ParamRuleViewModel GetRuleViewModel(IList<AccessPolicyManager.AccessPolicyRule> sameParams,
            AccessPolicyManager MngAccess)
        {
            ParamRuleViewModel paramRule = new ParamRuleViewModel(sameParams[0]);

            var rule = sameParams[1];
            paramRule.AccountId = rule.AccountId;
            if (rule.MediaName == KnownMediaTypes.Web.ToString())
            {
                if (rule.AccountId == KnownIdentifiers.Level1InternalAccountIdentifier)
                {
                    paramRule.IsWebEnabledL1Write = (rule.AccountRight == AccessRights.Write) || (rule.AccountRight == AccessRights.ReadWrite);
                    paramRule.IsWebEnabledL1Read = (rule.AccountRight == AccessRights.Read) || (rule.AccountRight == AccessRights.ReadWrite);
                }

                else if (rule.AccountId == KnownIdentifiers.Level2InternalAccountIdentifier)
                {
                    paramRule.IsWebEnabledL2Write = (rule.AccountRight == AccessRights.Write) || (rule.AccountRight == AccessRights.ReadWrite);
                    paramRule.IsWebEnabledL2Read = (rule.AccountRight == AccessRights.Read) || (rule.AccountRight == AccessRights.ReadWrite);
                }
            }
            return paramRule;
        }

        /// <summary>
        /// Reverses the constructor's mapping: two web rules with this ParameterId and visibility,
        /// one per account level, each carrying that level's flags as an AccessRights value. The
        /// rule named levelOneRule carries the Level2 account and L2 flags. levelTwoRule carries
        /// the Level1 account and L1 flags. The list returns them in that order.
        /// </summary>
        internal IList<AccessPolicyManager.AccessPolicyRule> GetRules()
        {
            AccessPolicyManager.AccessPolicyRule levelOneRule = new AccessPolicyManager.AccessPolicyRule();
            AccessPolicyManager.AccessPolicyRule levelTwoRule = new AccessPolicyManager.AccessPolicyRule();

            levelOneRule.MediaName = levelTwoRule.MediaName = KnownMediaTypes.Web.ToString();
            levelOneRule.ParameterId = levelTwoRule.ParameterId = ParameterId;
            levelOneRule.AccountId = KnownIdentifiers.Level2InternalAccountIdentifier;
            levelOneRule.IsVisibleForUser = levelTwoRule.IsVisibleForUser = IsVisibleForUser;

            levelTwoRule.AccountId = KnownIdentifiers.Level1InternalAccountIdentifier;

            levelTwoRule.AccountRight = GetRights(IsWebEnabledL1Read, IsWebEnabledL1Write);
            levelOneRule.AccountRight = GetRights(IsWebEnabledL2Read, IsWebEnabledL2Write);


            var accessPolicies = new List<AccessPolicyManager.AccessPolicyRule>();

            // The list is still empty, so the first rule is always added. The second is added
            // unless it matches the first on account, right, media and parameter. Rules are added
            // even when their right is None.
            if (CheckIfContainsAlreadyThisRule(accessPolicies, levelOneRule))
            {
                accessPolicies.Add(levelOneRule);
            }

            if (CheckIfContainsAlreadyThisRule(accessPolicies, levelTwoRule))
            {
                accessPolicies.Add(levelTwoRule);
            }



            return accessPolicies;
        }

        /// <summary>
        /// Returns true when no rule in the list matches userWebRule on all four of account id,
        /// right, media name and parameter id. Returns false at the first match. An empty list
        /// gives true, and callers add the rule only on true.
        /// </summary>
        private bool CheckIfContainsAlreadyThisRule(List<AccessPolicyManager.AccessPolicyRule> rules, AccessPolicyManager.AccessPolicyRule userWebRule)
        {
            bool containsThisRule = true;
            foreach (var item in rules)
            {
                if (item.AccountId == userWebRule.AccountId && item.AccountRight == userWebRule.AccountRight && item.MediaName == userWebRule.MediaName && item.ParameterId == userWebRule.ParameterId)
                {
                    containsThisRule = false;
                    return containsThisRule;
                }
            }
            return containsThisRule;
        }

        /// <summary>
        /// Maps a read/write pair to one value: both gives ReadWrite, read only gives Read, write
        /// only gives Write, neither gives None. One of the branches always replaces the initial
        /// Read.
        /// </summary>
        private AccessRights GetRights(bool canRead, bool canWrite)
        {
            AccessRights rights = AccessRights.Read;

            if (canRead && canWrite)
            {
                rights = AccessRights.ReadWrite;
            }

            else if (canRead)
            {
                rights = AccessRights.Read;
            }

            else if (canWrite)
            {
                rights = AccessRights.Write;
            }

            else
            {
                rights = AccessRights.None;
            }

            return rights;
        }
        #endregion
    }
}
