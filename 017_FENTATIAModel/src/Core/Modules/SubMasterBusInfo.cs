using System;
using System.ComponentModel;

namespace FENTATIA.Model.Core.Modules
{
    /// <summary>
    /// The settings of the bus a submaster drives (LoRa, wireless Dupline, ...); each kind of bus
    /// adds its own, and editors follow their changes.
    /// </summary>
    [Serializable]
    public class SubMasterBusInfo : INotifyPropertyChanged
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
