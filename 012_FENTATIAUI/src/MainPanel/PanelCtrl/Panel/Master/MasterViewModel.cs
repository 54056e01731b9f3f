/*
 * Shows the master module's status in the controller panel as a list of text lines. The panel
 * starts collapsed and empty, and each status event rebuilds the whole list from d.Master. The
 * clipboard text repeats the same lines under the title.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Localization;
using Keys = FENTATIA.Localization.Keys;
using FENTATIA.Model.CtrlManager.CtrlData;

namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.Master
{
    /// <summary>
    /// The master module's status section of the controller panel: firmware, bus errors, supply
    /// voltages, auxiliary pins, HS-bus termination and temperature, as the status event gives them.
    /// </summary>
    public class MasterViewModel : CtrlPanelViewModel
    {
        /// <summary>
        /// Starts as an empty list, so Items is not null before initialisation.
        /// </summary>
        private IList<string> _items = new List<string>();

        public MasterViewModel(CtrlViewModel vm) : base(vm)
        {
            IsCollapsed = true;
            Title = Keys.Ctrl.Master.Title;
            InitData();
        }

        /// <summary>
        /// One "label: value" line per status value.
        /// </summary>
        public IList<string> Items
        {
            get => _items;
            // Always raises PropertyChanged, even for the same list. The list is replaced rather
            // than edited, and this notification is what makes the view show the new lines.
            set
            {
                _items = value;
                OnPropertyChanged(nameof(Items));
            }
        }

        protected override void OnInitData()
        {
            Items = new List<string>();
        }

        protected override void OnStatusEvent(CtrlData d)
        {
            var m = d.Master;
            // Each line is a localized label, ": " and the value's string form, in a fixed order.
            // A null value leaves just the label and ": ".
            Items = new List<string>
            {
                (string)Keys.Ctrl.Master.Fw + ": " + m.Fw,
                (string)Keys.Ctrl.Master.UtcOn + ": " + m.TimeUtcSdsOn,
                (string)Keys.Ctrl.Master.UtcOff + ": " + m.TimeUtcSdsOff,
                (string)Keys.Ctrl.Master.ErrBus + ": " + m.ErrBus,
                (string)Keys.Ctrl.Master.Volt24 + ": " + m.Volt24,
                (string)Keys.Ctrl.Master.Volt5 + ": " + m.Volt5,
                (string)Keys.Ctrl.Master.Volt3 + ": " + m.Volt3,
                (string)Keys.Ctrl.Master.VoltRs485A + ": " + m.VoltRs485A,
                (string)Keys.Ctrl.Master.VoltRs485B + ": " + m.VoltRs485B,
                (string)Keys.Ctrl.Master.AuxPin8 + ": " + m.AuxPin8,
                (string)Keys.Ctrl.Master.AuxPin9 + ": " + m.AuxPin9,
                (string)Keys.Ctrl.Master.HsBusTermination + ": " + m.HsBusTermination,
                (string)Keys.Ctrl.Master.Temperature + ": " + m.Temperature
            };
        }

        protected override string OnGetClipBoardTxt()
        {
            // With items "A: 1" and "B: 2" this gives Separator, Title, a line break, Separator
            // again, then "A: 1" and "B: 2", each ending in a line break.
            return Separator + Title + Environment.NewLine + Separator + string.Concat(Items.Select(i => i + Environment.NewLine));
        }
    }
}
