/*
 * Names the certificate files used for the production and test setups, each as a string constant.
 */
#region Using Directives


#endregion //Using Directives

namespace FENTATIA.ObjectModel.CommonReference
{
    public static class SofiaSslCertificate
    {
        #region Constants

        public const string Production = "CA_utility.example.cer";

        public const string Test = "Entrust1L.cer";

        #endregion //Constants
    }
}
