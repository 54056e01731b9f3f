/*
 * Backs a detail panel for a bound math function. OnBind casts the function to FnMath and fills
 * localized captions. It also sets the range and step of four force inputs from their signals,
 * sets formula visibility from a flag word, and builds an action panel. OnUpdateLive copies live
 * status values into display strings and into the Force1–Force4 inputs. OnCmdExexute either writes
 * an action code and values into FxModel.Action and sends that parameter to the controller, or
 * opens a modal settings editor. FxModel is the state these share: it is set in OnBind and nulled
 * in OnUnbind, so the other overrides must run between those two calls.
 */
using DevExpress.Mvvm;
using Keys = FENTATIA.Localization.Keys;
using DevExpress.Xpf.Grid;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.UI.FunctionManagers.FxMath.Pages.LiveEditor;
using FENTATIA.UI.PanelEditors.ActionPanels;
using MathEnum = FENTATIA.ObjectModel.OptionModels.Functions.FnMath.MathEnum;
using static FENTATIA.ObjectModel.OptionModels.Functions.FnMath.MathEnum;
using static FENTATIA.Common.Resolution;

using System;
using System.Windows;



namespace FENTATIA.UI.MainPanel.DetailFunction.MathFx
{
    /// <summary>
    /// Each bindable property below uses the same setter pattern: it returns early when the new
    /// value equals the stored one, otherwise it stores the value and raises OnPropertyChanged with
    /// the property's name, so bindings are notified only on a real change.
    /// </summary>
    public class MathViewModel : DetailFunctionBase
    {
        /// <summary>
        /// A public field rather than a property, so replacing it raises no change notification.
        /// OnUpdateLive and OnCmdExexute dereference it without a null check.
        /// </summary>
        public FnMath FxModel;

        protected override void OnBind(IFunction iFun)
        {
            // The as-cast yields null when the predefined function is not an FnMath, and the next
            // line would then throw a NullReferenceException, so binding requires a math function.
            FxModel = iFun.GetAsPredefinedFunction() as FnMath;
            // StateTxt and ValueTxt1–4 are captions taken from the status items' own localization
            // keys, while StateTxt1–4 below come from fixed keys that do not depend on the bound
            // function.
            StateTxt = FxModel.Status.State.LocalizationKey.Localize();
            ValueTxt1 = FxModel.Status.Value1.LocalizationKey.Localize();
            ValueTxt2 = FxModel.Status.Value2.LocalizationKey.Localize();
            ValueTxt3 = FxModel.Status.Value3.LocalizationKey.Localize();
            ValueTxt4 = FxModel.Status.Value4.LocalizationKey.Localize();
            StateTxt1 = Keys.Function.Math.Status.State1.Localize();
            StateTxt2 = Keys.Function.Math.Status.State2.Localize();
            StateTxt3 = Keys.Function.Math.Status.State3.Localize();
            StateTxt4 = Keys.Function.Math.Status.State4.Localize();

            // Each force block resets its input to 0, then takes limits and step from its own
            // signal: Force1 uses SigMain, Force2 SigMain2, Force3 SigMain3 and Force4 SigMain4.
            // For a signal at resolution Dp1 the input steps by 0.1 between ValueMin and ValueMax.
            Force1 = 0;
            Force1Min = FxModel.SigMain.GetSignalProperty().ValueMin.Value;
            Force1Max = FxModel.SigMain.GetSignalProperty().ValueMax.Value;
            Force1Increment = GetIncrease(FxModel.SigMain.GetSignalProperty().Resolution.Value);
            Force1Txt = FxModel.Status.Force1.LocalizationKey.Localize();

            Force2 = 0;
            Force2Min = FxModel.SigMain2.GetSignalProperty().ValueMin.Value;
            Force2Max = FxModel.SigMain2.GetSignalProperty().ValueMax.Value;
            Force2Increment = GetIncrease(FxModel.SigMain2.GetSignalProperty().Resolution.Value);
            Force2Txt = FxModel.Status.Force2.LocalizationKey.Localize();

            Force3 = 0;
            Force3Min = FxModel.SigMain3.GetSignalProperty().ValueMin.Value;
            Force3Max = FxModel.SigMain3.GetSignalProperty().ValueMax.Value;
            Force3Increment = GetIncrease(FxModel.SigMain3.GetSignalProperty().Resolution.Value);
            Force3Txt = FxModel.Status.Force3.LocalizationKey.Localize();

            Force4 = 0;
            Force4Min = FxModel.SigMain4.GetSignalProperty().ValueMin.Value;
            Force4Max = FxModel.SigMain4.GetSignalProperty().ValueMax.Value;
            Force4Increment = GetIncrease(FxModel.SigMain4.GetSignalProperty().Resolution.Value);
            Force4Txt = FxModel.Status.Force4.LocalizationKey.Localize();

            // The flag word's content is cast to FlagEnable, and HasFlag is true only when all
            // bits of the tested member are set in val. Only formulas 2 to 4 are read from it;
            // nothing here controls a first formula's visibility.
            var val = (MathEnum.FlagEnable)FxModel.Flags.Content.Value;
            Formula2IsVisible = val.HasFlag(FlagEnable.Formula2);
            Formula3IsVisible = val.HasFlag(FlagEnable.Formula3);
            Formula4IsVisible = val.HasFlag(FlagEnable.Formula4);
            // The same three bits feed both a bool and a Visibility property, so views can bind
            // either one. Disabled formulas are Collapsed, which takes no layout space, rather
            // than Hidden.
            Formula2Visibility = val.HasFlag(FlagEnable.Formula2) ? Visibility.Visible : Visibility.Collapsed;
            Formula3Visibility = val.HasFlag(FlagEnable.Formula3) ? Visibility.Visible : Visibility.Collapsed;
            Formula4Visibility = val.HasFlag(FlagEnable.Formula4) ? Visibility.Visible : Visibility.Collapsed;

            // A new ActionMath and panel are built on every bind. The Custom command later reads
            // the edited command back from this panel through SaveAndGetCommand.
            BaseAction action = new ActionMath();
            Action = new ActionPanelViewModel(action, FxModel.RawFunction.GetPartNumber(), FxModel, false);
            Action.Refresh();
            
        }

        protected override void OnUnbind()
        {
            // Only the model reference is dropped; captions, ranges, live strings and the Action
            // panel keep their last values until the next OnBind overwrites them.
            FxModel = null;
        }

        /// <summary>
        /// The command parameter string selects the branch by exact, case-sensitive match, and an
        /// unknown string reaches default and does nothing.
        /// </summary>
        protected override void OnCmdExexute(string parameter)
        {
            switch (parameter)
            {
                // Each single-force case writes its own action code and only its own Val field, so
                // the other Val fields in FxModel.Action keep whatever they last held when the
                // parameter is sent. The value written is the Force property bound to the input,
                // which OnUpdateLive overwrites from the live status on every update.
                case "Force1":
                    FxModel.Action.Action.Value = 4;
                    FxModel.Action.Val1.Value = Force1;
                    // The action fields are written before this call, which receives only the
                    // parameter id.
                    OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
                    break;

                case "Force2":
                    FxModel.Action.Action.Value = 32;
                    FxModel.Action.Val2.Value = Force2;
                    OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
                    break;

                case "Force3":
                    FxModel.Action.Action.Value = 256;
                    FxModel.Action.Val3.Value = Force3;
                    OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
                    break;

                case "Force4":
                    FxModel.Action.Action.Value = 2048;
                    FxModel.Action.Val4.Value = Force4;
                    OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
                    break;

                // Custom takes the code and all four values from the action panel instead of the
                // force inputs. Nothing is sent when there is no panel, when the saved command is
                // not an ActionMath, or when its action code is 0 or negative.
                case "Custom":
                    if (Action != null)
                    {
                        var action = Action.SaveAndGetCommand() as ActionMath;
                        if (action != null && action.Action > 0)
                        {
                            FxModel.Action.Action.Value = action.Action;
                            // The panel holds Val1–Val4 as strings. Each is converted with
                            // OptionHelper.DoubleFromString, and all four are overwritten, unlike
                            // in the single-force cases.
                            FxModel.Action.Val1.Value = OptionHelper.DoubleFromString(action.Val1);
                            FxModel.Action.Val2.Value = OptionHelper.DoubleFromString(action.Val2);
                            FxModel.Action.Val3.Value = OptionHelper.DoubleFromString(action.Val3);
                            FxModel.Action.Val4.Value = OptionHelper.DoubleFromString(action.Val4);
                            OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
                        }
                    }
                    break;

                case "OpenSettingsEditor":
                    // A new editor is created for each request and bound to the same FxModel.
                    // ShowDialog blocks this handler until the editor closes, and setting the main
                    // window as owner keeps the editor above it.
                    LiveEditorUc subWin = new LiveEditorUc();
                    subWin.BindFunction(FxModel);
                    subWin.Owner = Application.Current.MainWindow;
                    subWin.ShowDialog();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Force1Txt to Force4Txt hold the captions for the force inputs. The string setters
        /// compare with string.Equals, which treats two nulls as equal, so null to null raises
        /// nothing.
        /// </summary>
        private string _force1Txt;
        public string Force1Txt
        {
            get { return _force1Txt;}
            set
            {
                if (string.Equals(_force1Txt, value)) return;
                _force1Txt = value;
                OnPropertyChanged(nameof(Force1Txt));
            }
        }

        /// <summary>
        /// Force1 is both the user's entry, read by the Force1 command, and the target of the live
        /// status copy in OnUpdateLive. The double setter compares with ==, so assigning NaN always
        /// raises a change, because NaN never equals itself.
        /// </summary>
        private double _force1;
        public double Force1
        {
            get { return _force1; }
            set
            {
                if (_force1 == value) return;
                _force1 = value;
                OnPropertyChanged(nameof(Force1));
            }
        }

        /// <summary>
        /// Force1Min and Force1Max are copied from the signal's ValueMin and ValueMax at bind time
        /// and are not refreshed by live updates. Nothing in this class clamps Force1 to them.
        /// </summary>
        private double _force1Min;
        public double Force1Min
        {
            get { return _force1Min; }
            set
            {
                if (_force1Min == value) return;
                _force1Min = value;
                OnPropertyChanged(nameof(Force1Min));
            }
        }

        private double _force1Max;
        public double Force1Max
        {
            get { return _force1Max; }
            set
            {
                if (_force1Max == value) return;
                _force1Max = value;
                OnPropertyChanged(nameof(Force1Max));
            }
        }

        /// <summary>
        /// This is the step of the Force1 input, obtained from GetIncrease; for a Dp3 signal it is
        /// 0.001.
        /// </summary>
        private double _force1Increment;
        public double Force1Increment
        {
            get { return _force1Increment; }
            set
            {
                if (_force1Increment == value) return;
                _force1Increment = value;
                OnPropertyChanged(nameof(Force1Increment));
            }
        }

        /// <summary>
        /// The blocks for forces 2 to 4 repeat the force 1 properties, and each is filled from its
        /// own signal in OnBind.
        /// </summary>
        private string _force2Txt;
        public string Force2Txt
        {
            get { return _force2Txt; }
            set
            {
                if (string.Equals(_force2Txt, value)) return;
                _force2Txt = value;
                OnPropertyChanged(nameof(Force2Txt));
            }
        }

        private double _force2;
        public double Force2
        {
            get { return _force2; }
            set
            {
                if (_force2 == value) return;
                _force2 = value;
                OnPropertyChanged(nameof(Force2));
            }
        }

        private double _force2Min;
        public double Force2Min
        {
            get { return _force2Min; }
            set
            {
                if (_force2Min == value) return;
                _force2Min = value;
                OnPropertyChanged(nameof(Force2Min));
            }
        }

        private double _force2Max;
        public double Force2Max
        {
            get { return _force2Max; }
            set
            {
                if (_force2Max == value) return;
                _force2Max = value;
                OnPropertyChanged(nameof(Force2Max));
            }
        }

        private double _force2Increment;
        public double Force2Increment
        {
            get { return _force2Increment; }
            set
            {
                if (_force2Increment == value) return;
                _force2Increment = value;
                OnPropertyChanged(nameof(Force2Increment));
            }
        }

        private string _force3Txt;
        public string Force3Txt
        {
            get { return _force3Txt; }
            set
            {
                if (string.Equals(_force3Txt, value)) return;
                _force3Txt = value;
                OnPropertyChanged(nameof(Force3Txt));
            }
        }

        private double _force3;
        public double Force3
        {
            get { return _force3; }
            set
            {
                if (_force3 == value) return;
                _force3 = value;
                OnPropertyChanged(nameof(Force3));
            }
        }

        private double _force3Min;
        public double Force3Min
        {
            get { return _force3Min; }
            set
            {
                if (_force3Min == value) return;
                _force3Min = value;
                OnPropertyChanged(nameof(Force3Min));
            }
        }

        private double _force3Max;
        public double Force3Max
        {
            get { return _force3Max; }
            set
            {
                if (_force3Max == value) return;
                _force3Max = value;
                OnPropertyChanged(nameof(Force3Max));
            }
        }

        private double _force3Increment;
        public double Force3Increment
        {
            get { return _force3Increment; }
            set
            {
                if (_force3Increment == value) return;
                _force3Increment = value;
                OnPropertyChanged(nameof(Force3Increment));
            }
        }

        private string _force4Txt;
        public string Force4Txt
        {
            get { return _force4Txt; }
            set
            {
                if (string.Equals(_force4Txt, value)) return;
                _force4Txt = value;
                OnPropertyChanged(nameof(Force4Txt));
            }
        }

        private double _force4;
        public double Force4
        {
            get { return _force4; }
            set
            {
                if (_force4 == value) return;
                _force4 = value;
                OnPropertyChanged(nameof(Force4));
            }
        }

        private double _force4Min;
        public double Force4Min
        {
            get { return _force4Min; }
            set
            {
                if (_force4Min == value) return;
                _force4Min = value;
                OnPropertyChanged(nameof(Force4Min));
            }
        }

        private double _force4Max;
        public double Force4Max
        {
            get { return _force4Max; }
            set
            {
                if (_force4Max == value) return;
                _force4Max = value;
                OnPropertyChanged(nameof(Force4Max));
            }
        }

        private double _force4Increment;
        public double Force4Increment
        {
            get { return _force4Increment; }
            set
            {
                if (_force4Increment == value) return;
                _force4Increment = value;
                OnPropertyChanged(nameof(Force4Increment));
            }
        }

        /// <summary>
        /// Maps a signal resolution to the step size of a numeric input. Dp0 and any value not
        /// listed give a step of 1.0, so a new resolution member falls back to whole steps until it
        /// is added here.
        /// </summary>
        private double GetIncrease(ResolutionEnum resolution)
        {
            switch (resolution)
            {
                case ResolutionEnum.Dp0:
                    return 1.0;
                case ResolutionEnum.Dp1:
                    return 0.1;
                case ResolutionEnum.Dp2:
                    return 0.01;
                case ResolutionEnum.Dp3:
                    return 0.001;
                default:
                    return 1.0;
            }
        }

        /// <summary>
        /// State is the formatted live value of the status state item and is refreshed in
        /// OnUpdateLive; StateTxt below is its caption.
        /// </summary>
        private string _state;
        public string State
        {
            get { return _state; }
            set
            {
                if (string.Equals(_state, value)) return;
                _state = value;
                OnPropertyChanged(nameof(State));
            }
        }

        private string _stateTxt;
        public string StateTxt
        {
            get { return _stateTxt; }
            set
            {
                if (string.Equals(_stateTxt, value)) return;
                _stateTxt = value;
                OnPropertyChanged(nameof(StateTxt));
            }
        }

        /// <summary>
        /// Value1–Value4 hold the live formatted values, or the literal text NULL when the matching
        /// invalid flag is true.
        /// </summary>
        private string _value1;
        public string Value1
        {
            get { return _value1; }
            set
            {
                if (string.Equals(_value1, value)) return;
                _value1 = value;
                OnPropertyChanged(nameof(Value1));
            }
        }

        private string _value2;
        public string Value2
        {
            get { return _value2; }
            set
            {
                if (string.Equals(_value2, value)) return;
                _value2 = value;
                OnPropertyChanged(nameof(Value2));
            }
        }

        private string _value3;
        public string Value3
        {
            get { return _value3; }
            set
            {
                if (string.Equals(_value3, value)) return;
                _value3 = value;
                OnPropertyChanged(nameof(Value3));
            }
        }

        private string _value4;
        public string Value4
        {
            get { return _value4; }
            set
            {
                if (string.Equals(_value4, value)) return;
                _value4 = value;
                OnPropertyChanged(nameof(Value4));
            }
        }

        /// <summary>
        /// ValueTxt1–ValueTxt4 are the captions for Value1–Value4 and are set once in OnBind.
        /// </summary>
        private string _valueTxt1;
        public string ValueTxt1
        {
            get { return _valueTxt1; }
            set
            {
                if (string.Equals(_valueTxt1, value)) return;
                _valueTxt1 = value;
                OnPropertyChanged(nameof(ValueTxt1));
            }
        }

        private string _valueTxt2;
        public string ValueTxt2
        {
            get { return _valueTxt2; }
            set
            {
                if (string.Equals(_valueTxt2, value)) return;
                _valueTxt2 = value;
                OnPropertyChanged(nameof(ValueTxt2));
            }
        }

        private string _valueTxt3;
        public string ValueTxt3
        {
            get { return _valueTxt3; }
            set
            {
                if (string.Equals(_valueTxt3, value)) return;
                _valueTxt3 = value;
                OnPropertyChanged(nameof(ValueTxt3));
            }
        }

        private string _valueTxt4;
        public string ValueTxt4
        {
            get { return _valueTxt4; }
            set
            {
                if (string.Equals(_valueTxt4, value)) return;
                _valueTxt4 = value;
                OnPropertyChanged(nameof(ValueTxt4));
            }
        }

        /// <summary>
        /// State1–State4 hold the texts for the four 4-bit fields of the status flags word, set in
        /// OnUpdateLive; StateTxt1–4 are their captions.
        /// </summary>
        private string _state1;
        public string State1
        {
            get { return _state1; }
            set
            {
                if (string.Equals(_state1, value)) return;
                _state1 = value;
                OnPropertyChanged(nameof(State1));
            }
        }

        private string _state2;
        public string State2
        {
            get { return _state2; }
            set
            {
                if (string.Equals(_state2, value)) return;
                _state2 = value;
                OnPropertyChanged(nameof(State2));
            }
        }

        private string _state3;
        public string State3
        {
            get { return _state3; }
            set
            {
                if (string.Equals(_state3, value)) return;
                _state3 = value;
                OnPropertyChanged(nameof(State3));
            }
        }

        private string _state4;
        public string State4
        {
            get { return _state4; }
            set
            {
                if (string.Equals(_state4, value)) return;
                _state4 = value;
                OnPropertyChanged(nameof(State4));
            }
        }

        private string _stateTxt1;
        public string StateTxt1
        {
            get { return _stateTxt1; }
            set
            {
                if (string.Equals(_stateTxt1, value)) return;
                _stateTxt1 = value;
                OnPropertyChanged(nameof(StateTxt1));
            }
        }

        private string _stateTxt2;
        public string StateTxt2
        {
            get { return _stateTxt2; }
            set
            {
                if (string.Equals(_stateTxt2, value)) return;
                _stateTxt2 = value;
                OnPropertyChanged(nameof(StateTxt2));
            }
        }

        private string _stateTxt3;
        public string StateTxt3
        {
            get { return _stateTxt3; }
            set
            {
                if (string.Equals(_stateTxt3, value)) return;
                _stateTxt3 = value;
                OnPropertyChanged(nameof(StateTxt3));
            }
        }

        private string _stateTxt4;
        public string StateTxt4
        {
            get { return _stateTxt4; }
            set
            {
                if (string.Equals(_stateTxt4, value)) return;
                _stateTxt4 = value;
                OnPropertyChanged(nameof(StateTxt4));
            }
        }

        /// <summary>
        /// FormulaNIsVisible and FormulaNVisibility agree after OnBind because both come from the
        /// same flag bit, but setting one directly does not update the other.
        /// </summary>
        private bool _formula2IsVisible;
        public bool Formula2IsVisible
        {
            get { return _formula2IsVisible; }
            set
            {
                if (_formula2IsVisible == value) return;
                _formula2IsVisible = value;
                OnPropertyChanged(nameof(Formula2IsVisible));
            }
        }

        private bool _formula3IsVisible;
        public bool Formula3IsVisible
        {
            get { return _formula3IsVisible; }
            set
            {
                if (_formula3IsVisible == value) return;
                _formula3IsVisible = value;
                OnPropertyChanged(nameof(Formula3IsVisible));
            }
        }

        private bool _formula4IsVisible;
        public bool Formula4IsVisible
        {
            get { return _formula4IsVisible; }
            set
            {
                if (_formula4IsVisible == value) return;
                _formula4IsVisible = value;
                OnPropertyChanged(nameof(Formula4IsVisible));
            }
        }

        private Visibility _formula2Visibility;
        public Visibility Formula2Visibility
        {
            get { return _formula2Visibility; }
            set
            {
                if (_formula2Visibility == value) return;
                _formula2Visibility = value;
                OnPropertyChanged(nameof(Formula2Visibility));
            }
        }

        private Visibility _formula3Visibility;
        public Visibility Formula3Visibility
        {
            get { return _formula3Visibility; }
            set
            {
                if (_formula3Visibility == value) return;
                _formula3Visibility = value;
                OnPropertyChanged(nameof(Formula3Visibility));
            }
        }

        private Visibility _formula4Visibility;
        public Visibility Formula4Visibility
        {
            get { return _formula4Visibility; }
            set
            {
                if (_formula4Visibility == value) return;
                _formula4Visibility = value;
                OnPropertyChanged(nameof(Formula4Visibility));
            }
        }


        /// <summary>
        /// Polls the model's current status values into the display properties. Because of the
        /// equality guards in the setters, each update raises change events only for values that
        /// moved.
        /// </summary>
        protected override void OnUpdateLive()
        {
            // State is formatted by passing SigMain's UId to GetValueStr1, and each ValueN passes
            // the UId of its own signal, so Value2–Value4 use SigMain2–SigMain4.
            State = GetValueStr1(FxModel.Status.State.CurrentValue, FxModel.SigMain.UId);
            // When the invalid flag is true, the raw value is not formatted and the literal NULL
            // is shown instead.
            if(FxModel.Status.Value1Inv.CurrentValue == true)
            {
                Value1 = "NULL";
            }
            else
            {
                Value1 = GetValueStr1(FxModel.Status.Value1.CurrentValue, FxModel.SigMain.UId);
            }
            
            if (FxModel.Status.Value2Inv.CurrentValue == true)
            {
                Value2 = "NULL";
            }
            else
            {
                Value2 = GetValueStr1(FxModel.Status.Value2.CurrentValue, FxModel.SigMain2.UId);
            }
            if (FxModel.Status.Value3Inv.CurrentValue == true)
            {
                Value3 = "NULL";
            }
            else
            {
                Value3 = GetValueStr1(FxModel.Status.Value3.CurrentValue, FxModel.SigMain3.UId);
            }
            if (FxModel.Status.Value4Inv.CurrentValue == true)
            {
                Value4 = "NULL";
            }
            else
            {
                Value4 = GetValueStr1(FxModel.Status.Value4.CurrentValue, FxModel.SigMain4.UId);
            }

            // Status.Flags is split into four 4-bit fields, lowest first, by shifting and then
            // masking with 0xF. For flags 0x1234, State1 gets 4, State2 gets 3, State3 gets 2 and
            // State4 gets 1; bits above bit 15 are ignored.
            State1 = GetStateFormulaString(FxModel.Status.Flags.CurrentValue & 0xF);
            State2 = GetStateFormulaString((FxModel.Status.Flags.CurrentValue >> 4) & 0xF);
            State3 = GetStateFormulaString((FxModel.Status.Flags.CurrentValue >> 8) & 0xF);
            State4 = GetStateFormulaString((FxModel.Status.Flags.CurrentValue >> 12) & 0xF);

            // These writes replace whatever the user typed into the force inputs, so a force
            // command sends the entered value only if it runs before the next live update.
            Force1 = FxModel.Status.Force1.CurrentValue;
            Force2 = FxModel.Status.Force2.CurrentValue;
            Force3 = FxModel.Status.Force3.CurrentValue;
            Force4 = FxModel.Status.Force4.CurrentValue;
        }
    }
}
