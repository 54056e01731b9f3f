/*
 * Lists the temperature-zone signals that a temperature-system function can link, and stores each
 * checked one as a plain link keyed by the signal's UId. A reload first rebuilds Rows from the
 * project's zone signals, reusing existing rows and restoring their checked state. It then copies
 * Rows into RowsList while updates are suppressed, and finally calls UpdateList.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Assets;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.Model.Core.Signals;
using FENTATIA.UI.FunctionManagers.LinkPage;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.Model.Parameters.v2;
namespace FENTATIA.UI.FunctionManagers.FxTemperatureSystem.Pages.LinkTemperatureZones
{
    public class LinkPageViewModel : LinkPageViewModelBase
    {
        public LinkPageViewModel(LocalGroupOptions localGroup, LocalGroupSignals signalGroup,
            FunctionManagerBaseViewModel fmvm, bool showLocal) : base(localGroup, signalGroup, fmvm, showLocal, true)
        {
        }

        protected override LinkPageViewModelRowBase OnCreateRow(ISignal iSig, int priority, OptionFamilies optf)
        {
            return new LinkPageViewModelRow(iSig, priority, optf, this);
        }

        protected override void OnLoadRow(LinkPageViewModelRowBase rowBase, BaseLink link)
        {
            var row = (LinkPageViewModelRow) rowBase;
            if (row == null)
                return;
            // Zone links carry no extra settings, so the row keeps the BaseLink as it is.
            row.Link = link;
        }

        protected override void OnSaveRow(LinkPageViewModelRowBase rowBase)
        {
            var row = (LinkPageViewModelRow) rowBase;
            if (row == null)
                return;

            if (row.Link == null)
                row.Link = new BaseLink();

            row.Link.Id = row.Signal.UId;
            LocalGroup.AddToLinks(row.Link);
        }

        protected override void OnReloadViewModel()
        {
            // This must run before RowsList is cleared, because it reads RowsList both for the
            // checked rows and for rows it can reuse.
            UpdateAvailableOuputs();

            ToggleExpander = LocalGroup.ShowSignals.Value;
            // DisableUpdate stays raised while RowsList is cleared and refilled, and is lowered
            // before UpdateList runs.
            DisableUpdate = true;
            RowsList.IsNotificationEnabled = false;
            RowsList.Clear();
            RowsList.AddRange(Rows);
            DisableUpdate = false;
            UpdateList();
        }

        private void UpdateAvailableOuputs()
        {
            // ToList takes a snapshot of the checked rows before Rows is rebuilt.
            var selected = RowsList.Where(o => o.Signal != null && o.Checked).ToList();

            var fnTemperatureSystem = Fun as FnTemperatureSystem;
            if (fnTemperatureSystem == null)
                return;

            // The returns here leave Rows unchanged when the function is not a temperature system
            // or its settings have another type.
            if (fnTemperatureSystem.GetDynamicSettings() is not DynamicSettingsTemperatureSystem dynamicSettings)
                return;

            var signalsToAvailableLink = new List<ISignal>();
            // Candidates are signals whose modality is the zone-state string. Only those whose
            // provider is a function that converts to FnTemperatureZone are kept.
            var candidates = Project.GetAllSignals().Where(o => o.GetSignalModality() == "FxStateTemperatureZone")
                .ToList();
            foreach (var candidate in candidates)
            {

                var fnZone =
                    candidate.Provider as IFunction;
                if (fnZone is null)
                    continue;
                var fxZone = FunHelper.GetAsPredefinedTypedFunction<FnTemperatureZone>(fnZone);
                if (fxZone is null)
                    continue;

                // A zone already linked by a different temperature-system function is left out, so
                // each zone appears in only one system's list.
                if(OptionManager.Instance.IsLinkedInOtherTemperatureSystemFunctions(candidate.UId, Fun.RawFunction.UId))
                    continue;

                signalsToAvailableLink.Add(candidate);
            }

            Rows.Clear();
            foreach (var iSig in signalsToAvailableLink)
            {
                // Skips signals that have no provider and signals provided by this same function.
                if (iSig.Provider == null || Fun == null || iSig.Provider.UId == Fun.RawFunction.UId)
                    continue;

                // An existing row with the same Id is reused, so its state carries over. A new
                // signal gets a row with priority 0 and family 0.
                var row = RowsList.FirstOrDefault(o => o.Id == iSig.UId);
                if (row == null)
                    row = CreateRow(iSig, 0, 0);
                Rows.Add(row);
                // Each row is also registered under parent rows for its location and its provider.
                AddParentRowLocation(row);
                AddParentRowProvider(row);
            }

            foreach (var row in selected)
            {
                if (row is not LinkPageViewModelRow)
                    continue;
                // A rebuilt row whose Id was checked before is marked checked again.
                var xRow = Rows.FirstOrDefault(o => o.Id == row.Id) as LinkPageViewModelRow;
                if (xRow != null)
                    xRow.Checked = true;
            }
        }
    }
}
