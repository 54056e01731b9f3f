/*
 * Shared checks for the per-function compile classes. CompileLinks filters a link group against
 * the project's signals and writes back only the accepted links. CompileRtcLocal looks for
 * calendar activities with identical timing. Problems are logged through LogHelper against the
 * function's RawFunction instead of being thrown, and callers use CompileLinks' result to decide
 * whether a missing link set is an error or just information.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Assets;
using static FENTATIA.Localization.Keys.Compile;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Project;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc.SpecificAsset;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Compile.Functions
{
    public static class CompileHelper
    {
        private static FENTATIA.Model.Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();

        /// <summary>
        /// Returns false when any argument is null or the group has no links; otherwise rewrites
        /// the group keeping only links whose signal exists, has an enabled work mode and is visible
        /// (free to link), and returns true even if none survive.
        /// </summary>
        public static bool CompileLinks(FnBase fx, LocalGroupOptions linkGroup, LocalGroupSignals validSignals)
        {
            // Accepted links are collected first and written back only after the scan, so the
            // group is not changed while it is being enumerated.
            var linksList = new List<BaseLink>();

            if (fx == null)
                return false;
            if (validSignals == null)
                return false;
            if (linkGroup == null)
                return false;

            linkGroup.LoadLinks();
            var oList = linkGroup.LinksList;
            if (oList.Count == 0)
                return false;

            foreach (var item in oList)
            {
                //Verifica che l'elemento (coreId) esista
                var iel = Project.GetSignal(item.Id);
                // An id that resolves to nothing, or to something other than an ISignal, is
                // dropped without a log entry.
                if (iel is not ISignal sig)
                    continue;

                //Verifico se la modalità di lavoro del segnale è abilitata
                if (validSignals.IncludedSignalMode.FirstOrDefault(o => o.Value.Modality == sig.GetSignalModality()).Value == null)
                {
                    // If no included mode matches the signal's modality, FirstOrDefault gives a
                    // default entry whose Value is null. The message is the warning text followed
                    // by the link id.
                    LogHelper.LogError((string)FunctionsWarnings.InvalidWorkMode + item.Id, fx.RawFunction);
                    continue;
                }

                //Verificato se la visibilità del segnale è corretta
                if (sig.Visibility != Visibilities.Visible)
                {
                    LogHelper.LogError((string)FunctionsWarnings.InvalidVisibility + item.Id, fx.RawFunction);
                    continue;
                }

                //Aggiunge il link
                linksList.Add(item);
            }

            // The group is emptied and refilled in its original order; if every link was rejected,
            // it ends up empty.
            linkGroup.ClearLinks();

            foreach (var item in linksList)
                linkGroup.AddToLinks(item);

            return true;
        }

        /// <summary>
        /// Compares every ordered pair of activities on Time, Days, WeekDays and Months; an empty
        /// list only logs an info message.
        /// </summary>
        public static void CompileRtcLocal(FnBase fx, IList<Activity> rtc)
        {
            if (fx == null)
                return;
            if (rtc == null)
                return;

            if(!rtc.Any())
                LogHelper.LogInfo(FunctionsWarnings.NoCalendarActivity, fx.RawFunction);

            // Set on the first matching pair; the error is logged when the next outer pass starts,
            // and that pass ends the scan. Example: for activities A, B, A, the pair i=0, j=2
            // matches and the error is logged at i=1.
            var isDuplicateFound = false;
            for (var i = 0; i < rtc.Count; i++)
            {
                if(isDuplicateFound)
                {
                    LogHelper.LogError(FunctionsWarnings.ErrorRtcDuplicate, fx.RawFunction);
                    break;
                }

                for (var j = 0; j < rtc.Count; j++)
                {
                    if (i == j)
                        continue;

                    var one = rtc[i];
                    var two = rtc[j];

                    if(one.Time == two.Time &&
                        one.Days == two.Days &&
                        one.WeekDays == two.WeekDays &&
                        one.Months == two.Months)
                    {
                        isDuplicateFound = true;
                        break;
                    }
                }
            }
        }
    }
}
