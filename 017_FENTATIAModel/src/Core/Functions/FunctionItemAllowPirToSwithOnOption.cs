/*
 * Wraps one boolean option object, AllowPirToSwitchOn, for a function item; Reset resets the base
 * state and then that option.
 */
using System;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    [Serializable]
    public class FunctionItemAllowPirToSwithOnOption : FunctionItemValued
    {
        private OptionRangeValued<bool> _allowPirToSwitchOn;

        protected override void OnUpdateFrom(FunctionItem fi)
        {
        }

        public FunctionItemAllowPirToSwithOnOption(Interfaces.IFunction fun, int ordinalCounter, string name) : base(fun, ordinalCounter, name)
        {
            // Built with the parameterless constructor, unlike options in other items that receive
            // the owning function and an option family.
            _allowPirToSwitchOn = new OptionRangeValued<bool>();
        }

        public override void UpdateErrors()
        {
        }

        public OptionRangeValued<bool> AllowPirToSwitchOn
        {
            get
            {
                return this._allowPirToSwitchOn;
            }

            set
            {
                // A notification is raised only when a different instance is assigned.
                if (this._allowPirToSwitchOn != value)
                {
                    this._allowPirToSwitchOn = value;
                    OnPropertyChanged("AllowPirToSwitchOn");
                }
            }
        }

        public override void Reset()
        {
            base.Reset();

            _allowPirToSwitchOn.Reset();
        }
    }
}
