using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Parameters;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.ObjectModel.OptionModels.Functions;

namespace FENTATIA.Model.AccessPolicies
{
    /// <summary>
    /// The one manager of the parameters' access policies, which the controller password dialog
    /// and the parameter access window take with GetInstance: the web access rules of the level 1
    /// (administrator) and level 2 (user) accounts for each parameter the controller exposes.
    /// Only the members callers use are written.
    /// </summary>
    public class AccessPolicyManager
    {
        private static readonly AccessPolicyManager Instance = new AccessPolicyManager();

        private AccessPolicyManager()
        {
            UserEditableRules = new List<AccessPolicyRule>();
        }

        public static AccessPolicyManager GetInstance()
        {
            return Instance;
        }

        /// <summary>
        /// One rule: the right of an account on a parameter through a medium.
        /// </summary>
        public class AccessPolicyRule
        {
            public int ParameterId { get; set; }

            public string MediaName { get; set; }

            public int AccountId { get; set; }

            public AccessRights AccountRight { get; set; }

            public bool IsVisibleForUser { get; set; }
        }

        /// <summary>
        /// The rules the user edits in the parameter access window (two web rules a parameter: one
        /// for each internal account).
        /// </summary>
        public IList<AccessPolicyRule> UserEditableRules { get; private set; }

        /// <summary>
        /// The parameters, function states and additional states of the installed functions.
        /// </summary>
        public ParameterManager MngParameter => ParameterManager.GetInstance();

        /// <summary>
        /// The function options of the installed functions, by parameter id.
        /// </summary>
        public OptionManager MngParameterV2 => OptionManager.Instance;

        /// <summary>
        /// Brings the rules in step with the parameters the installation exposes: a parameter
        /// without rules gets the default web rules (level 1 read and write, level 2 read), the
        /// rules of parameters no longer there are dropped, the others keep what the user set.
        /// </summary>
        public void SetupDefault()
        {
            MngParameter.CheckParameters();
            var ids = new List<int>();
            ids.AddRange(MngParameterV2.Options.OfType<FunctionOptionBase>().Select(o => o.ParameterId.Value).Where(id => id > 0));
            ids.AddRange(MngParameter.AvailableParameters.Select(p => p.UId));
            ids.AddRange(MngParameter.AvailableFunctionStates.Select(s => s.UId));
            ids.AddRange(MngParameter.AvailableAdditionalFunctionStates.Select(s => s.UId));
            ids = ids.Distinct().ToList();

            foreach (var rule in UserEditableRules.Where(r => !ids.Contains(r.ParameterId)).ToList())
                UserEditableRules.Remove(rule);

            foreach (var id in ids.Where(id => !UserEditableRules.Any(r => r.ParameterId == id)))
            {
                UserEditableRules.Add(DefaultRule(id, KnownIdentifiers.Level1InternalAccountIdentifier, AccessRights.ReadWrite));
                UserEditableRules.Add(DefaultRule(id, KnownIdentifiers.Level2InternalAccountIdentifier, AccessRights.Read));
            }
        }

        private static AccessPolicyRule DefaultRule(int parameterId, int accountId, AccessRights right)
        {
            return new AccessPolicyRule
            {
                ParameterId = parameterId,
                MediaName = KnownMediaTypes.Web.ToString(),
                AccountId = accountId,
                AccountRight = right,
                IsVisibleForUser = true
            };
        }
    }
}
