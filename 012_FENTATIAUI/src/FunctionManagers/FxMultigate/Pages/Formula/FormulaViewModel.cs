/*
 * Edits and test-evaluates one multigate formula string. Panel buttons go through PanelCommand
 * into PanelCmdExecute, which inserts a token at the caret of TextEditFormulaTxt, toggles one bit
 * of a 16-bit mask, or runs CheckFormula. AddToFormula wraps operators around the signals
 * currently selected on the link page. CheckFormula parses the text with ParserBinary, evaluates
 * it against the test values of every signal and of O1–O4, and renumbers the evaluation steps for
 * the result grid. Save copies the text back into the MultigateFormula model.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using DevExpress.Xpf.Editors;
using static FENTATIA.Localization.Keys.Function.Multigate;
using FENTATIA.Model.Common.ExpressionParserEngine;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMultigate;
using FENTATIA.UI.Controls;
using FENTATIA.UI.FunctionManagers.FxMultigate.Pages.LinkInputs;
using FENTATIA.UI.FunctionManagers.LinkPage;
using LinkPageViewModel = FENTATIA.UI.FunctionManagers.FxMultigate.Pages.LinkInputs.LinkPageViewModel;

namespace FENTATIA.UI.FunctionManagers.FxMultigate.Pages.Formula
{
    public class FormulaViewModel : BaseViewModel
    {
        private readonly int _Index;

        private FnMultigate _Fun;
        private MultigateFormula _Formula;

        /// <summary>
        /// Supplies the selected signals for insertion and all signals for checking; when it is
        /// null, _FormulaSignals keeps whatever list it last held.
        /// </summary>
        private LinkPageViewModelBase _InputContent;
        /// <summary>
        /// Source of the O1–O4 test values used by CheckFormula.
        /// </summary>
        private MultigateViewModel _FunctionManagerViewModel;

        private string _maskString;
        /// <summary>
        /// Holds 16 characters, most significant bit first, rebuilt from BitMaskItems whenever any
        /// bit toggles.
        /// </summary>
        public string MaskString
        {
            get => _maskString;
            set
            {
                if (string.Equals(_maskString, value, StringComparison.Ordinal)) return;
                _maskString = value;
                OnPropertyChanged(nameof(MaskString));
            }
        }
        /// <summary>
        /// ORs 1 &lt;&lt; Index over every set bit, so the value lies between 0 and 65535; for
        /// example, bits 0 and 3 set give 1 | 8 = 9.
        /// </summary>
        public int BitMaskDecimalValue
        {
            get
            {
                int result = BitMaskItems
                    .Where(b => b.IsOne)
                    .Aggregate(0, (acc, b) => acc | (1 << b.Index));
                return result;
            }
        }
        public ObservableCollection<BitItem> BitMaskItems { get; }

        /// <summary>
        /// inputContent arrives as the multigate LinkPageViewModel and is kept only through its
        /// LinkPageViewModelBase surface.
        /// </summary>
        public FormulaViewModel(int index, LinkPageViewModel inputContent, FnMultigate fun, MultigateFormula formula, MultigateViewModel vm)
        {
            PanelCmd = new PanelCommand(this);

            CalculationStepList = new ObservableCollection<ExpressionCalculationStepInfo>();
            VisibilityResultStep = Visibility.Collapsed;

            _Fun = fun;
            _Formula = formula;
            _InputContent = inputContent;
            _FunctionManagerViewModel = vm;
            _Index = index;

            // With no formula model, FormulaTxt stays null; AddToFormula and CheckFormula both
            // turn null into an empty string before use.
            if (_Formula != null)
            {
                FormulaTxt = _Formula.Formula.Value;
            }

            // Items run from index 15 down to 0, so the collection order matches the written mask.
            // IsSeparator flags bits 11, 7 and 3, the top bit of each lower nibble.
            BitMaskItems = new ObservableCollection<BitItem>(
                Enumerable.Range(0, 16)
                    .Select(i => new BitItem
                    {
                        Index = 15 - i,
                        IsSeparator = (15 - i) == 11 || (15 - i) == 7 || (15 - i) == 3
                    }));

            // Matches the initial state, in which no bit is set.
            MaskString = "0000000000000000";
            foreach (var item in BitMaskItems)
            {
                // BitMaskDecimalValue has no setter, so its change is raised here by hand. For
                // example, toggling bit 0 produces "0000000000000001" and a value of 1.
                item.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == nameof(BitItem.IsOne))
                    {
                        MaskString = string.Concat(BitMaskItems.Select(b => b.IsOne ? "1" : "0"));
                        OnPropertyChanged(nameof(BitMaskDecimalValue));
                    }
                };
            }
        }

        /// <summary>
        /// forceClear empties the edited text even when there is no model to write to.
        /// </summary>
        public void Save(bool forceClear = false)
        {
            if (forceClear)
            {
                FormulaTxt = "";
            }

            if (_Formula == null)
            {
                return;
            }

            _Formula.Formula.Value = FormulaTxt;
        }

        // -- Formula

        private string _formulaTxt;
        public string FormulaTxt
        {
            get => _formulaTxt;
            set
            {
                if (string.Equals(_formulaTxt, value, StringComparison.Ordinal)) return;
                _formulaTxt = value;
                OnPropertyChanged(nameof(FormulaTxt));
            }
        }

        // -- Formula result

        private string _checkFormulaResultTxt;
        public string CheckFormulaResultTxt
        {
            get => _checkFormulaResultTxt;
            set
            {
                if (string.Equals(_checkFormulaResultTxt, value, StringComparison.Ordinal)) return;
                _checkFormulaResultTxt = value;
                OnPropertyChanged(nameof(CheckFormulaResultTxt));
            }
        }

        // -- List step

        private ObservableCollection<ExpressionCalculationStepInfo> _calculationStepList;
        public ObservableCollection<ExpressionCalculationStepInfo> CalculationStepList
        {
            get => _calculationStepList;
            set
            {
                if (Equals(_calculationStepList, value)) return;
                _calculationStepList = value;
                OnPropertyChanged(nameof(CalculationStepList));
            }
        }

        // -- GridControl Step Visibility

        private Visibility _visibilityResultStep;
        public Visibility VisibilityResultStep
        {
            get => _visibilityResultStep;
            set
            {
                if (_visibilityResultStep == value) return;
                _visibilityResultStep = value;
                OnPropertyChanged(nameof(VisibilityResultStep));
            }
        }

        /// <summary>
        /// Assigned by the view; AddToFormula reads the caret and selection from it, and without it
        /// AddToFormula inserts nothing.
        /// </summary>
        public TextEdit TextEditFormulaTxt;

        /// <summary>
        /// Shared state: AddToFormula fills it with the selected signals and CheckFormula with all
        /// signals, so it holds whichever list was read last.
        /// </summary>
        private IList<LinkPageSignalInfo> _FormulaSignals;

        //PANEL COMMAND
        private PanelCommand _panelCmd;
        /// <summary>
        /// Bound by the panel buttons, whose string parameters reach PanelCmdExecute.
        /// </summary>
        public PanelCommand PanelCmd
        {
            get => _panelCmd;
            set
            {
                if (Equals(_panelCmd, value)) return;
                _panelCmd = value;
                OnPropertyChanged(nameof(PanelCmd));
            }
        }

        /// <summary>
        /// Maps a button id to a formula token, a mask-bit toggle or a formula check. Null, empty
        /// and unknown ids do nothing.
        /// </summary>
        public void PanelCmdExecute(string cmd)
        {
            if (string.IsNullOrEmpty(cmd))
            {
                return;
            }

            switch (cmd)
            {
                case "N1":
                    AddToFormula("1");
                    return;
                case "N2":
                    AddToFormula("2");
                    return;
                case "N3":
                    AddToFormula("3");
                    return;
                case "N4":
                    AddToFormula("4");
                    return;
                case "N5":
                    AddToFormula("5");
                    return;
                case "N6":
                    AddToFormula("6");
                    return;
                case "N7":
                    AddToFormula("7");
                    return;
                case "N8":
                    AddToFormula("8");
                    return;
                case "N9":
                    AddToFormula("9");
                    return;
                case "N0":
                    AddToFormula("0");
                    return;
                case "Or":
                    AddToFormula(" OR ");
                    return;
                case "Nor":
                    AddToFormula(" NOR ");
                    return;
                case "And":
                    AddToFormula(" AND ");
                    return;
                case "Xor":
                    AddToFormula(" XOR ");
                    return;
                case "Nand":
                    AddToFormula(" NAND ");
                    return;
                case "Xnor":
                    AddToFormula(" XNOR ");
                    return;
                case "Not":
                    AddToFormula(" NOT ");
                    return;
                case "MaskAll":
                    {
                        // The mask is written as its decimal value at click time; for example,
                        // bits 0 and 3 give " MASKALL 9 ". Later toggles do not change text
                        // already inserted.
                        var txt = " MASKALL " + BitMaskDecimalValue.ToString() + " ";
                        AddToFormula(txt);
                        return;
                    }
                case "MaskAny":
                    {
                        var txt = " MASKANY " + BitMaskDecimalValue.ToString() + " ";
                        AddToFormula(txt);
                        return;
                    }
                case "S":
                    AddToFormula("S");
                    return;
                case "O":
                    AddToFormula("O");
                    return;
                case "BracketSx":
                    AddToFormula(" ( ");
                    return;
                case "BracketDx":
                    AddToFormula(" ) ");
                    return;
                case "Brackets":
                    // AddToFormula checks for this exact text and wraps the current selection in
                    // brackets instead of inserting it.
                    AddToFormula(" () ");
                    return;
                case "Check":
                    CheckFormula();
                    return;
            }

            // Handles ids such as "Bit12", which toggles bit 12. An index outside 0–15, or text
            // after "Bit" that is not a number, matches no item and is ignored.
            if (cmd.StartsWith("Bit") && int.TryParse(cmd.Substring(3), out int bitIdx))
            {
                var item = BitMaskItems.FirstOrDefault(b => b.Index == bitIdx);
                if (item != null)
                    item.IsOne = !item.IsOne;
                return;
            }
        }

        // -- Formula EVALUATOR

        public void AddToFormula(string txt)
        {
            // Text is inserted at SelectionStart; any selected text is kept rather than replaced,
            // and the caret is moved to the end of what was inserted.
            if (TextEditFormulaTxt == null) return;
            if (FormulaTxt == null) FormulaTxt = string.Empty;

            int start = TextEditFormulaTxt.SelectionStart;
            int length = TextEditFormulaTxt.SelectionLength;

            // -- Brackets

            if (txt == " () ")
            {
                // Wraps the selection. With "S1 AND S2" and a selection of start 0, length 2: "("
                // goes in at 0, the start moves to 1 + 2 = 3, and ")" goes in there, giving "(S1)
                // AND S2" with the caret at 4.
                FormulaTxt = FormulaTxt.Insert(start, "(");
                start = start + 1;
                start = start + length;
                FormulaTxt = FormulaTxt.Insert(start, ")");
                start = start + 1;
                TextEditFormulaTxt.SelectionStart = start;
                return;
            }

            // -- Signals
            if (_InputContent != null)
            {
                // Reread on every insertion, so the generated text follows the current selection
                // on the link page.
                _FormulaSignals = _InputContent.GetSelectedSignals();
            }

            if (_FormulaSignals != null)
            {
                // Sorted by Ordinal so generated text lists signals in ascending order whatever
                // the selection order.
                _FormulaSignals = _FormulaSignals
                .OrderBy(o => o.Ordinal)
                .ToList();
            }

            // Single-signal tokens take effect only when exactly one signal is selected. With none
            // or several selected they fall through to plain insertion, for example a bare "S".
            if ((_FormulaSignals != null) && (_FormulaSignals.Count() == 1) && IsSingleOperator(txt))
            {
                if(txt == "S")
                {
                    // Inserts the signal name, for example "S3" for ordinal 3.
                    string sigtxt = "S" + _FormulaSignals[0].Ordinal;
                    FormulaTxt = FormulaTxt.Insert(start, sigtxt);
                    start = start + sigtxt.Length;
                    TextEditFormulaTxt.SelectionStart = start;
                    return;
                }
                else if (txt.Contains(" MASKALL ") || txt.Contains(" MASKANY "))
                {
                    {
                        // Writes the signal followed by the mask token, for example "S2 MASKANY 9
                        // ".
                        var o = _FormulaSignals[0];
                        string sigtxt = "S" + o.Ordinal;
                        FormulaTxt = FormulaTxt.Insert(start, sigtxt);
                        start = start + sigtxt.Length;
                    }
                    FormulaTxt = FormulaTxt.Insert(start, txt);
                    start = start + txt.Length;
                    TextEditFormulaTxt.SelectionStart = start;
                    return;
                }
                else
                {
                    // Only NOT reaches here; with signal 2 selected, it builds "( NOT S2)".
                    FormulaTxt = FormulaTxt.Insert(start, "(");
                    start = start + 1;
                    {
                        var o = _FormulaSignals[0];
                        FormulaTxt = FormulaTxt.Insert(start, txt);
                        start = start + txt.Length;
                        string sigtxt = "S" + o.Ordinal;
                        FormulaTxt = FormulaTxt.Insert(start, sigtxt);
                        start = start + sigtxt.Length;
                    }
                    FormulaTxt = FormulaTxt.Insert(start, ")");
                    start = start + 1;
                    TextEditFormulaTxt.SelectionStart = start;
                    return;
                }
            }
            else if ((_FormulaSignals != null) && (_FormulaSignals.Count() > 1) && IsMultiOperator(txt)) // // Multisignal math AND, NAND, OR, NOR, XOR, XNOR
            {
                FormulaTxt = FormulaTxt.Insert(start, "(");
                start = start + 1;
                bool isFirst = false;
                foreach (var o in _FormulaSignals)
                {
                    if (isFirst)
                    {
                        FormulaTxt = FormulaTxt.Insert(start, txt);
                        start = start + txt.Length;
                    }

                    string sigtxt = "S" + o.Ordinal;
                    FormulaTxt = FormulaTxt.Insert(start, sigtxt);
                    start = start + sigtxt.Length;

                    isFirst = true;
                }
                FormulaTxt = FormulaTxt.Insert(start, ")");
                start = start + 1;
                TextEditFormulaTxt.SelectionStart = start;
                return;
            }

            //Other cases
            FormulaTxt = FormulaTxt.Insert(start, txt);
            start = start + txt.Length;
            TextEditFormulaTxt.SelectionStart = start;
        }

        /// <summary>
        /// Matches the tokens that act on one selected signal; mask tokens are matched by Contains
        /// because they carry their decimal value.
        /// </summary>
        private bool IsSingleOperator(string txt)
        {
            if (txt == " NOT ") return true;
            if (txt == "S") return true;
            if (txt.Contains(" MASKALL ")) return true;
            if (txt.Contains(" MASKANY ")) return true;
            return false;
        }

        /// <summary>
        /// Matches the binary operators that can join two or more selected signals.
        /// </summary>
        private bool IsMultiOperator(string txt)
        {
            if (txt == " AND ") return true;
            if (txt == " NAND ") return true;
            if (txt == " OR ") return true;
            if (txt == " NOR ") return true;
            if (txt == " XOR ") return true;
            if (txt == " XNOR ") return true;
            return false;
        }

        /// <summary>
        /// Evaluates against all signals, not just the selected ones. It hides and clears the step
        /// grid first so that a failed parse leaves no stale steps.
        /// </summary>
        public void CheckFormula()
        {
            if (FormulaTxt == null) FormulaTxt = string.Empty;

            VisibilityResultStep = Visibility.Collapsed;
            CalculationStepList.Clear();

            if (_InputContent != null)
            {
                _FormulaSignals = _InputContent.GetAllSignals();
            }

            // A null root means the text did not parse, and only the error text is shown.
            var rootNode = ParserBinary.Parse(FormulaTxt);
            if (rootNode != null)
            {
                var signals = new Dictionary<string, double>();

                if (_FormulaSignals != null)
                {
                    foreach (var item in _FormulaSignals.ToList())
                    {
                        string item_name = "S" + item.Ordinal.ToString();
                        // Signals are named "S" plus their ordinal; if two share an ordinal, the
                        // first one's TestDouble is used.
                        if (!signals.ContainsKey(item_name))
                        {
                            double vf = item.TestDouble;
                            signals.Add(item_name, vf);
                        }
                    }
                }

                // O1–O4 are taken as 1 or 0 from whether the first four SignalList test values are
                // above zero. With fewer than four entries, none of them is defined.
                if ((_FunctionManagerViewModel != null) && (_FunctionManagerViewModel.SignalList.Count >= 4))
                {
                    signals.Add("O1", _FunctionManagerViewModel.SignalList[0].TestValueDouble > 0 ? 1 : 0);
                    signals.Add("O2", _FunctionManagerViewModel.SignalList[1].TestValueDouble > 0 ? 1 : 0);
                    signals.Add("O3", _FunctionManagerViewModel.SignalList[2].TestValueDouble > 0 ? 1 : 0);
                    signals.Add("O4", _FunctionManagerViewModel.SignalList[3].TestValueDouble > 0 ? 1 : 0);
                }

                var eval = new List<ExpressionCalculationStepInfo>();
                // Passed by reference, so Eval fills eval with one entry per computed operation.
                var result = rootNode.Eval(ref signals, ref eval);

                CheckFormulaResultTxt = result.ToString();

                if (eval != null)
                {
                    foreach (var item in eval)
                    {
                        // Replaces internal operator ids with the localized Interface texts; an
                        // unmatched id is kept as it is.
                        if (item.Operator == "AndLogic")
                            item.Operator = Interface.AndLogic;
                        else if (item.Operator == "NandLogic")
                            item.Operator = Interface.NandLogic;
                        else if (item.Operator == "OrLogic")
                            item.Operator = Interface.OrLogic;
                        else if (item.Operator == "NorLogic")
                            item.Operator = Interface.NorLogic;
                        else if (item.Operator == "NotLogic")
                            item.Operator = Interface.NotLogic;
                        else if (item.Operator == "XorLogic")
                            item.Operator = Interface.XorLogic;
                        else if (item.Operator == "XnorLogic")
                            item.Operator = Interface.XnorLogic;
                        else if (item.Operator == "MaskAll")   
                            item.Operator = Interface.MaskAll;
                        else if (item.Operator == "MaskAny")
                            item.Operator = Interface.MaskAny;

                        CalculationStepList.Add(item);
                    }
                    
                    // Renames the steps "Step 1", "Step 2", and so on in list order. Any operand
                    // that named a step's old name is pointed at the new one and shown with its
                    // test value, for example "Step 1 (1)".
                    int count = 1;
                    foreach (var step in CalculationStepList)
                    {
                        string oldName = step.StepName;
                        step.StepName = "Step ";
                        step.StepName += count++;

                        foreach (var name in CalculationStepList)
                        {
                            if (name.OpDxText == oldName)
                            {
                                name.OpDxText = step.StepName;
                                name.OpDxTextFull = name.OpDxText + " (" + name.OpDxTestValue + ")";
                            }
                            if (name.OpSxText == oldName)
                            {
                                name.OpSxText = step.StepName;
                                name.OpSxTextFull = name.OpSxText + " (" + name.OpSxTestValue + ")";
                            }
                        }
                    }
                    


                    // The step grid is shown only after an evaluation has produced its step list.
                    VisibilityResultStep = Visibility.Visible;
                }
            }
            else
            {
                CheckFormulaResultTxt = "Error on formula";
            }            
        }
    }

    /// <summary>
    /// Forwards the command parameter as a string to FormulaViewModel. CanExecute is always true,
    /// and CanExecuteChanged is never raised.
    /// </summary>
    public class PanelCommand : ICommand
    {
        private readonly FormulaViewModel _multigateFormulaViewModel;
        public PanelCommand(FormulaViewModel multigateFormulaViewModel)
        {
            _multigateFormulaViewModel = multigateFormulaViewModel;
        }
        public bool CanExecute(object parameter)
        {
            return true;
        }
        public void Execute(object parameter)
        {
            // A null parameter becomes a null id, which PanelCmdExecute ignores.
            _multigateFormulaViewModel.PanelCmdExecute(parameter?.ToString());
        }

        public event EventHandler CanExecuteChanged;
    }

    /// <summary>
    /// One bit of the mask editor; IsOne is toggled through PanelCmdExecute and observed by
    /// FormulaViewModel.
    /// </summary>
    public class BitItem : INotifyPropertyChanged
    {
        private int _index;
        public int Index
        {
            get => _index;
            set { if (_index == value) return; _index = value; OnPropertyChanged(); }
        }

        private bool _isSeparator;
        public bool IsSeparator
        {
            get => _isSeparator;
            set { if (_isSeparator == value) return; _isSeparator = value; OnPropertyChanged(); }
        }

        private bool _isOne;
        public bool IsOne
        {
            get => _isOne;
            set
            {
                if (_isOne == value) return;
                _isOne = value;
                OnPropertyChanged();
                // DisplayValue is computed from _isOne, so its change is raised together with
                // IsOne.
                OnPropertyChanged(nameof(DisplayValue));
            }
        }

        public string DisplayValue => _isOne ? "1" : "0";

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string name = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }


    /// <summary>
    /// Holds one indexed X/Y pair with change notification; the constructor stores the formula view
    /// model and starts both values at zero.
    /// </summary>
    public class RowLinCoordinatesViewModel : BaseViewModel
    {
        private FormulaViewModel _vm;

        private int _Index;
        public int Index
        {
            get => _Index;
            set
            {
                if (_Index == value) return;
                _Index = value;
                OnPropertyChanged(nameof(Index));
            }
        }

        private double _ValueX;
        public double ValueX
        {
            get => _ValueX;
            set
            {
                // Uses exact double comparison, so any difference at all raises a change.
                if (_ValueX != value)
                {
                    _ValueX = value;
                    OnPropertyChanged(nameof(ValueX));
                }
            }
        }

        private double _ValueY;
        public double ValueY
        {
            get => _ValueY;
            set
            {
                if (_ValueY != value)
                {
                    _ValueY = value;
                    OnPropertyChanged(nameof(ValueY));
                }
            }
        }

        public RowLinCoordinatesViewModel(FormulaViewModel vm)
        {
            _vm = vm;
            ValueX = 0;
            ValueY = 0;
        }
    }
}
