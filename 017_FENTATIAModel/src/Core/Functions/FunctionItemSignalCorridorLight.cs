/*
 * Extends a signal function item with two integer range options, a level and a color setting,
 * which are created from the factory for the owning function and cleared along with the base state
 * on Reset. Their properties raise a change notification only when a different option object is
 * assigned.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Parameters;
using FENTATIA.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    [System.Serializable]
    public class FunctionItemSignalCorridorLight : FunctionItemSignal
    {
        private OptionRangeValued<int> _levelSet;
        private OptionRangeValued<int> _colorSet;

        public FunctionItemSignalCorridorLight(Interfaces.IFunction fun, int ordinalCounter, string name):base(fun, ordinalCounter, name)
        {
            // Both options come from the SingleRangeInt family; the as cast yields null if the
            // factory returns another type, and Reset would then throw.
            _levelSet = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _colorSet = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
        }


        public override void Reset()
        {
            base.Reset();
            _levelSet.Reset();
            _colorSet.Reset();
        }


        public OptionRangeValued<int> LevelSet
        {
            get { return _levelSet; }

            set
            {
                if (_levelSet != value)
                {
                    _levelSet = value;
                    OnPropertyChanged("LevelSet");
                }
            }
        }

        public OptionRangeValued<int> ColorSet
        {
            get { return _colorSet; }
            set
            {
                if (_colorSet != value)
                {
                    _colorSet = value;
                    OnPropertyChanged("ColorSet");
                }
            }
        }

    }
}
