/*
 * Links output signals to a temperature-system function and stores, for each link, whether it acts
 * on heat, on cool, and whether it is inverted. Each row is created per signal, filled from a
 * LinkOutputTemperatureSystem on load, and written back on save. On save the link gets the
 * signal's UId and is added to the local group. Reloading reads the function's configuration flags
 * to decide whether the Heat and Cool columns are visible.
 */
using FENTATIA.UI.FunctionManagers.LinkPage;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureSystem;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
namespace FENTATIA.UI.FunctionManagers.FxTemperatureSystem.Pages.LinkOutputs
{
    public class LinkPageViewModel : LinkPageViewModelBase
    {
        public LinkPageViewModel(LocalGroupOptions localGroup, LocalGroupSignals signalGroup, FunctionManagerBaseViewModel fmvm) : base(localGroup, signalGroup, fmvm,true, true)
        {
        }
        protected override LinkPageViewModelRowBase OnCreateRow(ISignal iSig, int priority, OptionFamilies optf)
        {
            return new LinkPageViewModelRow(iSig, priority, optf, this);
        }

        protected override void OnLoadRow(LinkPageViewModelRowBase rowBase, BaseLink link)
        {
            // The explicit cast throws for a row of another type, so the null check covers only a
            // null row.
            var row = (LinkPageViewModelRow) rowBase;
            if (row == null)
                return;
            // `as` yields null when the link is not a LinkOutputTemperatureSystem. In that case
            // Heat, Cool and Inverted keep whatever values the row already had.
            row.Link = link as LinkOutputTemperatureSystem;
            if (row.Link != null)
            {
                row.Heat = row.Link.Heat;
                row.Cool = row.Link.Cool;
                row.Inverted = row.Link.Inverted;
            }
        }

        protected override void OnSaveRow(LinkPageViewModelRowBase rowBase)
        {
            var row = (LinkPageViewModelRow) rowBase;
            if (row == null)
                return;

            // A row loaded without a link gets a fresh one here, so every saved row produces a
            // link.
            if (row.Link == null)
                row.Link = new LinkOutputTemperatureSystem();


            row.Link.Heat  =row.Heat;
            row.Link.Cool  =row.Cool;
            row.Link.Inverted  =row.Inverted;

            // The Id ties the stored link back to the row's signal.
            row.Link.Id  =row.Signal.UId;
            LocalGroup.AddToLinks(row.Link);
        }


        private bool _visibleHeat;
        public bool VisibleHeat
        {
            get => _visibleHeat;
            set
            {
                if (_visibleHeat == value)
                    return;
                _visibleHeat = value;
                OnPropertyChanged();
            }
        }

        private bool _visibleCool;
        public bool VisibleCool
        {
            get => _visibleCool;
            set
            {
                if (_visibleCool == value)
                    return;
                _visibleCool = value;
                OnPropertyChanged();
            }
        }

        protected override void OnReloadViewModel()
        {
            // If Fun is not a FnTemperatureSystem or has no matching dynamic settings, both
            // visibility flags keep their previous values.
            var fn = Fun as FnTemperatureSystem;
            if (fn != null)
            {
                var ds = fn.GetDynamicSettings() as DynamicSettingsTemperatureSystem;
                if (ds != null)
                {
                    // The raw ConfigFlags value is cast so that each option can be tested with
                    // HasFlag.
                    var currentFlag = (TemperatureSystemEnum.ConfigFlag)ds.ConfigFlags;

                    VisibleHeat = currentFlag.HasFlag(TemperatureSystemEnum.ConfigFlag.Heat);
                    VisibleCool = currentFlag.HasFlag(TemperatureSystemEnum.ConfigFlag.Cool);
                    // This replaces the two assignments above. Both columns become visible only
                    // when Heat and Cool are both set. With only Heat set, VisibleHeat briefly
                    // becomes true and then ends false.
                    if (currentFlag.HasFlag(TemperatureSystemEnum.ConfigFlag.Heat) && currentFlag.HasFlag(TemperatureSystemEnum.ConfigFlag.Cool))
                    {
                        VisibleHeat = VisibleCool = true;
                    }
                    else
                    {
                        VisibleHeat = VisibleCool = false;
                    }
                }
            }
        }
    }
}
