/*
 * Bindable state for one installation group signal: the owning UcDaliModuleType8ViewModel, a group
 * index, an installation id, a display name with a fallback default and an image path. Each setter
 * raises PropertyChanged only when the value actually changes.
 */
using System;
using System.Windows;
using DevExpress.Mvvm;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Printing;
using DevExpress.XtraPrinting;
using FENTATIA.ObjectModel;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.DaliModuleType8Manager
{
    public class InstallationGroupSignalViewModel : BaseViewModel
    {
        /// <summary>
        /// Set once by the constructor through the private setter, so the group signal can reach
        /// its owning module view model.
        /// </summary>
        private UcDaliModuleType8ViewModel _ucDaliModuleType8Vm;
        private int _groupIndex;
        private int _installationId;
        private string _name;
        private string _defaultName;
        private string _imagePath;

        public InstallationGroupSignalViewModel(UcDaliModuleType8ViewModel ucDaliModuleType8Vm)
        {
            UcDaliModuleType8Vm = ucDaliModuleType8Vm;
        }

        public UcDaliModuleType8ViewModel UcDaliModuleType8Vm
        {
            get { return _ucDaliModuleType8Vm; }
            private set
            {
                if (Equals(_ucDaliModuleType8Vm, value)) return;
                _ucDaliModuleType8Vm = value;
                OnPropertyChanged("UcDaliModuleType8Vm");
            }
        }

        public int GroupIndex
        {
            get { return _groupIndex; }
            set
            {
                // Setting the same index again raises nothing, so bindings are not refreshed for a
                // repeated value.
                if (_groupIndex == value) return;
                _groupIndex = value;
                OnPropertyChanged("GroupIndex");
            }
        }

        public int InstallationId
        {
            get { return _installationId; }
            set
            {
                if (_installationId != value) 
                {
                    _installationId = value;
                    OnPropertyChanged("InstallationId");
                }
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                // The raw incoming value is compared. With Name already equal to DefaultName
                // "Group A", setting null passes this check, stores "Group A" again and raises
                // Name once more.
                if (_name!=value) 
                {
                    // Null or empty falls back to DefaultName, so DefaultName must be set before
                    // Name is cleared. A later DefaultName change does not rewrite a Name already
                    // stored.
                    if (string.IsNullOrEmpty(value))
                        _name = DefaultName;
                    else
                        _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        public string DefaultName
        {
            get { return _defaultName; }
            set
            {
                if (string.Equals(_defaultName, value, StringComparison.Ordinal)) return;
                _defaultName = value;
                OnPropertyChanged("DefaultName");
            }
        }

        public string ImagePath 
        {
            get { return _imagePath; }
            set
            {
                if (_imagePath!=value) 
                {
                    _imagePath = value;
                    OnPropertyChanged("ImagePath");
                }
            }
        }
    }
}
