using System;
using System.Collections.Generic;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// An exclusive selection whose choices carry a value: SelectedValue is the value of the
    /// selected choice (default(T) while nothing is selected).
    /// </summary>
    [Serializable]
    public class OptionExclusiveSelectionValued<T> : OptionExclusiveSelection
    {
        private readonly List<T> _values = new List<T>();

        public OptionExclusiveSelectionValued() { }

        public OptionExclusiveSelectionValued(IElement owner, OptionFamilies optFamily) : base(owner, optFamily) { }

        /// <summary>
        /// Adds a choice at the end of the list.
        /// </summary>
        public void AddOption(T value, string displayName, string tooltip = null)
        {
            _values.Add(value);
            Options.Add(new Selectable<T>(value, displayName, tooltip));
        }

        public T SelectedValue => SelectedIndex < 0 ? default(T) : _values[SelectedIndex];
    }

    /// <summary>
    /// A choice of a valued exclusive selection, with the value it stands for.
    /// </summary>
    public class Selectable<T> : OptionExclusiveSelection.ExclusiveSelectionItem
    {
        public Selectable(T optionValue, string optionDisplayName, string optionDisplayTooltip = null)
            : base(optionDisplayName, optionDisplayTooltip)
        {
            OptionValue = optionValue;
        }

        public T OptionValue { get; private set; }
    }
}
