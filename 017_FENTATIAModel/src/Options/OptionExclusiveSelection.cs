using System;
using System.Collections.Generic;
using System.Globalization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// An option offering a list of choices of which exactly one is selected (a signal's work
    /// mode, normal or inverted, a rotation direction). The first index selected is recorded as
    /// the default and Reset goes back to it. An index outside the list is ignored, so the
    /// selection always names an existing choice once there is one.
    /// </summary>
    [Serializable]
    public abstract class OptionExclusiveSelection : Option
    {
        private int _defaultIndex = -1;
        private int _selectedIndex = -1;

        protected OptionExclusiveSelection() : base(OptionFamilies.Undefined)
        {
            Options = new List<ExclusiveSelectionItem>();
        }

        protected OptionExclusiveSelection(IElement owner, OptionFamilies optFamily) : base(optFamily, owner)
        {
            Options = new List<ExclusiveSelectionItem>();
        }

        /// <summary>
        /// The choices, in the order the editors show them.
        /// </summary>
        public IList<ExclusiveSelectionItem> Options { get; private set; }

        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (value < 0 || value >= Options.Count)
                    return;

                if (_defaultIndex < 0)
                    _defaultIndex = value;

                if (_selectedIndex == value)
                    return;

                _selectedIndex = value;
                OnPropertyChanged(nameof(SelectedIndex));
            }
        }

        public override void Reset()
        {
            if (_defaultIndex >= 0)
                SelectedIndex = _defaultIndex;
        }

        public override string GetAsTag()
        {
            return InternalSerializationHelper.GetAsTag(OptionFamily, _selectedIndex.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// One choice: its label and tooltip as the editors show them.
        /// </summary>
        [Serializable]
        public class ExclusiveSelectionItem
        {
            public ExclusiveSelectionItem(string optionDisplayName, string optionDisplayTooltip = null)
            {
                OptionDisplayName = optionDisplayName;
                OptionDisplayTooltip = optionDisplayTooltip ?? optionDisplayName;
            }

            public string OptionDisplayName { get; private set; }

            public string OptionDisplayTooltip { get; private set; }
        }
    }
}
