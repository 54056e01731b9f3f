/*
 * Row for a bus readout: Index holds the passed count, Vbus is the raw voltage divided by 1000
 * (23500 becomes 23.5) and Ibus keeps the raw current value.
 */
using System;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.ModuleManager.Dali2
{
    public class RowBusViewModel : BaseViewModel
    {
        private int _index;
        private double _vbus;
        private double _ibus;
        public RowBusViewModel(int vbus, int ibus, int count)
        {
            Index = count;
            Vbus = vbus / 1000.0;
            Ibus = ibus;
        }
        public int Index { get => _index; set => SetProperty(ref _index, value); }
        public double Vbus { get => _vbus; set => SetProperty(ref _vbus, value); }
        public double Ibus { get => _ibus; set => SetProperty(ref _ibus, value); }
    }
}
