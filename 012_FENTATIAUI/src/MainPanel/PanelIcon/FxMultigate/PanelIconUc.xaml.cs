/*
 * Holds a view model for a status panel that shows four groups of icons, one group per formula,
 * each group with on/off, invalid, force-off and force-on indicators. The constructor resolves the
 * element into a multigate function model and builds all sixteen IconItem instances up front. It
 * then derives the visibility of formulas 2 to 4 from the model's enable flags. OnReload re-reads
 * both the enable flags and the live status flags and copies each status bit into the matching
 * icon's Bit. Icons of a formula that is not enabled are cleared to false. When the element does
 * not resolve to a multigate model, both refresh methods return at once.
 */
namespace FENTATIA.UI.MainPanel.PanelIcon.FxMultigate
{
    using FENTATIA.Model.Core;
    using FENTATIA.Model.Core.Functions;
    using FENTATIA.Model.Core.Functions.v2;
    using FENTATIA.ObjectModel.OptionModels.Functions.FnMultigate;
    using static FENTATIA.Localization.Keys.Function.Multigate;

    public partial class PanelIconUc
    {
        public PanelIconUc()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// The element is handed to the base class; this class keeps only the resolved function model
    /// and the icon and visibility state built from it.
    /// </summary>
    public class PanelIconUcViewModel : PanelIconBaseViewModel
    {
        /// <summary>
        /// Source of both the enable flags (Flags.Content.Value) and the live status flags
        /// (Status.Flags.CurrentValue); null when the element is not a multigate function.
        /// </summary>
        private FnMultigate _FxModel;
        /// <summary>
        /// Four icons per formula, numbered 1 to 4; each is read from its own bit of the status
        /// flag word.
        /// </summary>
        private IconItem onOff1;
        private IconItem invalid1;
        private IconItem forceOff1;
        private IconItem forceOn1;
        private IconItem onOff2;
        private IconItem invalid2;
        private IconItem forceOff2;
        private IconItem forceOn2;
        private IconItem onOff3;
        private IconItem invalid3;
        private IconItem forceOff3;
        private IconItem forceOn3;
        private IconItem onOff4;
        private IconItem invalid4;
        private IconItem forceOff4;
        private IconItem forceOn4;
        /// <summary>
        /// Formula 1 has no visibility field; its icons are not gated by an enable flag anywhere in
        /// this class.
        /// </summary>
        private bool formula2Visibility;
        private bool formula3Visibility;
        private bool formula4Visibility;

        /// <summary>
        /// All icons are created before RefreshVisibility runs, whatever _FxModel turns out to be,
        /// so every icon property is non-null from the start.
        /// </summary>
        public PanelIconUcViewModel(IElement iEle) : base(iEle)
        {
            // The `as` cast leaves _FxModel null when the returned function is not an FnMultigate;
            // OnReload and RefreshVisibility then return early, and the icons keep the state the
            // constructor gave them.
            this._FxModel = FunHelper.GetAsPredefinedFunction(iEle as IFunction) as FnMultigate;

            // The on/off icons take two image paths, the flag string and a localized text; the
            // other three kinds take one image path and the flag string.
            this.OnOff1 = new IconItem(
                                       "MainPanel/Functions/Status/Generali/OnRun.svg",
                                       "MainPanel/Functions/Status/Generali/OffStop.svg",
                                       MultigateEnum.GetFlagString((int)MultigateEnum.FlagEnum.OnOff1),
                                       LiveIcon._1Off.Localize());

            // Every invalid icon uses the same input-signal-error image and differs only by the
            // flag string of its formula.
            this.Invalid1 = new IconItem(
                                         "MainPanel/Functions/Status/Math/InputSignalError.svg",
                                         MultigateEnum.GetFlagString((int)MultigateEnum.FlagEnum.Invalid1));

            this.ForceOff1 = new IconItem(
                                          "MainPanel/Functions/Status/Generali/StatusForceOff.svg",
                                          MultigateEnum.GetFlagString((int)MultigateEnum.FlagEnum.ForceOff1));

            this.ForceOn1 = new IconItem(
                                         "MainPanel/Functions/Status/Generali/StatusForceOn.svg",
                                         MultigateEnum.GetFlagString((int)MultigateEnum.FlagEnum.ForceOn1));

            // Group 2 repeats group 1 with the formula-2 flags; it is built even when F2 is not
            // enabled, so bindings always find an object.
            this.OnOff2 = new IconItem(
                                       "MainPanel/Functions/Status/Generali/OnRun.svg",
                                       "MainPanel/Functions/Status/Generali/OffStop.svg",
                                       MultigateEnum.GetFlagString((int)MultigateEnum.FlagEnum.OnOff2),
                                       LiveIcon._2Off.Localize());

            this.Invalid2 = new IconItem(
                                         "MainPanel/Functions/Status/Math/InputSignalError.svg",
                                         MultigateEnum.GetFlagString((int)MultigateEnum.FlagEnum.Invalid2));

            this.ForceOff2 = new IconItem(
                                          "MainPanel/Functions/Status/Generali/StatusForceOff.svg",
                                          MultigateEnum.GetFlagString((int)MultigateEnum.FlagEnum.ForceOff2));

            this.ForceOn2 = new IconItem(
                                         "MainPanel/Functions/Status/Generali/StatusForceOn.svg",
                                         MultigateEnum.GetFlagString((int)MultigateEnum.FlagEnum.ForceOn2));

            // Group 3 follows the same pattern with the formula-3 flags and localized text.
            this.OnOff3 = new IconItem(
                                       "MainPanel/Functions/Status/Generali/OnRun.svg",
                                       "MainPanel/Functions/Status/Generali/OffStop.svg",
                                       MultigateEnum.GetFlagString((int)MultigateEnum.FlagEnum.OnOff3),
                                       LiveIcon._3Off.Localize());

            this.Invalid3 = new IconItem(
                                         "MainPanel/Functions/Status/Math/InputSignalError.svg",
                                         MultigateEnum.GetFlagString((int)MultigateEnum.FlagEnum.Invalid3));

            this.ForceOff3 = new IconItem(
                                          "MainPanel/Functions/Status/Generali/StatusForceOff.svg",
                                          MultigateEnum.GetFlagString((int)MultigateEnum.FlagEnum.ForceOff3));

            this.ForceOn3 = new IconItem(
                                         "MainPanel/Functions/Status/Generali/StatusForceOn.svg",
                                         MultigateEnum.GetFlagString((int)MultigateEnum.FlagEnum.ForceOn3));

            // Group 4 follows the same pattern with the formula-4 flags and localized text.
            this.OnOff4 = new IconItem(
                                       "MainPanel/Functions/Status/Generali/OnRun.svg",
                                       "MainPanel/Functions/Status/Generali/OffStop.svg",
                                       MultigateEnum.GetFlagString((int)MultigateEnum.FlagEnum.OnOff4),
                                       LiveIcon._4Off.Localize());

            this.Invalid4 = new IconItem(
                                         "MainPanel/Functions/Status/Math/InputSignalError.svg",
                                         MultigateEnum.GetFlagString((int)MultigateEnum.FlagEnum.Invalid4));

            this.ForceOff4 = new IconItem(
                                          "MainPanel/Functions/Status/Generali/StatusForceOff.svg",
                                          MultigateEnum.GetFlagString((int)MultigateEnum.FlagEnum.ForceOff4));

            this.ForceOn4 = new IconItem(
                                         "MainPanel/Functions/Status/Generali/StatusForceOn.svg",
                                         MultigateEnum.GetFlagString((int)MultigateEnum.FlagEnum.ForceOn4));

            // Sets the three visibility flags before the first reload, so hidden formulas start
            // hidden.
            this.RefreshVisibility();
        }

        /// <summary>
        /// Re-reads the model on each reload: the visibility first, then the per-icon bits. Nothing
        /// is cached between calls.
        /// </summary>
        protected override void OnReload()
        {
            // Without a model there are no flags to read. The icons and visibility keep their
            // previous values.
            if (this._FxModel is null)
            {
                return;
            }

            // Called again here so that a change to the enable flags after construction also
            // updates which formula groups are shown.
            this.RefreshVisibility();

            // The enable word and the status word are cast to two different flag enums; HasFlag is
            // true only when every bit of the tested member is set in the value.
            MultigateEnum.FlagEnable f = (MultigateEnum.FlagEnable)this._FxModel.Flags.Content.Value;
            // The status word holds all sixteen indicator bits; each icon below reads exactly one
            // member of it.
            MultigateEnum.FlagEnum s = (MultigateEnum.FlagEnum)this._FxModel.Status.Flags.CurrentValue;

            // Group 1 is copied with no enable check, so its icons follow the status bits whatever
            // the enable flags say.
            this.OnOff1.Bit = s.HasFlag(MultigateEnum.FlagEnum.OnOff1);
            this.Invalid1.Bit = s.HasFlag(MultigateEnum.FlagEnum.Invalid1);
            this.ForceOff1.Bit = s.HasFlag(MultigateEnum.FlagEnum.ForceOff1);
            this.ForceOn1.Bit = s.HasFlag(MultigateEnum.FlagEnum.ForceOn1);

            // Example: with F2 and F4 enabled but not F3, groups 2 and 4 copy their status bits,
            // while group 3 is set to false even if its status bits are set, and
            // Formula3Visibility is false.
            if (f.HasFlag(MultigateEnum.FlagEnable.F2))
            {
                this.OnOff2.Bit = s.HasFlag(MultigateEnum.FlagEnum.OnOff2);
                this.Invalid2.Bit = s.HasFlag(MultigateEnum.FlagEnum.Invalid2);
                this.ForceOff2.Bit = s.HasFlag(MultigateEnum.FlagEnum.ForceOff2);
                this.ForceOn2.Bit = s.HasFlag(MultigateEnum.FlagEnum.ForceOn2);
            }
            else
            {
                // Clearing the bits, rather than leaving them, stops a formula disabled after an
                // earlier reload from keeping its last lit indicators while hidden.
                this.OnOff2.Bit = false;
                this.Invalid2.Bit = false;
                this.ForceOff2.Bit = false;
                this.ForceOn2.Bit = false;
            }

            // Same gating as formula 2, keyed on F3.
            if (f.HasFlag(MultigateEnum.FlagEnable.F3))
            {
                this.OnOff3.Bit = s.HasFlag(MultigateEnum.FlagEnum.OnOff3);
                this.Invalid3.Bit = s.HasFlag(MultigateEnum.FlagEnum.Invalid3);
                this.ForceOff3.Bit = s.HasFlag(MultigateEnum.FlagEnum.ForceOff3);
                this.ForceOn3.Bit = s.HasFlag(MultigateEnum.FlagEnum.ForceOn3);
            }
            else
            {
                this.OnOff3.Bit = false;
                this.Invalid3.Bit = false;
                this.ForceOff3.Bit = false;
                this.ForceOn3.Bit = false;
            }

            // Same gating as formula 2, keyed on F4.
            if (f.HasFlag(MultigateEnum.FlagEnable.F4))
            {
                this.OnOff4.Bit = s.HasFlag(MultigateEnum.FlagEnum.OnOff4);
                this.Invalid4.Bit = s.HasFlag(MultigateEnum.FlagEnum.Invalid4);
                this.ForceOff4.Bit = s.HasFlag(MultigateEnum.FlagEnum.ForceOff4);
                this.ForceOn4.Bit = s.HasFlag(MultigateEnum.FlagEnum.ForceOn4);
            }
            else
            {
                this.OnOff4.Bit = false;
                this.Invalid4.Bit = false;
                this.ForceOff4.Bit = false;
                this.ForceOn4.Bit = false;
            }
        }

        /// <summary>
        /// Maps each enable bit F2, F3 and F4 to one boolean visibility property; there is no
        /// property for formula 1.
        /// </summary>
        private void RefreshVisibility()
        {
            // Guard shared with OnReload; with no model the visibility flags stay at their default
            // of false.
            if (this._FxModel is null)
            {
                return;
            }

            MultigateEnum.FlagEnable f = (MultigateEnum.FlagEnable)this._FxModel.Flags.Content.Value;

            // Each assignment goes through a setter that raises a change only when the value
            // differs, so repeated reloads with unchanged flags send no notifications.
            this.Formula2Visibility = f.HasFlag(MultigateEnum.FlagEnable.F2);
            this.Formula3Visibility = f.HasFlag(MultigateEnum.FlagEnable.F3);
            this.Formula4Visibility = f.HasFlag(MultigateEnum.FlagEnable.F4);
        }

        /// <summary>
        /// The icon properties are assigned only in the constructor; later updates go through each
        /// item's Bit and do not replace the instance.
        /// </summary>
        public IconItem OnOff1
        {
            get => this.onOff1;
            set
            {
                // The static Equals returns true when both are null or when the instances' Equals
                // says so; no notification is raised for an equal value.
                if (Equals(this.onOff1, value))
                {
                    return;
                }

                this.onOff1 = value;
                // The field is stored before the notification is raised, so a listener that reads
                // the property sees the new item.
                this.OnPropertyChanged(nameof(this.OnOff1));
            }
        }

        public IconItem Invalid1
        {
            get => this.invalid1;
            set
            {
                if (Equals(this.invalid1, value))
                {
                    return;
                }

                this.invalid1 = value;
                this.OnPropertyChanged(nameof(this.Invalid1));
            }
        }

        public IconItem ForceOff1
        {
            get => this.forceOff1;
            set
            {
                if (Equals(this.forceOff1, value))
                {
                    return;
                }

                this.forceOff1 = value;
                this.OnPropertyChanged(nameof(this.ForceOff1));
            }
        }

        public IconItem ForceOn1
        {
            get => this.forceOn1;
            set
            {
                if (Equals(this.forceOn1, value))
                {
                    return;
                }

                this.forceOn1 = value;
                this.OnPropertyChanged(nameof(this.ForceOn1));
            }
        }

        /// <summary>
        /// Group 2 properties; OnReload sets their Bit to false whenever F2 is not in the enable
        /// flags.
        /// </summary>
        public IconItem OnOff2
        {
            get => this.onOff2;
            set
            {
                if (Equals(this.onOff2, value))
                {
                    return;
                }

                this.onOff2 = value;
                this.OnPropertyChanged(nameof(this.OnOff2));
            }
        }

        public IconItem Invalid2
        {
            get => this.invalid2;
            set
            {
                if (Equals(this.invalid2, value))
                {
                    return;
                }

                this.invalid2 = value;
                this.OnPropertyChanged(nameof(this.Invalid2));
            }
        }

        public IconItem ForceOff2
        {
            get => this.forceOff2;
            set
            {
                if (Equals(this.forceOff2, value))
                {
                    return;
                }

                this.forceOff2 = value;
                this.OnPropertyChanged(nameof(this.ForceOff2));
            }
        }

        public IconItem ForceOn2
        {
            get => this.forceOn2;
            set
            {
                if (Equals(this.forceOn2, value))
                {
                    return;
                }

                this.forceOn2 = value;
                this.OnPropertyChanged(nameof(this.ForceOn2));
            }
        }

        /// <summary>
        /// Group 3 properties; gated by F3 in OnReload the same way.
        /// </summary>
        public IconItem OnOff3
        {
            get => this.onOff3;
            set
            {
                if (Equals(this.onOff3, value))
                {
                    return;
                }

                this.onOff3 = value;
                this.OnPropertyChanged(nameof(this.OnOff3));
            }
        }

        public IconItem Invalid3
        {
            get => this.invalid3;
            set
            {
                if (Equals(this.invalid3, value))
                {
                    return;
                }

                this.invalid3 = value;
                this.OnPropertyChanged(nameof(this.Invalid3));
            }
        }

        public IconItem ForceOff3
        {
            get => this.forceOff3;
            set
            {
                if (Equals(this.forceOff3, value))
                {
                    return;
                }

                this.forceOff3 = value;
                this.OnPropertyChanged(nameof(this.ForceOff3));
            }
        }

        public IconItem ForceOn3
        {
            get => this.forceOn3;
            set
            {
                if (Equals(this.forceOn3, value))
                {
                    return;
                }

                this.forceOn3 = value;
                this.OnPropertyChanged(nameof(this.ForceOn3));
            }
        }

        /// <summary>
        /// Group 4 properties; gated by F4 in OnReload the same way.
        /// </summary>
        public IconItem OnOff4
        {
            get => this.onOff4;
            set
            {
                if (Equals(this.onOff4, value))
                {
                    return;
                }

                this.onOff4 = value;
                this.OnPropertyChanged(nameof(this.OnOff4));
            }
        }

        public IconItem Invalid4
        {
            get => this.invalid4;
            set
            {
                if (Equals(this.invalid4, value))
                {
                    return;
                }

                this.invalid4 = value;
                this.OnPropertyChanged(nameof(this.Invalid4));
            }
        }

        public IconItem ForceOff4
        {
            get => this.forceOff4;
            set
            {
                if (Equals(this.forceOff4, value))
                {
                    return;
                }

                this.forceOff4 = value;
                this.OnPropertyChanged(nameof(this.ForceOff4));
            }
        }

        public IconItem ForceOn4
        {
            get => this.forceOn4;
            set
            {
                if (Equals(this.forceOn4, value))
                {
                    return;
                }

                this.forceOn4 = value;
                this.OnPropertyChanged(nameof(this.ForceOn4));
            }
        }

        /// <summary>
        /// True only when F2 is set in the model's enable flags; written by RefreshVisibility.
        /// </summary>
        public bool Formula2Visibility
        {
            get => this.formula2Visibility;
            set
            {
                // The plain boolean comparison skips assignment and notification when the value is
                // the same.
                if (this.formula2Visibility == value)
                {
                    return;
                }

                this.formula2Visibility = value;
                this.OnPropertyChanged(nameof(this.Formula2Visibility));
            }
        }

        /// <summary>
        /// True only when F3 is set in the model's enable flags.
        /// </summary>
        public bool Formula3Visibility
        {
            get => this.formula3Visibility;
            set
            {
                if (this.formula3Visibility == value)
                {
                    return;
                }

                this.formula3Visibility = value;
                this.OnPropertyChanged(nameof(this.Formula3Visibility));
            }
        }

        /// <summary>
        /// True only when F4 is set in the model's enable flags.
        /// </summary>
        public bool Formula4Visibility
        {
            get => this.formula4Visibility;
            set
            {
                if (this.formula4Visibility == value)
                {
                    return;
                }

                this.formula4Visibility = value;
                this.OnPropertyChanged(nameof(this.Formula4Visibility));
            }
        }
    }
}
