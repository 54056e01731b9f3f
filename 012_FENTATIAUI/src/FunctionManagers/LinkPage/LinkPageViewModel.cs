/*
 * Supplies the row type and the hooks the base page calls to create, load, save, select and relink
 * rows. Each row pairs a signal with a link and a cached editor panel; saving stamps the signal's
 * UId onto the link and adds it to the local group.
 */
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Common;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.UI.PanelEditors.Link;
 
using System.Windows;

namespace FENTATIA.UI.FunctionManagers.LinkPage
{
    public class LinkPageViewModel : LinkPageViewModelBase
    {
        public LinkPageViewModel(LocalGroupOptions localGroup, LocalGroupSignals signalGroup, FunctionManagerBaseViewModel fmvm, bool showLocal = true, bool showGlobal = true)
            : base(localGroup, signalGroup, fmvm, showLocal, showGlobal)
        {

        }

        protected override LinkPageViewModelRowBase OnCreateRow(ISignal iSig, int priority, OptionFamilies optf)
        {
            return new LinkPageViewModelRow(iSig, priority, optf, this);
        }

        protected override void OnLoadRow(LinkPageViewModelRowBase rowBase, BaseLink link)
        {
            // A null rowBase yields null here, and the check below returns early.
            LinkPageViewModelRow row = (LinkPageViewModelRow)rowBase;
            if (row == null)
                return;

            row.Link = link;
        }

        protected override void OnSaveRow(LinkPageViewModelRowBase rowBase)
        {
            LinkPageViewModelRow row = (LinkPageViewModelRow)rowBase;
            if (row == null)
                return;

            // The open editor is saved before the link is stored; a row without a link gets a new
            // LinkOutput.
            if(row.PanelLink != null)
            {
                row.PanelLink.Vm?.Save();
            }

            if (row.Link == null)
                row.Link = new LinkOutput();

            // The link is keyed by the signal's UId, which ties it to this row's signal.
            row.Link.Id = row.Signal.UId;
            LocalGroup.AddToLinks(row.Link);
        }

        protected override void OnLinkSelectedLocal(LinkPageViewModelRowBase rowBase)
        {
            LinkPageViewModelRow row = (LinkPageViewModelRow)rowBase;
            if (row == null)
                return;

            // With local editing disabled, the panel is hidden and no editor data is built.
            if (!ShowLocal)
            {
                VisibilityPanelEditorLocal = Visibility.Collapsed;
                return;
            }


            // A cached editor that is still valid is shown again rather than rebuilt from the
            // link.
            if (row.PanelLink != null && row.PanelLink.Valid())
            {
                PanelLink = row.PanelLink;
                VisibilityPanelEditorLocal = Visibility.Visible;
                return;
            }

            row.PanelLink = LinkEditorHelper.GetPanelData(row.Link, Fun, row.Signal);

           


            // An invalid result clears PanelLink, which collapses the panel on the next line.
            PanelLink = row.PanelLink.Valid()? row.PanelLink: null;

            VisibilityPanelEditorLocal = PanelLink !=null? Visibility.Visible:Visibility.Collapsed;

        }

        protected override void OnChangeLink(LinkPageViewModelRowBase rowBase, bool force=false)
        {
            LinkPageViewModelRow row = (LinkPageViewModelRow)rowBase;
            if (row == null)
                return;

            // Unchecked rows are never relinked, and without force a row that already has a link
            // keeps it.
            if (!row.Checked)
                return;

            if (!force && row.Link != null)
                return;


            row.Link = LocalGroupHelper.GetLink(SignalGroup, row.Signal);

            // After a fresh link is fetched, the editor is rebuilt from it and reset to its
            // defaults.
            row.RequireDefault = true; // force reset form to default

            row.PanelLink = LinkEditorHelper.GetPanelData(row.Link, Fun, row.Signal);

            PanelLink?.Valid();
            row.PanelLink?.Vm?.Default();




            
        }
    }
}
