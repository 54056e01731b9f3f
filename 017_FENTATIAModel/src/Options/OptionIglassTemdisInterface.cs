using System;
using System.Collections.Generic;
using System.Globalization;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// What an input of a glass temperature-display panel shows when it works as the display
    /// interface: nothing (Opt_Off), one of the three temperatures (Opt_T1..Opt_T3) or a text.
    /// InitData fills the choices the editor lists; the selection starts at Opt_Off, which Reset
    /// puts back. Copying a signal's options copies the selection.
    /// </summary>
    [Serializable]
    public class OptionIglassTemdisInterface : Option
    {
        private TemdisInterfaceOptions _selected = TemdisInterfaceOptions.Opt_Off;

        public OptionIglassTemdisInterface() : base(OptionFamilies.Signal_TemdisInterfaceOptConsumeMode) { }

        public OptionIglassTemdisInterface(IElement owner) : base(OptionFamilies.Signal_TemdisInterfaceOptConsumeMode, owner) { }

        /// <summary>
        /// The choices with their display texts, in the order the editor lists them; empty until
        /// InitData.
        /// </summary>
        public Dictionary<TemdisInterfaceOptions, string> DicTemdisInterfacesOptions { get; } =
            new Dictionary<TemdisInterfaceOptions, string>();

        public TemdisInterfaceOptions SelectedTemdisInterfacesOptions
        {
            get { return _selected; }
            set
            {
                if (!Enum.IsDefined(typeof(TemdisInterfaceOptions), value))
                    throw new ArgumentOutOfRangeException(nameof(value), value, "Not a display interface choice");
                if (_selected == value)
                    return;
                _selected = value;
                OnPropertyChanged(nameof(SelectedTemdisInterfacesOptions));
            }
        }

        /// <summary>
        /// (Re)builds the choices in the current language. The selection is kept.
        /// </summary>
        public void InitData()
        {
            DicTemdisInterfacesOptions.Clear();
            DicTemdisInterfacesOptions.Add(TemdisInterfaceOptions.Opt_Off, ModelLabels.Off.Localize());
            DicTemdisInterfacesOptions.Add(TemdisInterfaceOptions.Opt_T1, ModelLabels.T1.Localize());
            DicTemdisInterfacesOptions.Add(TemdisInterfaceOptions.Opt_T2, ModelLabels.T2.Localize());
            DicTemdisInterfacesOptions.Add(TemdisInterfaceOptions.Opt_T3, ModelLabels.T3.Localize());
            DicTemdisInterfacesOptions.Add(TemdisInterfaceOptions.Opt_Text, ModelLabels.Text.Localize());
        }

        public override void Reset()
        {
            SelectedTemdisInterfacesOptions = TemdisInterfaceOptions.Opt_Off;
        }

        public override string GetAsTag()
        {
            return InternalSerializationHelper.GetAsTag(OptionFamily, ((int)SelectedTemdisInterfacesOptions).ToString(CultureInfo.InvariantCulture));
        }
    }
}
