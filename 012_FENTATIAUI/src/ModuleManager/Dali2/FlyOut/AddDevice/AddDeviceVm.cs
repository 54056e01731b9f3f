/*
 * Flyout for adding offline control devices. When opened, it lists every address from 0 to 63 that
 * no device row in the parent view model already uses. The user ticks rows one by one or selects a
 * From–To range. "Add" then passes each ticked address to the parent's AddOffLineDevice, removes
 * those rows and closes the flyout. Each DeviceVm row calls UpdateMsg when its selection changes,
 * which keeps the message and button visibility current.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using FENTATIA.Localization;
using FENTATIA.UI.Common;
using FENTATIA.UI.ModuleManager.Dali2.Devices;
using FENTATIA.UI.ModuleManager.Dali2.Devices.Items;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.ModuleManager.Dali2.FlyOut.AddDevice
{
    public class AddDeviceVm : FlyOutBaseViewModel
    {
        private readonly DeviceViewModel _vm;

        public AddDeviceVm(DeviceViewModel vm)
        {
            _vm = vm;
            Type = "AddControlDevice";
            Name = Keys.Dali2.FlyOut.AddDevice.Title;
            Msg = Keys.Dali2.FlyOut.AddDevice.Msg;
            FlyOutCmdText = Keys.Dali2.FlyOut.AddDevice.Cmd;
            // This string must match the "Add" check in OnPanelCmdExecute.
            FlyOutCmdParameter = "Add";
            Rows = [];
        }

        #region Bindings

        private AsyncObservableCollection<DeviceVm> _rows;
        public AsyncObservableCollection<DeviceVm> Rows
        {
            get => _rows;
            set
            {
                if (Equals(_rows, value)) return;
                _rows = value;
                OnPropertyChanged();
            }
        }

        private int _valFrom;
        public int ValFrom
        {
            get => _valFrom;
            set
            {
                if (_valFrom == value) return;
                _valFrom = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// Defaults to 63, the highest address OnOpenPanel generates, so the default range covers
        /// the whole list.
        /// </summary>
        private int _valTo = 63;
        public int ValTo
        {
            get => _valTo;
            set
            {
                if (_valTo == value) return;
                _valTo = value;
                OnPropertyChanged();
            }
        }

        private int _valToMax = 63;
        public int ValToMax
        {
            get => _valToMax;
            set
            {
                if (_valToMax == value) return;
                _valToMax = value;
                OnPropertyChanged();
            }
        }

        private Visibility _selectFromToVisibility = Visibility.Collapsed;
        public Visibility SelectFromToVisibility
        {
            get => _selectFromToVisibility;
            set
            {
                if (_selectFromToVisibility == value) return;
                _selectFromToVisibility = value;
                OnPropertyChanged();
            }
        }

        private DeviceVm _rowCurrent;
        public DeviceVm RowCurrent
        {
            get => _rowCurrent;
            set
            {
                if (_rowCurrent == value) return;
                _rowCurrent = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Reads the parent's current row on each access and raises no change notification of its
        /// own.
        /// </summary>
        public BaseRow RowBase { get { return _vm.RowCurrent; } }

        #endregion


        protected override void OnOpenPanel()
        {
            // The list is rebuilt only while the panel is open.
            if (!IsOpen) return;
            FlyOutCmdVisibility = Visibility.Visible;
            Rows.Clear();
            // Addresses already taken by device rows. Example: if devices use 0 and 5, the loop
            // adds rows 1–4 and 6–63, which is 62 rows.
            var keys = _vm.Rows
                .Where(o => o.IsDevice)
                .Select(o => o.ProjectSa)
                .ToList();
            for (int i = 0; i < 64; i++)
            {
                if (keys.All(o => o != i))
                    Rows.Add(new DeviceVm(i, this));
            }
            UpdateMsg();
        }

        protected override void OnClosePanel()
        {
            Rows.Clear();
        }

        protected override void OnPanelCmdExecute(string cmd)
        {
            if (string.IsNullOrEmpty(cmd)) return;
            if (cmd == "SelectFromTo")
            {
                // The range is inclusive. Taken addresses have no row and are skipped. If ValFrom
                // > ValTo, nothing is selected. Each newly selected row triggers UpdateMsg, and
                // the panel stays open.
                for (int i = ValFrom; i <= ValTo; i++)
                {
                    var row = Rows.FirstOrDefault(o => o.Index0 == i);
                    if (row != null) row.Selected = true;
                }
                return;
            }
            if (cmd != "Add") return;
            // ToList takes a snapshot so that Rows.Remove inside the loop doesn't change the
            // sequence being enumerated.
            foreach (var item in Rows.Where(o => o.Selected).ToList())
            {
                _vm.AddOffLineDevice(item.Index0, item.Name);
                Rows.Remove(item);
            }
            UpdateMsg();
            IsOpen = false;
        }

        public void UpdateMsg()
        {
            // Switches to the "none available" message once all 64 addresses are in use. Add shows
            // only while something is selected, and the range selector shows while any row is
            // still unselected.
            Msg = Rows.Any() ? Keys.Dali2.FlyOut.AddDevice.Msg : Keys.Dali2.FlyOut.AddDevice.MsgNoAny;
            FlyOutCmdVisibility = Rows.Any(o => o.Selected) ? Visibility.Visible : Visibility.Collapsed;
            SelectFromToVisibility = Rows.Any(o => !o.Selected) ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
