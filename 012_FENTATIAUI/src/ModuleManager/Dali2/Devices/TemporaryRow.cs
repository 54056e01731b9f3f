/*
 * Presents one DALI record, either a device or one of its instances, as a bindable row whose
 * properties raise change notification only when a value really changes. The constructor overload
 * picks the row kind, sets the keys and visible column set once, then calls the matching Update
 * overload. That Update can be called again later with a fresh record to refresh the same row in
 * place. Header and tooltip text is not stored per row but read through the shared
 * DeviceViewModel.
 */
using System;
using System.Windows;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2.SpecificAsset;
using FENTATIA.UI.Controls;
using FENTATIA.UI.ModuleManager.Dali2.Devices.Items;
using FENTATIA.ObjectModel.OptionModels.Modules.Dali2.SpecificAsset;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.ModuleManager.Dali2.Devices
{
    public class TemporaryRow:BaseViewModel
    {
        /// <summary>
        /// Shared parent view model; it is never null-checked, so a null here makes every header
        /// and tooltip getter throw.
        /// </summary>
        protected readonly DeviceViewModel Vm;
        /// <summary>
        /// Get-only, so the visibility fixed by the constructor never changes and raises no
        /// notification.
        /// </summary>
        public Visibility DevVisibility { get; } = Visibility.Hidden;
        public Visibility InstVisibility { get; } = Visibility.Hidden;

        public TemporaryRow(RecordInstBase rec,DeviceViewModel vm)
        {
            Vm = vm;
            // For an instance row, the row key and the parent key come from different helpers
            // applied to the same record.
            RowKey = RowHelper.GetKeyInstanceTemp(rec);
            RowKeyPar = RowHelper.GetKeyInstanceDeviceTemp(rec);
            InstVisibility = Visibility.Visible;
            Update(rec);
        }

        public TemporaryRow(RecordDevice rec,DeviceViewModel vm)
        {
            Vm = vm;
            IsDevice = true;
            // A device row uses one key for both, so RowKey equals RowKeyPar only for devices.
            RowKeyPar = RowKey = RowHelper.GetKeyDeviceTemp(rec);
            DevVisibility = Visibility.Visible;
            // Update(RecordDevice) never writes TypeName, so this fixed name stays for the row's
            // life.
            TypeName = "Device";
            Update(rec);
        }

        public void Update(RecordInstBase rec)
        {
            // Instance rows keep RecDev null; device rows keep RecInst null.
            RecInst = rec;
            GwSin = rec.GwSin;
            GwSa = rec.GwSa;
            DaliSa = rec.DaliSa;
            DaliRdn = rec.DaliRdn;
            // For instances Index is the record's own index, while the device overload fills the
            // same property with the instance count.
            Index = rec.Index;
            RecType = rec.Type;
            BusStatus = RowHelper.GetBusStatus(rec.Cnts);
            // Only types 0 to 4 get a localized name; any other value leaves TypeName unchanged,
            // which is null on the first call or the previous name after a refresh. For example,
            // RecType 3 selects the occupancy sensor key.
            switch (RecType)
            {
                case 0:
                    TypeName = Keys.Dali2.Instance.Name.GenericInput;
                    break;
                case 1:
                    TypeName = Keys.Dali2.Instance.Name.PushButtonInput;
                    break;
                case 2:
                    TypeName = Keys.Dali2.Instance.Name.AbsoluteInput;
                    break;
                case 3:
                    TypeName = Keys.Dali2.Instance.Name.OccupancySensor;
                    break;
                case 4:
                    TypeName = Keys.Dali2.Instance.Name.LightSensor;
                    break;
            }
        }

        public void Update(RecordDevice rec)
        {
            RecDev = rec;
            GwSin = rec.GwSin;
            GwSa = rec.GwSa;
            DaliSa = rec.DaliSa;
            DaliRdn = rec.DaliRdn;
            Index = rec.Instances;
            // Gtin and Uid use a different formatting helper from Fw, Hw and Ctrl, and Std has its
            // own, so the columns may render differently.
            Gtin = RowHelper.GetStringFromByteList(rec.Gtin);
            Uid = RowHelper.GetStringFromByteList(rec.Id);
            Fw = RowHelper.GetStringByteList(rec.Fw);
            Hw = RowHelper.GetStringByteList(rec.Hw);
            Std = RowHelper.GetStringStdList(rec.Std);
            Ctrl = RowHelper.GetStringByteList(rec.Ctrl);
            BusStatus = RowHelper.GetBusStatus(rec.Cnts);
        }

        /// <summary>
        /// Keys and IsDevice are set only in the constructors and never change afterwards.
        /// </summary>
        public string RowKey { get; }
        public string RowKeyPar { get; }
        public bool IsDevice { get; }
        private int _gwSin;
        public int GwSin
        {
            get => _gwSin;
            // Returning early when the value is unchanged keeps a refresh with identical data from
            // notifying bound views.
            set
            {
                if (_gwSin == value) return;
                _gwSin = value;
                OnPropertyChanged();
            }
        }

        private int _gwSa;
        public int GwSa
        {
            get => _gwSa;
            set
            {
                if (_gwSa == value) return;
                _gwSa = value;
                OnPropertyChanged();
            }
        }

        private int _daliSa;
        public int DaliSa
        {
            get => _daliSa;
            set
            {
                if (_daliSa == value) return;
                _daliSa = value;
                OnPropertyChanged();
            }
        }

        private int _daliRdn;
        public int DaliRdn
        {
            get => _daliRdn;
            set
            {
                if (_daliRdn == value) return;
                _daliRdn = value;
                OnPropertyChanged();
            }
        }

        private int _index;
        public int Index
        {
            get => _index;
            set
            {
                if (_index == value) return;
                _index = value;
                OnPropertyChanged();
            }
        }

        private int _recType;
        public int RecType
        {
            get => _recType;
            set
            {
                if (_recType == value) return;
                _recType = value;
                OnPropertyChanged();
            }
        }

        private string _typeName;
        public string TypeName
        {
            get => _typeName;
            set
            {
                // Ordinal comparison means a case-only change counts as a change, and two nulls
                // count as equal.
                if (string.Equals(_typeName, value, StringComparison.Ordinal)) return;
                _typeName = value;
                OnPropertyChanged();
            }
        }

        private int _busStatus;
        public int BusStatus
        {
            get => _busStatus;
            set
            {
                if (_busStatus == value) return;
                _busStatus = value;
                OnPropertyChanged();
            }
        }

        private string _busStatusTxt;
        public string BusStatusTxt
        {
            get => _busStatusTxt;
            set
            {
                if (string.Equals(_busStatusTxt, value, StringComparison.Ordinal)) return;
                _busStatusTxt = value;
                OnPropertyChanged();
            }
        }

        private string _gtin;
        public string Gtin
        {
            get => _gtin;
            set
            {
                if (string.Equals(_gtin, value, StringComparison.Ordinal)) return;
                _gtin = value;
                OnPropertyChanged();
            }
        }

        private string _uid;
        public string Uid
        {
            get => _uid;
            set
            {
                if (string.Equals(_uid, value, StringComparison.Ordinal)) return;
                _uid = value;
                OnPropertyChanged();
            }
        }

        private string _fw;
        public string Fw
        {
            get => _fw;
            set
            {
                if (string.Equals(_fw, value, StringComparison.Ordinal)) return;
                _fw = value;
                OnPropertyChanged();
            }
        }

        private string _hw;
        public string Hw
        {
            get => _hw;
            set
            {
                if (string.Equals(_hw, value, StringComparison.Ordinal)) return;
                _hw = value;
                OnPropertyChanged();
            }
        }

        private string _std;
        public string Std
        {
            get => _std;
            set
            {
                if (string.Equals(_std, value, StringComparison.Ordinal)) return;
                _std = value;
                OnPropertyChanged();
            }
        }

        private string _ctrl;
        public string Ctrl
        {
            get => _ctrl;
            set
            {
                if (string.Equals(_ctrl, value, StringComparison.Ordinal)) return;
                _ctrl = value;
                OnPropertyChanged();
            }
        }

        private RecordDevice _recDev;
        public RecordDevice RecDev
        {
            get => _recDev;
            set
            {
                // Uses object.Equals, so a refresh with the same record reference or an equal
                // record raises no notification.
                if (Equals(_recDev, value)) return;
                _recDev = value;
                OnPropertyChanged();
            }
        }

        private RecordInstBase _recInst;
        public RecordInstBase RecInst
        {
            get => _recInst;
            set
            {
                if (Equals(_recInst, value)) return;
                _recInst = value;
                OnPropertyChanged();
            }
        }

        #region Tooltip

        /// <summary>
        /// Read from Vm on each access; this row raises no change notification for these, so bound
        /// text updates only when the binding is re-read.
        /// </summary>
        public string GtinHeader => Vm.GtinHeader;
        public string FwHeader => Vm.FwHeader;
        public string IdHeader => Vm.IdHeader;
        public string HwHeader => Vm.HwHeader;
        public string StdHeader => Vm.StdHeader;
        public string CtrlHeader => Vm.CtrlHeader;
        public string GtinTooltip => Vm.GtinTooltip;
        public string FwTooltip => Vm.FwTooltip;
        public string IdTooltip => Vm.IdTooltip;
        public string HwTooltip => Vm.HwTooltip;
        public string StdTooltip => Vm.StdTooltip;
        public string CtrlTooltip => Vm.CtrlTooltip;
        #endregion
    }
}
