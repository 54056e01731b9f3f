/*
 * One selectable address row in the add-device flyout. It holds a fixed index and display name,
 * and reports each selection change to its owning AddDeviceVm so the flyout refreshes.
 */
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.ModuleManager.Dali2.FlyOut.AddDevice
{
    public class DeviceVm : BaseViewModel
    {
        private readonly AddDeviceVm _vm;

        public DeviceVm(int index, AddDeviceVm vm)
        {
            _vm = vm;
            Index0 = index;
            Name = $"Control device {Index0}";
        }

        private bool _selected;

        public bool Selected
        {
            get { return _selected; }
            set
            {
                if (_selected == value) return;
                _selected = value;
                OnPropertyChanged();
                // Runs only on an actual change, so a range selection calls UpdateMsg once per row
                // it newly selects.
                _vm.UpdateMsg();
            }
        }

        public int Index0 { get; }
        public string Name { get; }
    }
}
