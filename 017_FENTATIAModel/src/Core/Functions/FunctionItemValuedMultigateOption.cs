/*
 * Holds six boolean option objects for a multi-gate function item, one per gate type: and, or,
 * not, xor, nand and nor. The constructor creates each with the parameterless constructor, and
 * Reset resets the base state and then every one of the six. Property setters swap the whole
 * option object and notify only when a different instance is assigned. Nothing here makes the
 * gates exclusive.
 */
using System;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    [Serializable]
    public class FunctionItemValuedMultigateOption : FunctionItemValued
    {
        /// <summary>
        /// The fields are declared in a different order from the constructor and Reset, which has
        /// no effect since each is handled separately.
        /// </summary>
        private OptionRangeValued<bool> _and;
        private OptionRangeValued<bool> _not;
        private OptionRangeValued<bool> _or;
        private OptionRangeValued<bool> _xor;
        private OptionRangeValued<bool> _nand;
        private OptionRangeValued<bool> _nor;

        protected override void OnUpdateFrom(FunctionItem fi)
        {
        }

        public FunctionItemValuedMultigateOption(Interfaces.IFunction fun, int ordinalCounter, string name) : base(fun, ordinalCounter, name)
        {
            // Unlike some other items, these options get no owning function or option family.
            _and = new OptionRangeValued<bool>();
            _or = new OptionRangeValued<bool>();
            _not = new OptionRangeValued<bool>();
            _nand = new OptionRangeValued<bool>();
            _nor = new OptionRangeValued<bool>();
            _xor = new OptionRangeValued<bool>();
        }

        public override void Reset()
        {
            base.Reset();

            // Each option's own Reset runs on the instance currently held, including one assigned
            // through a setter.
            _and.Reset();
            _or.Reset();
            _not.Reset();
            _nand.Reset();
            _nor.Reset();
            _xor.Reset();
        }

        public override void UpdateErrors()
        {
        }
        public OptionRangeValued<bool> And
        {
            get
            {
                return this._and;
            }

            set
            {
                // Replacing the instance raises a notification named after the property. Changing
                // a value inside the held option does not go through this setter.
                if (this._and != value)
                {
                    this._and = value;
                    OnPropertyChanged("And");
                }
            }
        }

        public OptionRangeValued<bool> Not
        {
            get
            {
                return this._not;
            }

            set
            {
                if (this._not != value)
                {
                    this._not = value;
                    OnPropertyChanged("Not");
                }
            }
        }

        public OptionRangeValued<bool> Or
        {
            get
            {
                return this._or;
            }

            set
            {
                if (this._or != value)
                {
                    this._or = value;
                    OnPropertyChanged("Or");
                }
            }
        }

        public OptionRangeValued<bool> Xor
        {
            get
            {
                return this._xor;
            }

            set
            {
                // The same replace-and-notify rule applies as for the other gates.
                if (this._xor != value)
                {
                    this._xor = value;
                    OnPropertyChanged("Xor");
                }
            }
        }

        public OptionRangeValued<bool> Nand
        {
            get
            {
                return this._nand;
            }

            set
            {
                if (this._nand != value)
                {
                    this._nand = value;
                    OnPropertyChanged("Nand");
                }
            }
        }

        public OptionRangeValued<bool> Nor
        {
            get
            {
                return this._nor;
            }

            set
            {
                if (this._nor != value)
                {
                    this._nor = value;
                    OnPropertyChanged("Nor");
                }
            }
        }
    }
}
