/*
 * Builds the option list of the bus diagnostic function: an integer sub-master id option plus a
 * status and a fast-input option, all owned by the function id fxId.
 */
using System.Collections.Generic;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnProgram;
using BusDiagnosticKeys = FENTATIA.Localization.Keys.Function.BusDiagnostic;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnBusDiagnostic
{
    /// <summary>
    /// Helper che contiene i nomi di tutti gli asset e anche la composizione dei singoli asset.
    /// </summary>
    public static class BusDiagnosticOptionHelper
    {
        /// <summary>
        /// These strings are the system names under which each option is created below.
        /// </summary>
        public const string BusDiagnosticSubMasterId = "BusDiagnosticSubMasterId";          //Function BusDiagnostic
        public const string BusDiagnosticStatus = "BusDiagnosticStatus";                    //Function BusDiagnostic
        public const string BusDiagnosticFastinput = "BusDiagnosticFastinput";              //Function BusDiagnostic

        public static IList<FunctionOptionBase> GetOptions(int fxId, IUniqueIdentifierHelper uidHlp)
        {
            // The status option draws its new id from uidHlp before the fast-input option,
            // following list order. SubMasterId accepts 0 to int.MaxValue with default 0 and no
            // unit.
            IList<FunctionOptionBase> opList = new List<FunctionOptionBase>
            {
                FunctionOptionHelper.GetOptionInt(BusDiagnosticSubMasterId,  fxId, uidHlp, 0, int.MaxValue, 0, "Eu.None", BusDiagnosticKeys.SubMasterId),
                new BusDiagnostiStatus(uidHlp.GetNewId(), fxId, true, BusDiagnosticStatus),
                 new BusDiagnosticFastinput(uidHlp.GetNewId(), fxId, true, BusDiagnosticFastinput)
            };
            return opList;
        }
    }
}
