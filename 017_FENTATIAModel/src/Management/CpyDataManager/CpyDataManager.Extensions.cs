/*
 * Typed shortcuts over CpyDataManager.ProcessToken: each method builds a request with TokenFactory
 * and hands it to the manager in one call, so callers need not pair requests with response types
 * themselves. The list queries cast the generic TokenResponse to their own type with as, while the
 * reset, save and load methods return it uncast. No state is held here, and any order between
 * calls is left to the manager.
 */
using FENTATIA.Model.Management.CpyDataManager.Tokens;
using FENTATIA.Model.Management.CpyDataManager.Tokens.Response;

namespace FENTATIA.Model.Management.CpyDataManager
{
    public static class CpyDataManagerExtensions
    {
        /// <summary>
        /// The nullable configurationIndex goes to TokenFactory unchanged, and what null means is
        /// decided there.
        /// </summary>
        public static GetBaysListTokenResponse ProcessGetBaysListToken(this Management.CpyDataManager.CpyDataManager manager, int? configurationIndex)
        {
            var request = TokenFactory.GetBaysListTokenRequest(configurationIndex);
            // With as, a response of any other type, or a null one, becomes null instead of
            // throwing, so callers must check the result.
            return manager.ProcessToken(request) as GetBaysListTokenResponse;
        }

        public static GetDisplaysListTokenResponse ProcessGetDisplaysListToken(this Management.CpyDataManager.CpyDataManager manager, int? configurationIndex)
        {
            var request = TokenFactory.GetDisplaysListTokenRequest(configurationIndex);
            // The same build-then-cast pattern applies here: a null return means the manager
            // answered with a different response type or with none.
            return manager.ProcessToken(request) as GetDisplaysListTokenResponse;
        }

        public static GetFunctionsListTokenResponse ProcessGetFunctionsListToken(this Management.CpyDataManager.CpyDataManager manager, int? configurationIndex)
        {
            var request = TokenFactory.GetFunctionsListTokenRequest(configurationIndex);
            return manager.ProcessToken(request) as GetFunctionsListTokenResponse;
        }

        public static GetGroupCompositionsListTokenResponse ProcessGetGroupCompositionsListToken(this Management.CpyDataManager.CpyDataManager manager, int? configurationIndex)
        {
            var request = TokenFactory.GetGroupCompositionsListTokenRequest(configurationIndex);
            return manager.ProcessToken(request) as GetGroupCompositionsListTokenResponse;
        }

        public static GetGroupsListTokenResponse ProcessGetGroupsListTokenRequest(this Management.CpyDataManager.CpyDataManager manager, int? configurationIndex)
        {
            var request = TokenFactory.GetGroupsListTokenRequest(configurationIndex);
            return manager.ProcessToken(request) as GetGroupsListTokenResponse;
        }

        /// <summary>
        /// Known errors are requested without a configuration index, unlike the other list queries.
        /// </summary>
        public static GetKnownErrorsListTokenResponse ProcessGetKnownErrorsListToken(this Management.CpyDataManager.CpyDataManager manager)
        {
            var request = TokenFactory.GetKnownErrorsListTokenRequest();
            return manager.ProcessToken(request) as GetKnownErrorsListTokenResponse;
        }

        public static GetSensorsListTokenResponse ProcessGetSensorsListToken(this Management.CpyDataManager.CpyDataManager manager, int? configurationIndex)
        {
            var request = TokenFactory.GetSensorsListTokenRequest(configurationIndex);
            return manager.ProcessToken(request) as GetSensorsListTokenResponse;
        }

        public static GetTotemsListTokenResponse ProcessGetTotemsListToken(this Management.CpyDataManager.CpyDataManager manager, int? configurationIndex)
        {
            var request = TokenFactory.GetTotemsListTokenRequest(configurationIndex);
            return manager.ProcessToken(request) as GetTotemsListTokenResponse;
        }

        public static GetZoneCountersListTokenResponse ProcessGetZoneCountersListToken(this Management.CpyDataManager.CpyDataManager manager, int? configurationIndex)
        {
            var request = TokenFactory.GetZoneCountersListTokenRequest(configurationIndex);
            return manager.ProcessToken(request) as GetZoneCountersListTokenResponse;
        }

        /// <summary>
        /// This takes a plain int, so a sub-project index is required here, and it sends the
        /// request through the static CpyDataManager.Instance.
        /// </summary>
        public static TokenResponse ProcessResetSelectedConfigurationLists(this CpyDataManager mng, int indexOfSubProject)
        {
            return CpyDataManager.Instance.ProcessToken(TokenFactory.ResetSelectedConfigurationListsTokenRequest(indexOfSubProject));
        }
        public static TokenResponse ProcessSaveCpyList(this CpyDataManager mng)
        {
            // Like the reset above, this request goes to CpyDataManager.Instance.
            return CpyDataManager.Instance.ProcessToken(TokenFactory.SaveCpyListTokenRequest());
        }
        public static TokenResponse ProcessLoadCpyList(this CpyDataManager mng)
        {
            // Here the request goes to the manager the method was called on.
            return mng.ProcessToken(TokenFactory.LoadCpyListTokenRequest());
        }
        public static TokenResponse ProcessResetLists(this CpyDataManager mng)
        {
            // The response comes back untyped, and checking its outcome is up to the caller.
            return mng.ProcessToken(TokenFactory.ResetListsTokenRequest());
        }
    }
}
