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
    /// What an input of a glass dimmer panel does when it works as a dimmer interface: which of the
    /// four dimmer interfaces it drives (starts at Dimmer_Interface_1) and what a press sends
    /// (starts at Opt_Off: nothing, a scene, toggle off/scene 1 or full level). InitData fills the
    /// choices the editor lists; Reset puts both selections back.
    /// </summary>
    [Serializable]
    public class OptionIglassDimmerInterface : Option
    {
        private DimmerInterfaceOptions _selectedInterface = DimmerInterfaceOptions.Dimmer_Interface_1;
        private DimmerInterfaceOptions _selectedOption = DimmerInterfaceOptions.Opt_Off;

        public OptionIglassDimmerInterface() : base(OptionFamilies.Signal_DimmerInterfaceOptConsumeMode) { }

        public OptionIglassDimmerInterface(IElement owner) : base(OptionFamilies.Signal_DimmerInterfaceOptConsumeMode, owner) { }

        /// <summary>
        /// The dimmer interfaces with their display texts; empty until InitData.
        /// </summary>
        public Dictionary<DimmerInterfaceOptions, string> DicDimmerInterfaces { get; } =
            new Dictionary<DimmerInterfaceOptions, string>();

        /// <summary>
        /// What a press can send, with the display texts; empty until InitData.
        /// </summary>
        public Dictionary<DimmerInterfaceOptions, string> DicDimmerInterfacesOptions { get; } =
            new Dictionary<DimmerInterfaceOptions, string>();

        public DimmerInterfaceOptions SelectedDimmerInterfaces
        {
            get { return _selectedInterface; }
            set
            {
                if (_selectedInterface == value)
                    return;
                _selectedInterface = value;
                OnPropertyChanged(nameof(SelectedDimmerInterfaces));
            }
        }

        public DimmerInterfaceOptions SelectedDimmerInterfacesOptions
        {
            get { return _selectedOption; }
            set
            {
                if (_selectedOption == value)
                    return;
                _selectedOption = value;
                OnPropertyChanged(nameof(SelectedDimmerInterfacesOptions));
            }
        }

        /// <summary>
        /// (Re)builds the choices in the current language. The selections are kept.
        /// </summary>
        public void InitData()
        {
            DicDimmerInterfaces.Clear();
            DicDimmerInterfaces.Add(DimmerInterfaceOptions.Dimmer_Interface_1, ModelLabels.DimmerInterface1.Localize());
            DicDimmerInterfaces.Add(DimmerInterfaceOptions.Dimmer_Interface_2, ModelLabels.DimmerInterface2.Localize());
            DicDimmerInterfaces.Add(DimmerInterfaceOptions.Dimmer_Interface_3, ModelLabels.DimmerInterface3.Localize());
            DicDimmerInterfaces.Add(DimmerInterfaceOptions.Dimmer_Interface_4, ModelLabels.DimmerInterface4.Localize());
            DicDimmerInterfacesOptions.Clear();
            DicDimmerInterfacesOptions.Add(DimmerInterfaceOptions.Opt_Off, ModelLabels.Off.Localize());
            DicDimmerInterfacesOptions.Add(DimmerInterfaceOptions.Opt_S1, ModelLabels.S1.Localize());
            DicDimmerInterfacesOptions.Add(DimmerInterfaceOptions.Opt_ToggleOffS1, ModelLabels.ToggleOffS1.Localize());
            DicDimmerInterfacesOptions.Add(DimmerInterfaceOptions.Opt_S2, ModelLabels.S2.Localize());
            DicDimmerInterfacesOptions.Add(DimmerInterfaceOptions.Opt_S3, ModelLabels.S3.Localize());
            DicDimmerInterfacesOptions.Add(DimmerInterfaceOptions.Opt_S4, ModelLabels.S4.Localize());
            DicDimmerInterfacesOptions.Add(DimmerInterfaceOptions.Opt_S5, ModelLabels.S5.Localize());
            DicDimmerInterfacesOptions.Add(DimmerInterfaceOptions.Opt_FullPercentage, ModelLabels.FullPercentage.Localize());
        }

        public override void Reset()
        {
            SelectedDimmerInterfaces = DimmerInterfaceOptions.Dimmer_Interface_1;
            SelectedDimmerInterfacesOptions = DimmerInterfaceOptions.Opt_Off;
        }

        public override string GetAsTag()
        {
            return InternalSerializationHelper.GetAsTag(OptionFamily, ((int)SelectedDimmerInterfaces).ToString(CultureInfo.InvariantCulture));
        }
    }
}
