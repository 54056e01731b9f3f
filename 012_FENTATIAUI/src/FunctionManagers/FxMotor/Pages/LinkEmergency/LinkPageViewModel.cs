/*
 * Link page for emergency links, where each row carries a signal, its stored LinkEmergency and an
 * editable EmergencyState flag. On load and undo the flag is copied from the link into the row. On
 * save it is written back, and the link is registered with the local group. Paste copies the flag
 * between rows, and default resets it to true.
 */
using System.Windows;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Project;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.UI.FunctionManagers.LinkPage;

namespace FENTATIA.UI.FunctionManagers.FxMotor.Pages.LinkEmergency
{
    using LinkEmergency = FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.LinkEmergency;

    public class LinkPageViewModel : LinkPageViewModelBase
    {
        public LinkPageViewModel(LocalGroupOptions localGroup, LocalGroupSignals signalGroup, FunctionManagerBaseViewModel fmvm)
            : base(localGroup, signalGroup, fmvm, true, true)
        {
            
        }

        #region Overrides of LinkPageViewModelBase

        protected override LinkPageViewModelRowBase OnCreateRow(ISignal iSig, int priority, OptionFamilies optf)
        {
            return new LinkPageViewModelRow(iSig, priority, optf, this);
        }

        protected override void OnLoadRow(LinkPageViewModelRowBase rowBase, BaseLink link)
        {
            // The cast throws for a row of another type; only a null row returns early.
            var row = (LinkPageViewModelRow)rowBase;
            if (row == null) return;

            // A link of another type becomes null here, so the row keeps its current
            // EmergencyState.
            row.Link = link as LinkEmergency;

            if (row.Link != null)
            {
                row.EmergencyState = row.Link.EmergencyState;
            }
        }

        protected override void OnSaveRow(LinkPageViewModelRowBase rowBase)
        {
            var row = (LinkPageViewModelRow)rowBase;
            if (row == null) return;

            if (row.Link == null)
            {
                // A row that had no stored link gets a fresh LinkEmergency on its first save.
                row.Link = new LinkEmergency();
            }

            row.Link.EmergencyState = row.EmergencyState;
            // The link's Id is set to the signal's UId, which ties the stored link to this row's
            // signal.
            row.Link.Id = row.Signal.UId;

            // The link is added on every save, whether it was just created or came from loading.
            LocalGroup.AddToLinks(row.Link);
        }

        protected override void OnLocalPaste(LinkPageViewModelRowBase source, LinkPageViewModelRowBase dest)
        {
            var srow = source as LinkPageViewModelRow;
            var drow = dest as LinkPageViewModelRow;
            if (srow == null) return;
            if (drow == null) return;
            // Only the flag is copied; the destination keeps its own signal and link.
            drow.EmergencyState = srow.EmergencyState;
        }

        protected override void OnLocalUndo(LinkPageViewModelRowBase row)
        {
            var r = row as LinkPageViewModelRow;
            if (r == null) return;
            // Undo restores the last stored value; a row that was never saved has no link and
            // keeps its edited flag.
            if (r.Link != null)
            {
                r.EmergencyState = r.Link.EmergencyState;
            }
        }

        protected override void OnLocalDefault(LinkPageViewModelRowBase row)
        {
            var r = row as LinkPageViewModelRow;
            if (r == null) return;

            r.EmergencyState = true;
        }

        #endregion
    }

    public class LinkPageViewModelRow : LinkPageViewModelRowBase
    {
        private LinkEmergency _link;
        /// <summary>
        /// This is the edited value; it reaches the link only in OnSaveRow.
        /// </summary>
        private bool _emergencyState;

        #region Constructori
        public LinkPageViewModelRow(IElement iEle, LinkPageViewModelBase vm) : base(iEle, vm)
        {
        
        }

        public LinkPageViewModelRow(ISignal iSig, int priority, OptionFamilies optf, LinkPageViewModelBase vm) : base(iSig, priority, optf, vm)
        {
        }
        
        #endregion

        public LinkEmergency Link
        {
            get { return _link; }
            set
            {
                if (Equals(_link, value)) return;
                _link = value;
                OnPropertyChanged("Link");
            }
        }

        public bool EmergencyState
        {
            get => _emergencyState;
            set
            {
                if (_emergencyState == value)
                {
                    return;
                }
                _emergencyState = value;
                OnPropertyChanged("EmergencyState");
            }
        }
    }
}
