/*
 * Backs a grid page that attaches three motor-signal flags to each listed signal. The control
 * forwards drag-and-drop reordering to its view model, and the view model creates, loads and saves
 * the rows. Loading copies the flags from an existing LinkMotorSignals link into the row. Saving
 * copies them back into that link or into a new one, stamps it with the signal's UId and adds it
 * to the local group's links.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.UI.FunctionManagers.LinkPage;

namespace FENTATIA.UI.FunctionManagers.FxMotor.Pages.LinkOutputs
{
    /// <summary>
    /// LinkPageOutputsUc.xaml 的交互逻辑
    /// </summary>
    public partial class LinkPageOutputsUc : UserControl
    {
        public LinkPageOutputsUc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Resolves to null when the DataContext is not a LinkPageViewModel, since the as cast does
        /// not throw.
        /// </summary>
        protected LinkPageViewModel Vm => DataContext as LinkPageViewModel;

        private void On_DragRecordOver(object sender, DragRecordOverEventArgs e)
        {
            // Reporting a Move effect while a record is dragged over the grid lets the drop be
            // accepted as a reorder rather than refused.
            e.Effects = DragDropEffects.Move;
        }

        private void On_DragDropRecordEvent(object sender, DropRecordEventArgs e)
        {
            // Passes the row under the drop point to MoveSteps; the target record must be a
            // LinkPageViewModelRowBase or the cast throws.
            Vm.MoveSteps((LinkPageViewModelRowBase)e.TargetRecord);
        }

        private void On_DragDropCompleteEvent(object sender, CompleteRecordDragDropEventArgs e)
        {
            // Marking completion handled stops later handlers from processing it; the reorder has
            // already been passed to MoveSteps on drop.
            e.Handled = true;
        }
    }

    public class LinkPageViewModel : FENTATIA.UI.FunctionManagers.LinkPage.LinkPageViewModelBase
    {
        public LinkPageViewModel(FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions localGroup, FENTATIA.Model.Core.Functions.LocalGroup.LocalGroupSignals signalGroup, FunctionManagerBaseViewModel fmvm) : base(localGroup, signalGroup, fmvm, true, true)
        {
        }

        protected override LinkPageViewModelRowBase OnCreateRow(FENTATIA.Model.Core.Signals.ISignal iSig, int priority, FENTATIA.Model.Common.OptionFamilies optf)
        {
            // Rows on this page are always LinkPageViewModelRow, which OnLoadRow and OnSaveRow
            // rely on when they cast back.
            return new LinkPageViewModelRow(iSig, priority, optf, this);
        }

        protected override void OnLoadRow(LinkPageViewModelRowBase rowBase, FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.BaseLink link)
        {
            LinkPageViewModelRow row = (LinkPageViewModelRow)rowBase;
            // The explicit cast throws for other row types, so this check only guards against a
            // null row.
            if (row == null) return;

            // A link of another type gives null here, leaving the row's three flags at their
            // current values.
            row.Link = link as FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.LinkMotorSignals;
            if (row.Link != null)
            {
                row.Sig0 = row.Link.Sig0;
                row.Sig100 = row.Link.Sig100;
                row.Movement = row.Link.Movement;
            }
        }

        protected override void OnSaveRow(LinkPageViewModelRowBase rowBase)
        {
            LinkPageViewModelRow row = (LinkPageViewModelRow)rowBase;
            if (row == null) return;
            
            if (row.Link == null)
            {
                // A row with no loaded link, for example one whose signal had no LinkMotorSignals
                // yet, gets a fresh link here.
                row.Link = new FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.LinkMotorSignals();
            }

            row.Link.Sig0 = row.Sig0;
            row.Link.Sig100 = row.Sig100;
            row.Link.Movement = row.Movement;
            // The id ties the saved link back to the signal this row was created for.
            row.Link.Id = row.Signal.UId;

            LocalGroup.AddToLinks(row.Link);
        }

        protected override void OnReloadViewModel()
        {
        }
    }

    public class LinkPageViewModelRow : FENTATIA.UI.FunctionManagers.LinkPage.LinkPageViewModelRowBase
    {
        private FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.LinkMotorSignals motorLink;
        private bool sig0;
        private bool sig100;
        private bool movement;

        public LinkPageViewModelRow(FENTATIA.Model.Core.IElement iEle, FENTATIA.UI.FunctionManagers.LinkPage.LinkPageViewModelBase vm) : base(iEle, vm)
        {
        }

        public LinkPageViewModelRow(FENTATIA.Model.Core.Signals.ISignal iSig, int priority, FENTATIA.Model.Common.OptionFamilies optf, FENTATIA.UI.FunctionManagers.LinkPage.LinkPageViewModelBase vm) : base(iSig, priority, optf, vm)
        {
        }

        public FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.LinkMotorSignals Link
        {
            get { return motorLink; }
            set
            {
                // object.Equals treats two nulls as equal, so clearing an already empty link
                // raises no change notification.
                if (Equals(motorLink, value)) return;
                motorLink = value;
                OnPropertyChanged(nameof(Link));
            }
        }

        public bool Sig0
        {
            get { return sig0; }
            set
            {
                // Like the other setters, notification fires only when the value actually differs,
                // so rebinding the same value stays silent.
                if (sig0 == value) return;
                sig0 = value;
                OnPropertyChanged(nameof(Sig0));
            }
        }

        public bool Sig100
        {
            get { return sig100; }
            set
            {
                if (sig100 == value) return;
                sig100 = value;
                OnPropertyChanged(nameof(Sig100));
            }
        }

        public bool Movement
        {
            get { return movement; }
            set
            {
                if (movement == value) return;
                movement = value;
                OnPropertyChanged(nameof(Movement));
            }
        }
    }
}
