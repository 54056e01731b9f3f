/*
 * Turns the math function's status flags into icon items for up to four formulas, F1 through F4,
 * each with a valid, input-error, formula-error and forced indicator. The constructor resolves the
 * element to its predefined FnMath model and builds the sixteen IconItems, each with an icon path
 * and a label. OnReload reads two values from that model: an enable mask from its configured Flags
 * content and a live status word. It then sets each item's Bit. F1 is always evaluated, while F2
 * to F4 are evaluated only when their enable bit is set and are cleared otherwise.
 */
namespace FENTATIA.UI.MainPanel.PanelIcon.FxMath
{
    using FENTATIA.Assets;
    using FENTATIA.Model.Core;
    using FENTATIA.Model.Core.Functions;
    using FENTATIA.Model.Core.Functions.v2;
    using static FENTATIA.ObjectModel.OptionModels.Functions.FnMath.MathEnum;
    using static FENTATIA.Localization.Keys.Function;
    using static FENTATIA.Localization.Keys.Function.Math;
    using FENTATIA.ObjectModel.OptionModels.Functions.FnMath;


    public class PanelIconUcViewModel : PanelIconBaseViewModel
    {
        /// <summary>
        /// Null when the element is not an IFunction or does not resolve to an FnMath, since both
        /// casts use as; OnReload checks for this before reading it.
        /// </summary>
        private FnMath _FxModel;

        public PanelIconUcViewModel(IElement iEle) : base(iEle)
        {
            // Resolved once here. The items below do not depend on it, so construction completes
            // even when it is null.
            this._FxModel = FunHelper.GetAsPredefinedFunction(iEle as IFunction) as FnMath;

            // Valid has no flag of its own. Its label comes from a per-formula localization key,
            // and its Bit is derived in OnReload from the two error flags.
            this.F1Valid = new IconItem("MainPanel/Functions/Status/Generali/OnRun.svg", S1_1Valid.Localize());
            // Error1 pairs with the input-signal icon and Error2 with the calculation-error icon,
            // for all four formulas. OnReload uses the same pairing (ErrInput from Error1,
            // ErrFormula from Error2), so both places must change together.
            this.F1ErrInput = new IconItem("MainPanel/Functions/Status/Math/InputSignalError.svg", GetFlagString((int)FlagEnum.F1Error1));
            this.F1ErrFormula = new IconItem("MainPanel/Functions/Status/Math/CalculationError.svg", GetFlagString((int)FlagEnum.F1Error2));
            this.F1Forced = new IconItem("MainPanel/Functions/Status/Generali/StatusForceOn.svg", GetFlagString((int)FlagEnum.F1Forced));

            this.F2Valid = new IconItem("MainPanel/Functions/Status/Generali/OnRun.svg", S1_2Valid.Localize());
            this.F2ErrInput = new IconItem("MainPanel/Functions/Status/Math/InputSignalError.svg", GetFlagString((int)FlagEnum.F2Error1));
            this.F2ErrFormula = new IconItem("MainPanel/Functions/Status/Math/CalculationError.svg", GetFlagString((int)FlagEnum.F2Error2));
            this.F2Forced = new IconItem("MainPanel/Functions/Status/Generali/StatusForceOn.svg", GetFlagString((int)FlagEnum.F2Forced));

            this.F3Valid = new IconItem("MainPanel/Functions/Status/Generali/OnRun.svg", S1_3Valid.Localize());
            this.F3ErrInput = new IconItem("MainPanel/Functions/Status/Math/InputSignalError.svg", GetFlagString((int)FlagEnum.F3Error1));
            this.F3ErrFormula = new IconItem("MainPanel/Functions/Status/Math/CalculationError.svg", GetFlagString((int)FlagEnum.F3Error2));
            this.F3Forced = new IconItem("MainPanel/Functions/Status/Generali/StatusForceOn.svg", GetFlagString((int)FlagEnum.F3Forced));

            this.F4Valid = new IconItem("MainPanel/Functions/Status/Generali/OnRun.svg", S1_4Valid.Localize());
            this.F4ErrInput = new IconItem("MainPanel/Functions/Status/Math/InputSignalError.svg", GetFlagString((int)FlagEnum.F4Error1));
            this.F4ErrFormula = new IconItem("MainPanel/Functions/Status/Math/CalculationError.svg", GetFlagString((int)FlagEnum.F4Error2));
            this.F4Forced = new IconItem("MainPanel/Functions/Status/Generali/StatusForceOn.svg", GetFlagString((int)FlagEnum.F4Forced));
        }

        /// <summary>
        /// Requires the constructor to have run. With no model there is nothing to read, so it
        /// returns early and every Bit keeps whatever value it last had.
        /// </summary>
        protected override void OnReload()
        {
            if (this._FxModel == null)
            {
                return;
            }

            // There are two separate sources. The enable mask comes from the model's configured
            // Flags content and the status from Status.Flags.CurrentValue, and both are cast
            // directly to their enum types. A formula's enable state is therefore independent of
            // its live status bits.
            FlagEnable flagsEnable = (FlagEnable)this._FxModel.Flags.Content.Value;
            FlagEnum flags = (FlagEnum)this._FxModel.Status.Flags.CurrentValue;

            //F1
            this.F1Valid.Bit = !flags.HasFlag(FlagEnum.F1Error1) && !flags.HasFlag(FlagEnum.F1Error2);
            // F1 is not gated by the enable mask, so it is always evaluated. F1Valid is true only
            // when neither error flag is set. For example, with only F1Error1 set, F1Valid is
            // false and F1ErrInput is true. Forced is read independently, so F1Forced and F1Valid
            // can both be true.
            this.F1ErrInput.Bit = flags.HasFlag(FlagEnum.F1Error1);
            this.F1ErrFormula.Bit = flags.HasFlag(FlagEnum.F1Error2);
            this.F1Forced.Bit = flags.HasFlag(FlagEnum.F1Forced);

            // F2 to F4 use the same gate. When the enable bit is set, the four items mirror the
            // status flags. For example, F2Error2 set gives F2Valid false and F2ErrFormula true.
            if (flagsEnable.HasFlag(FlagEnable.F2Enable))
            {
                this.F2Valid.Bit = !flags.HasFlag(FlagEnum.F2Error1) && !flags.HasFlag(FlagEnum.F2Error2);
                this.F2ErrInput.Bit = flags.HasFlag(FlagEnum.F2Error1);
                this.F2ErrFormula.Bit = flags.HasFlag(FlagEnum.F2Error2);
                this.F2Forced.Bit = flags.HasFlag(FlagEnum.F2Forced);
            }
            else
            {
                // When the formula is disabled, all four items are set to false, including Valid.
                // A disabled formula therefore shows no indicator even if its error or forced bits
                // are set in the status word.
                this.F2Valid.Bit = false;
                this.F2ErrInput.Bit = false;
                this.F2ErrFormula.Bit = false;
                this.F2Forced.Bit = false;
            }
          
            // Same gate and mapping as F2, using F3Enable and the F3 status flags.
            if (flagsEnable.HasFlag(FlagEnable.F3Enable))
            {
                this.F3Valid.Bit = !flags.HasFlag(FlagEnum.F3Error1) && !flags.HasFlag(FlagEnum.F3Error2);
                this.F3ErrInput.Bit = flags.HasFlag(FlagEnum.F3Error1);
                this.F3ErrFormula.Bit = flags.HasFlag(FlagEnum.F3Error2);
                this.F3Forced.Bit = flags.HasFlag(FlagEnum.F3Forced);
            }
            else
            {
                this.F3Valid.Bit = false;
                this.F3ErrInput.Bit = false;
                this.F3ErrFormula.Bit = false;
                this.F3Forced.Bit = false;
            }

            // Same for F4: with F4Enable clear, every F4 item is cleared regardless of the F4
            // status bits.
            if (flagsEnable.HasFlag(FlagEnable.F4Enable))
            {
                this.F4Valid.Bit = !flags.HasFlag(FlagEnum.F4Error1) && !flags.HasFlag(FlagEnum.F4Error2);
                this.F4ErrInput.Bit = flags.HasFlag(FlagEnum.F4Error1);
                this.F4ErrFormula.Bit = flags.HasFlag(FlagEnum.F4Error2);
                this.F4Forced.Bit = flags.HasFlag(FlagEnum.F4Forced);
            }
            else
            {
                this.F4Valid.Bit = false;
                this.F4ErrInput.Bit = false;
                this.F4ErrFormula.Bit = false;
                this.F4Forced.Bit = false;
            }
            
        }

        #region property

        private IconItem f1Valid;

        /// <summary>
        /// Each property below follows the same pattern: object.Equals skips an equal value, so
        /// PropertyChanged fires only when a different item is stored.
        /// </summary>
        public IconItem F1Valid
        {
            get { return this.f1Valid; }
            set
            {
                // object.Equals(null, item) is false, so the constructor's first assignment always
                // notifies. Reassigning the same instance returns here without notifying.
                if (object.Equals(this.f1Valid, value))
                {
                    return;
                }

                this.f1Valid = value;
                OnPropertyChanged("F1Valid");
            }
        }

        private IconItem f1ErrInput;

        public IconItem F1ErrInput
        {
            get { return this.f1ErrInput; }
            set
            {
                if (object.Equals(this.f1ErrInput, value))
                {
                    return;
                }

                this.f1ErrInput = value;
                OnPropertyChanged("F1ErrInput");
            }
        }

        private IconItem f1ErrFormula;

        public IconItem F1ErrFormula
        {
            get { return this.f1ErrFormula; }
            set
            {
                if (object.Equals(this.f1ErrFormula, value))
                {
                    return;
                }

                this.f1ErrFormula = value;
                OnPropertyChanged("F1ErrFormula");
            }
        }

        private IconItem f1Forced;

        public IconItem F1Forced
        {
            get { return this.f1Forced; }
            set
            {
                if (object.Equals(this.f1Forced, value))
                {
                    return;
                }

                this.f1Forced = value;
                OnPropertyChanged("F1Forced");
            }
        }


        /// <summary>
        /// F2 properties. Like F1 they are assigned only in the constructor, while OnReload changes
        /// the Bit of the held item instead of replacing it.
        /// </summary>
        private IconItem f2Valid;

        public IconItem F2Valid
        {
            get { return this.f2Valid; }
            set
            {
                if (object.Equals(this.f2Valid, value))
                {
                    return;
                }

                this.f2Valid = value;
                OnPropertyChanged("F2Valid");
            }
        }

        private IconItem f2ErrInput;

        public IconItem F2ErrInput
        {
            get { return this.f2ErrInput; }
            set
            {
                if (object.Equals(this.f2ErrInput, value))
                {
                    return;
                }

                this.f2ErrInput = value;
                OnPropertyChanged("F2ErrInput");
            }
        }

        private IconItem f2ErrFormula;

        public IconItem F2ErrFormula
        {
            get { return this.f2ErrFormula; }
            set
            {
                if (object.Equals(this.f2ErrFormula, value))
                {
                    return;
                }

                this.f2ErrFormula = value;
                OnPropertyChanged("F2ErrFormula");
            }
        }

        private IconItem f2Forced;

        public IconItem F2Forced
        {
            get { return this.f2Forced; }
            set
            {
                if (object.Equals(this.f2Forced, value))
                {
                    return;
                }

                this.f2Forced = value;
                OnPropertyChanged("F2Forced");
            }
        }


        /// <summary>
        /// F3 properties, same pattern; their items are cleared by OnReload whenever F3Enable is
        /// not set.
        /// </summary>
        private IconItem f3Valid;

        public IconItem F3Valid
        {
            get { return this.f3Valid; }
            set
            {
                if (object.Equals(this.f3Valid, value))
                {
                    return;
                }

                this.f3Valid = value;
                OnPropertyChanged("F3Valid");
            }
        }

        private IconItem f3ErrInput;

        public IconItem F3ErrInput
        {
            get { return this.f3ErrInput; }
            set
            {
                if (object.Equals(this.f3ErrInput, value))
                {
                    return;
                }

                this.f3ErrInput = value;
                OnPropertyChanged("F3ErrInput");
            }
        }

        private IconItem f3ErrFormula;

        public IconItem F3ErrFormula
        {
            get { return this.f3ErrFormula; }
            set
            {
                if (object.Equals(this.f3ErrFormula, value))
                {
                    return;
                }

                this.f3ErrFormula = value;
                OnPropertyChanged("F3ErrFormula");
            }
        }

        private IconItem f3Forced;

        public IconItem F3Forced
        {
            get { return this.f3Forced; }
            set
            {
                if (object.Equals(this.f3Forced, value))
                {
                    return;
                }

                this.f3Forced = value;
                OnPropertyChanged("F3Forced");
            }
        }


        /// <summary>
        /// F4 properties, same pattern; their items are cleared by OnReload whenever F4Enable is
        /// not set.
        /// </summary>
        private IconItem f4Valid;

        public IconItem F4Valid
        {
            get { return this.f4Valid; }
            set
            {
                if (object.Equals(this.f4Valid, value))
                {
                    return;
                }

                this.f4Valid = value;
                OnPropertyChanged("F4Valid");
            }
        }

        private IconItem f4ErrInput;

        public IconItem F4ErrInput
        {
            get { return this.f4ErrInput; }
            set
            {
                if (object.Equals(this.f4ErrInput, value))
                {
                    return;
                }

                this.f4ErrInput = value;
                OnPropertyChanged("F4ErrInput");
            }
        }

        private IconItem f4ErrFormula;

        public IconItem F4ErrFormula
        {
            get { return this.f4ErrFormula; }
            set
            {
                if (object.Equals(this.f4ErrFormula, value))
                {
                    return;
                }

                this.f4ErrFormula = value;
                OnPropertyChanged("F4ErrFormula");
            }
        }

        private IconItem f4Forced;

        /// <summary>
        /// Last notifying property. F4Forced, like the other Forced items, is read straight from
        /// its status flag and does not affect F4Valid.
        /// </summary>
        public IconItem F4Forced
        {
            get { return this.f4Forced; }
            set
            {
                if (object.Equals(this.f4Forced, value))
                {
                    return;
                }

                this.f4Forced = value;
                OnPropertyChanged("F4Forced");
            }
        }

        #endregion

    }
}
