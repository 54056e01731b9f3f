/*
 * Notifies changes to its three settable strings, which include a name and a part number.
 */
using System.ComponentModel;

namespace FENTATIA.Model.Interfaces {
    public interface IName : INotifyPropertyChanged {
        string Name { get; set; }
        string TootTipText { get; set; }
        string PartNumber { get; set; }
    }
}
