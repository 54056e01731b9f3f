/*
 * Edits one math formula. Panel commands insert tokens into the formula text at the caret of a
 * bound TextEdit. A check parses the text with the expression parser, evaluates it with signal
 * test values, and lists the calculation steps. A table of X/Y rows defines a linearisation.
 * PanelCommand sends each button's string parameter to PanelCmdExecute, which calls AddToFormula,
 * CheckFormula or the coordinate add/delete methods. The constructor copies the formula text, the
 * derivative time and the stored point table from the MathFormula into properties, and Save writes
 * them back with the rows sorted by X.
 */
namespace FENTATIA.UI.FunctionManagers.FxMath.Pages.Formula
{
    using DevExpress.Xpf.Editors;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using FENTATIA.Localization.Keys;
    using FENTATIA.Model.Common.ExpressionParserEngine;
    using FENTATIA.Model.Core.Functions.v2;
    using FENTATIA.ObjectModel.OptionModels.Functions.FnMath;
    using FENTATIA.UI.Common;
    using FENTATIA.UI.Controls;
    using FENTATIA.UI.FunctionManagers.LinkPage;

    /// <summary>
    /// TextEditFormulaTxt must be assigned from outside before AddToFormula can insert anything,
    /// because the caret position is read from it.
    /// </summary>
    public class FormulaViewModel : BaseViewModel
    {
        #region Public Fields

        /// <summary>
        /// Textbox of the formula to sign/value conversion
        /// </summary>
        public TextEdit TextEditFormulaTxt;
        #endregion Public Fields

        #region Private Fields

        private Dictionary<int, string> _DintTimeList;
        private FnMath _Fun;
        private LinkPageViewModelBase _InputContent;
        private MathViewModel _FunctionManagerViewModel;
        private int _Index;
        private MathFormula _Formula;
        private string _FormulaTxt;
        private int _DerTime;
        private string _CheckFormulaResultTxt;
        private ObservableCollection<ExpressionCalculationStepInfo> _CalculationStepList;
        private Visibility _VisibilityResultStep;
        /// <summary>
        /// AddToFormula fills this list with the selected signals and CheckFormula fills it with
        /// all signals. Each call replaces the list only when an input page is present.
        /// </summary>
        private IList<LinkPageSignalInfo> _FormulaSignals;
        private PanelCommand panelCmd;
        private bool _LinCoordinatesExpanded;
        private AsyncObservableCollection<RowLinCoordinatesViewModel> _LinCoordinates;
        private IList<RowLinCoordinatesViewModel> _SelectedLinCoordinates;
        private string _Calcolo;

        #endregion Private Fields

        #region Ctor

        /// <summary>
        /// No argument has to be non-null. With a null formula, FormulaTxt stays null, DerTime
        /// stays 0 and the table stays empty, and Save later writes nothing to a model.
        /// </summary>
        public FormulaViewModel(int index, LinkInputs.LinkPageViewModel inputContent,
            FnMath fun, MathFormula formula, MathViewModel vm)
        {
            PanelCmd = new PanelCommand(this);
            CalculationStepList = new ObservableCollection<ExpressionCalculationStepInfo>();
            VisibilityResultStep = Visibility.Hidden;

            LinCoordinates = new AsyncObservableCollection<RowLinCoordinatesViewModel>();
            SelectedLinCoordinates = new List<RowLinCoordinatesViewModel>();

            // Seven fixed integration-time choices, keyed 0 to 6, with their labels taken from the
            // Function.Math.Parameters.DintTime constants.
            DintTimeList = new Dictionary<int, string>();
            DintTimeList.Add(0, Function.Math.Parameters.DintTime.S00_DintTime5m);
            DintTimeList.Add(1, Function.Math.Parameters.DintTime.S01_DintTime10m);
            DintTimeList.Add(2, Function.Math.Parameters.DintTime.S02_DintTime15m);
            DintTimeList.Add(3, Function.Math.Parameters.DintTime.S03_DintTime20m);
            DintTimeList.Add(4, Function.Math.Parameters.DintTime.S04_DintTime30m);
            DintTimeList.Add(5, Function.Math.Parameters.DintTime.S05_DintTime60m);
            DintTimeList.Add(6, Function.Math.Parameters.DintTime.S06_DintTime1h);

            _Fun = fun;
            _Formula = formula;
            _InputContent = inputContent;
            _FunctionManagerViewModel = vm;
            _Index = index;

            if (_Formula != null)
            {
                // The stored values are copied into the editable properties. The model itself
                // changes only when Save is called.
                FormulaTxt = _Formula.Formula.Value;
                DerTime = _Formula.DerTime.Value;

                // Each stored point becomes an editable row in stored order. Rows are sorted by X
                // only when saving or interpolating.
                foreach (MathLinInfo XYcoordinate in _Formula.GetLinTable())
                {
                    RowLinCoordinatesViewModel Line = new RowLinCoordinatesViewModel(XYcoordinate.X, XYcoordinate.Y, this);
                    LinCoordinates.Add(Line);
                }
            }
        }

        #endregion Ctor

        #region Public Properties

        /// <summary>
        /// Dictionary of integration time list
        /// </summary>
        public Dictionary<int, string> DintTimeList
        {
            get => _DintTimeList;
            set
            {
                if (Equals(_DintTimeList, value))
                {
                    return;
                }

                _DintTimeList = value;
                OnPropertyChanged(nameof(DintTimeList));
            }
        }

        /// <summary>
        /// Force to clean and Save current Fx parameters
        /// </summary>
        /// <param name="forceClear"></param>
        public void Save(bool forceClear = false)
        {
            // forceClear empties the edit state first, so the writes below store an empty formula,
            // derivative time 0 and no points. The clearing also happens when there is no model
            // formula.
            if (forceClear == true)
            {
                FormulaTxt = "";
                DerTime = 0;
                LinCoordinates.Clear();
            }

            if (_Formula == null) return;

            _Formula.Formula.Value = FormulaTxt;
            _Formula.DerTime.Value = DerTime;

            // The stored table is rebuilt from nothing in ascending X order. For example, rows
            // (5,1) then (2,7) are added as (2,7) then (5,1). Rows with equal X keep their list
            // order and are all passed on.
            _Formula.ClearLinTable();
            foreach (RowLinCoordinatesViewModel Line in LinCoordinates.OrderBy(o => o.ValueX))
            {
                _ = _Formula.AddToLinTable(Line.ValueX, Line.ValueY);
            }


            // SaveLinTable is called once, after every row has been added to the table.
            _ = _Formula.SaveLinTable();
        }

        /// <summary>
        /// Formula text
        /// </summary>
        public string FormulaTxt
        {
            get => _FormulaTxt;
            set
            {
                if (string.Equals(_FormulaTxt, value, StringComparison.Ordinal))
                {
                    return;
                }
                _FormulaTxt = value;
                OnPropertyChanged(nameof(FormulaTxt));
            }
        }

        /// <summary>
        /// Derivative time
        /// </summary>
        public int DerTime
        {
            get => _DerTime;
            set
            {
                if (_DerTime == value)
                {
                    return;
                }
                _DerTime = value;
                OnPropertyChanged(nameof(DerTime));
            }
        }


        /// <summary>
        /// Result of the formula check
        /// </summary>
        public string CheckFormulaResultTxt
        {
            get => _CheckFormulaResultTxt;
            set
            {
                if (string.Equals(_CheckFormulaResultTxt, value, StringComparison.Ordinal))
                {
                    return;
                }
                _CheckFormulaResultTxt = value;
                OnPropertyChanged(nameof(CheckFormulaResultTxt));
            }
        }


        public ObservableCollection<ExpressionCalculationStepInfo> CalculationStepList
        {
            get => _CalculationStepList;
            set
            {
                if (Equals(_CalculationStepList, value))
                {
                    return;
                }
                _CalculationStepList = value;
                OnPropertyChanged(nameof(CalculationStepList));
            }
        }

        public Visibility VisibilityResultStep
        {
            get => _VisibilityResultStep;
            set
            {
                if (_VisibilityResultStep == value)
                {
                    return;
                }
                _VisibilityResultStep = value;
                OnPropertyChanged(nameof(VisibilityResultStep));
            }
        }
        #region PanelCommand

        public PanelCommand PanelCmd
        {
            get => panelCmd;
            set
            {
                if (Equals(panelCmd, value))
                {
                    return;
                }
                panelCmd = value;
                OnPropertyChanged(nameof(PanelCmd));
            }
        }


        /// <summary>
        /// Maps each command name to a formula token. Operator tokens carry spaces around them, and
        /// AddToFormula uses those spaces to classify the token. For example, Perg inserts " % "
        /// and Deint inserts " DER ". A null, empty or unlisted name does nothing.
        /// </summary>
        public void PanelCmdExecute(string cmd)
        {
            if (string.IsNullOrEmpty(cmd)) return;

            switch (cmd)
            {
                case "S":
                    // Digits, S and O insert a bare character, so pressing 1 then 2 gives "12".
                    AddToFormula("S");
                    break;
                case "O":
                    AddToFormula("O");
                    break;
                case "7":
                    AddToFormula("7");
                    break;
                case "8":
                    AddToFormula("8");
                    break;
                case "9":
                    AddToFormula("9");
                    break;
                case "4":
                    AddToFormula("4");
                    break;
                case "5":
                    AddToFormula("5");
                    break;
                case "6":
                    AddToFormula("6");
                    break;
                case "1":
                    AddToFormula("1");
                    break;
                case "2":
                    AddToFormula("2");
                    break;
                case "3":
                    AddToFormula("3");
                    break;
                case "Brackets":
                    // AddToFormula handles this token on its own: it wraps the current selection
                    // in brackets instead of inserting the text.
                    AddToFormula(" () ");
                    break;
                case "BracketSx":
                    AddToFormula(" ( ");
                    break;
                case "0":
                    AddToFormula("0");
                    break;
                case "BracketDx":
                    AddToFormula(" ) ");
                    break;
                case "Add":
                    AddToFormula(" + ");
                    break;
                case "Sub":
                    AddToFormula(" - ");
                    break;
                case "Mul":
                    AddToFormula(" * ");
                    break;
                case "Div":
                    AddToFormula(" / ");
                    break;
                case "Max":
                    AddToFormula(" MAX ");
                    break;
                case "Min":
                    AddToFormula(" MIN ");
                    break;
                case "Avg":
                    AddToFormula(" AVG ");
                    break;
                case "Pow":
                    AddToFormula(" ^ ");
                    break;
                case "Sqrt":
                    AddToFormula(" SQRT ");
                    break;
                case "Log":
                    AddToFormula(" LOG ");
                    break;
                case "Perg":
                    AddToFormula(" % ");
                    break;
                case "Lin":
                    AddToFormula(" LIN ");
                    break;
                case "Deint":
                    AddToFormula(" DER ");
                    break;
                case "Check":
                    // The last three commands run actions instead of inserting text.
                    CheckFormula();
                    break;
                case "CoordinateAdd":
                    XYAddCoordinate();
                    break;
                case "CoordinateDelete":
                    XYDeleteCoordinate();
                    break;
            }
        }

        /// <summary>
        /// Add given sign to formula as text
        /// </summary>
        /// <param name="txt"></param>
        public void AddToFormula(string txt)
        {
            // Without a bound editor the caret position is unknown, so nothing is inserted.
            if (TextEditFormulaTxt == null) return;
            // A null formula becomes empty so that Insert has a string to work on.
            if (FormulaTxt == null) FormulaTxt = string.Empty;
            // Get where and how many chars will be replaced in input string
            int currPos = TextEditFormulaTxt.SelectionStart;
            // Only the bracket case uses the selection length. Every other token is inserted at
            // SelectionStart, and the selected text stays in place.
            int nSel = TextEditFormulaTxt.SelectionLength;

            // Add Brackets
            if (txt == " () ")
            {
                // Wraps the selection. For example, with text "a+b", caret 0 and selection length
                // 3, "(" goes to index 0 and ")" to index 4. The result is "(a+b)", with the caret
                // at 5.
                FormulaTxt = FormulaTxt.Insert(currPos, "(");
                currPos++;
                currPos = currPos + nSel;
                FormulaTxt = FormulaTxt.Insert(currPos, ")");
                currPos++;

                // Put cursor to end of complete operator
                TextEditFormulaTxt.SelectionStart = currPos;
                return;
            }


            // Get Signals sequence
            if (_InputContent != null)
            {
                // When there is no input page, the list left by an earlier call is used.
                _FormulaSignals = _InputContent.GetSelectedSignals();
            }


            if (_FormulaSignals != null)
            {
                // Sorting by Ordinal makes the token order independent of the order of selection.
                // For example, selecting S3 then S1 and pressing Add gives "(S1 + S3)".
                _FormulaSignals = _FormulaSignals.OrderBy(o => o.Ordinal).ToList();

                // With exactly one selected signal and a one-operand token, S inserts the bare
                // signal name, and any other such token is followed directly by that name. For
                // example, " SQRT " with signal 2 gives " SQRT S2".
                if (_FormulaSignals.Count() == 1 && IsUnaryOperator(txt))
                {
                    string InsertTxt = "";
                    // Put sign to text
                    if (txt == "S")
                    {
                        InsertTxt = "S" + _FormulaSignals[0].Ordinal;
                        FormulaTxt = FormulaTxt.Insert(currPos, InsertTxt);
                        currPos = currPos + InsertTxt.Length;

                        // Put cursor to end of complete operator
                        TextEditFormulaTxt.SelectionStart = currPos;
                        return;
                    }
                    else
                    {
                        // Put operator and sign to text
                        InsertTxt = txt + "S" + _FormulaSignals[0].Ordinal;
                        FormulaTxt = FormulaTxt.Insert(currPos, InsertTxt);
                        currPos = currPos + InsertTxt.Length;

                        // Put cursor to end of complete operator
                        TextEditFormulaTxt.SelectionStart = currPos;
                        return;
                    }

                }
                else
                if (_FormulaSignals.Count() == 2 && IsBinaryOperator(txt))
                {
                    // With exactly two selected signals and LOG, ^ or %, the operator goes between
                    // them inside one pair of brackets. For example, " ^ " with S1 and S4 gives
                    // "(S1 ^ S4)". With any other count these tokens fall through to plain
                    // insertion.
                    bool first = false;
                    string InsertTxt = "";
                    // Put brackets
                    FormulaTxt = FormulaTxt.Insert(currPos, "(");
                    currPos++;


                    // first records that a signal has already been written, so the operator is
                    // placed only between signals and never before the first one.
                    foreach (LinkPageSignalInfo sign in _FormulaSignals)
                    {
                        if (first == true)
                        {
                            FormulaTxt = FormulaTxt.Insert(currPos, txt);
                            currPos = currPos + txt.Length;
                        }

                        InsertTxt = "S" + sign.Ordinal;
                        FormulaTxt = FormulaTxt.Insert(currPos, InsertTxt);
                        currPos = currPos + InsertTxt.Length;
                        first = true;
                    }

                    // Put brackets
                    FormulaTxt = FormulaTxt.Insert(currPos, ")");
                    currPos++;

                    // Put cursor to end of complete operator
                    TextEditFormulaTxt.SelectionStart = currPos;
                    return;
                }
                else
                if (_FormulaSignals.Count() >= 2 && IsMultiOperator(txt))
                {
                    // Put brackets
                    if (txt == " AVG ")
                    {
                        // AVG becomes a sum divided by the number of signals, and the AVG token
                        // itself is not written. For example, S1, S2 and S5 give "((S1 + S2 +
                        // S5)/3)".
                        FormulaTxt = FormulaTxt.Insert(currPos, "((");
                        currPos = currPos + 2;
                        // txt is reused as the separator between signals, so the loop below joins
                        // the signals with " + ".
                        txt = " + ";
                        bool first = false;
                        string InsertTxt = "";
                        foreach (LinkPageSignalInfo sign in _FormulaSignals)
                        {
                            if (first == true)
                            {
                                FormulaTxt = FormulaTxt.Insert(currPos, txt);
                                currPos = currPos + txt.Length;
                            }

                            InsertTxt = "S" + sign.Ordinal;
                            FormulaTxt = FormulaTxt.Insert(currPos, InsertTxt);
                            currPos = currPos + InsertTxt.Length;
                            first = true;
                        }

                        // Put brackets
                        InsertTxt = ")/" + _FormulaSignals.Count + ")";
                        FormulaTxt = FormulaTxt.Insert(currPos, InsertTxt);
                        currPos = currPos + InsertTxt.Length;

                        // Put cursor to end of complete operator
                        TextEditFormulaTxt.SelectionStart = currPos;
                        return;
                    }
                    else
                    {
                        // Every other token that takes several signals is repeated between each
                        // pair of neighbours. For example, " MAX " with S1, S2 and S3 gives "(S1
                        // MAX S2 MAX S3)", and " - " with S1 and S2 gives "(S1 - S2)".
                        FormulaTxt = FormulaTxt.Insert(currPos, "(");
                        currPos++;
                    }

                    bool first2 = false;
                    string InsertTxt2 = "";
                    foreach (LinkPageSignalInfo sign in _FormulaSignals)
                    {
                        if (first2 == true)
                        {
                            FormulaTxt = FormulaTxt.Insert(currPos, txt);
                            currPos = currPos + txt.Length;
                        }

                        InsertTxt2 = "S" + sign.Ordinal;
                        FormulaTxt = FormulaTxt.Insert(currPos, InsertTxt2);
                        currPos = currPos + InsertTxt2.Length;
                        first2 = true;
                    }

                    // Put brackets
                    FormulaTxt = FormulaTxt.Insert(currPos, ")");
                    currPos++;

                    // Put cursor to end of complete operator
                    TextEditFormulaTxt.SelectionStart = currPos;
                    return;
                }
            }

            // Fallback for every other case: no signal list, or a signal count that does not suit
            // the token's kind. The token is inserted unchanged at the caret, so an operator
            // pressed with no signals selected gives just " + ".
            FormulaTxt = FormulaTxt.Insert(currPos, txt);
            currPos = currPos + txt.Length;

            // Put cursor to end of complete operator
            TextEditFormulaTxt.SelectionStart = currPos;
        }

        /// <summary>
        /// Tokens that take one signal. S is included so that it picks up the selected signal's
        /// number.
        /// </summary>
        private bool IsUnaryOperator(string txt)
        {
            if (txt == " LIN ") return true;
            if (txt == " DER ") return true;
            if (txt == " SQRT ") return true;
            if (txt == "S") return true;
            return false;
        }

        /// <summary>
        /// Tokens that take exactly two signals.
        /// </summary>
        private bool IsBinaryOperator(string txt)
        {
            if (txt == " LOG ") return true;
            if (txt == " ^ ") return true;
            if (txt == " % ") return true;
            return false;
        }

        /// <summary>
        /// Tokens that take two or more signals and are repeated between each of them. AVG is
        /// rewritten as a sum over a count.
        /// </summary>
        private bool IsMultiOperator(string txt)
        {
            if (txt == " + ") return true;
            if (txt == " - ") return true;
            if (txt == " * ") return true;
            if (txt == " / ") return true;
            if (txt == " MAX ") return true;
            if (txt == " MIN ") return true;
            if (txt == " AVG ") return true;
            return false;
        }

        /// <summary>
        /// Check formula
        /// </summary>
        public void CheckFormula()
        {
            // A null formula becomes empty so that the parser always receives a string.
            if (FormulaTxt == null) FormulaTxt = string.Empty;

            // Earlier steps are hidden and cleared before evaluation, so a failed parse leaves no
            // steps from the last check on screen.
            VisibilityResultStep = Visibility.Hidden;
            CalculationStepList.Clear();

            // Get test values
            if (_InputContent != null)
            {
                // Test values come from all signals on the input page, not just the selected ones.
                _FormulaSignals = _InputContent.GetAllSignals();
            }

            // Try to Parse
            Node filterNode = Parser.Parse(FormulaTxt, toDict());

            // The parser receives the text together with the linearisation table built by toDict.
            // When the parse gives no node, only the error message is shown.
            if (filterNode != null)
            {
                // Dictionary from Signals
                Dictionary<string, double> dictionary = new Dictionary<string, double>();
                if (_FormulaSignals != null)
                {
                    foreach (LinkPageSignalInfo sign in _FormulaSignals.ToList())
                    {
                        // Each test value is keyed by S plus the signal's ordinal, the same names
                        // AddToFormula writes. If an ordinal repeats, the first signal's value is
                        // kept.
                        string key = "S" + sign.Ordinal;
                        if (dictionary.ContainsKey(key) == false)
                        {
                            dictionary.Add(key, sign.TestDouble);
                        }
                    }
                }

                // Dictionary from Outputs
                if (_FunctionManagerViewModel != null && _FunctionManagerViewModel.SignalList.Count >= 4)
                {
                    // O1 to O4 take their values from the first four entries of the math view
                    // model's signal list. They are added only when that list has at least four
                    // entries; otherwise the dictionary holds no O keys.
                    dictionary.Add("O1", _FunctionManagerViewModel.SignalList[0].TestValueDouble);
                    dictionary.Add("O2", _FunctionManagerViewModel.SignalList[1].TestValueDouble);
                    dictionary.Add("O3", _FunctionManagerViewModel.SignalList[2].TestValueDouble);
                    dictionary.Add("O4", _FunctionManagerViewModel.SignalList[3].TestValueDouble);
                }



                List<ExpressionCalculationStepInfo> list = new List<ExpressionCalculationStepInfo>();


                // Eval takes the dictionary and the step list by reference and returns the overall
                // result. The result text uses the current culture's number format.
                double result = filterNode.Eval(ref dictionary, ref list);
                CheckFormulaResultTxt = result.ToString();

                // The step list is shown only when Eval left a list, but the result text is set in
                // either case.
                if (list != null)
                {
                    foreach (ExpressionCalculationStepInfo step in list)
                    {
                        CalculationStepList.Add(step);
                    }

                    //Renominate
                    int count = 1;
                    // Renames the steps in list order to "Step 1", "Step 2" and so on. Every
                    // operand that named a step by its old name is rewritten, together with its
                    // full text in the form "name (test value)". For example, if the second step's
                    // right operand was the first step's old name, it becomes "Step 1 (value)".
                    foreach (ExpressionCalculationStepInfo step in CalculationStepList)
                    {
                        string oldStepName = step.StepName;
                        step.StepName = "Step " + count++;
                        foreach (ExpressionCalculationStepInfo step2 in CalculationStepList)
                        {
                            if (step2.OpDxText == oldStepName)
                            {
                                step2.OpDxText = step.StepName;
                                step2.OpDxTextFull = step2.OpDxText + " (" + step2.OpDxTestValue.ToString() + ")";
                            }

                            if (step2.OpSxText == oldStepName)
                            {
                                step2.OpSxText = step.StepName;
                                step2.OpSxTextFull = step2.OpSxText + " (" + step2.OpSxTestValue.ToString() + ")";
                            }
                        }
                    }


                    VisibilityResultStep = Visibility.Visible;
                }
            }
            else
            {
                // On a failed parse the step list stays cleared and hidden, and only this fixed
                // text is shown.
                CheckFormulaResultTxt = "Error on formula";
            }

        }

        #endregion

        #region Coordinates


        /// <summary>
        /// Lin coordinates expand state
        /// </summary>
        public bool LinCoordinatesExpanded
        {
            get => _LinCoordinatesExpanded;
            set
            {
                if (_LinCoordinatesExpanded == value)
                {
                    return;
                }

                _LinCoordinatesExpanded = value;
                OnPropertyChanged(nameof(LinCoordinatesExpanded));
            }
        }

        /// <summary>
        /// Coordinates list
        /// </summary>
        public AsyncObservableCollection<RowLinCoordinatesViewModel> LinCoordinates
        {
            get => _LinCoordinates;
            set
            {
                if (Equals(_LinCoordinates, value))
                {
                    return;
                }

                _LinCoordinates = value;
                OnPropertyChanged(nameof(LinCoordinates));
            }
        }


        /// <summary>
        /// Selected coordinates list
        /// </summary>
        public IList<RowLinCoordinatesViewModel> SelectedLinCoordinates
        {
            get => _SelectedLinCoordinates;
            set
            {
                if (Equals(_SelectedLinCoordinates, value))
                {
                    return;
                }

                _SelectedLinCoordinates = value;
                OnPropertyChanged(nameof(SelectedLinCoordinates));
            }
        }

        /// <summary>
        /// Add a coordinate
        /// </summary>
        public void XYAddCoordinate()
        {
            // A new row copies the last row in list order, which is not always the row with the
            // highest X. With no rows, it starts at (0, 0).
            RowLinCoordinatesViewModel Line = LinCoordinates.LastOrDefault();
            if (Line != null)
            {
                LinCoordinates.Add(new RowLinCoordinatesViewModel(Line.ValueX, Line.ValueY, this));
            }
            else
            {
                LinCoordinates.Add(new RowLinCoordinatesViewModel(0.0, 0.0, this));
            }
        }

        /// <summary>
        /// Delete selected coordinate
        /// </summary>
        public void XYDeleteCoordinate()
        {
            if (SelectedLinCoordinates != null)
            {
                // The loop runs over a copy of the selection, so removing rows cannot change the
                // sequence being iterated.
                foreach (RowLinCoordinatesViewModel Item in SelectedLinCoordinates.ToList())
                {
                    LinCoordinates.Remove(Item);
                }
            }
        }

        #endregion

        public string Calcolo
        {
            get => _Calcolo;
            set
            {
                if (string.Equals(_Calcolo, value, StringComparison.Ordinal))
                {
                    return;
                }
                _Calcolo = value;
                OnPropertyChanged(nameof(Calcolo));
            }
        }

        /// <summary>
        /// The linearisation's Y at x, as the chart draws it: the straight line between the two
        /// coordinates around x (in X order); before the first or after the last coordinate that
        /// coordinate's Y; 0 while the table is empty.
        /// </summary>
        public double CalculateXY(double x)
        {
            // The rows are sorted by X on each call. For example, with (0,0) and (10,20), x = 2.5
            // falls in the segment that ends at 10 and gives 0 + 20 × 2.5 / 10 = 5.
            var points = LinCoordinates.OrderBy(o => o.ValueX).ToList();
            if (points.Count == 0)
                return 0;
            if (x <= points[0].ValueX)
                return points[0].ValueY;
            for (var i = 1; i < points.Count; i++)
            {
                // A segment whose two ends share the same X is never used. Reaching it requires x
                // to be greater than its left end, so the <= test fails and no division by zero
                // happens.
                if (x <= points[i].ValueX)
                    return points[i - 1].ValueY + (points[i].ValueY - points[i - 1].ValueY) * (x - points[i - 1].ValueX) / (points[i].ValueX - points[i - 1].ValueX);
            }
            return points[points.Count - 1].ValueY;
        }

        /// <summary>
        /// Builds the linearisation lookup from X to Y. When X repeats, only the first row's Y is kept.
        /// </summary>
        public Dictionary<double, double> toDict()
        {
            Dictionary<double, double> dict = new Dictionary<double, double>();
            // Rows are read in table order, not sorted. For example, rows (1,5) then (1,9) map 1
            // to 5.
            foreach (RowLinCoordinatesViewModel coordinate in LinCoordinates)
            {
                if (dict.ContainsKey(coordinate.ValueX) == false)
                {
                    dict.Add(coordinate.ValueX, coordinate.ValueY);
                }
            }
            return dict;

        }
        #endregion Public Properties
    }

    /// <summary>
    /// Sends each execution to the owning FormulaViewModel. The parameter is cast straight to
    /// string, so any other type throws InvalidCastException. CanExecute always returns true, and
    /// this class never raises CanExecuteChanged.
    /// </summary>
    public class PanelCommand : ICommand
    {
        readonly FormulaViewModel _multigateFormulaViewModel;
        public PanelCommand(FormulaViewModel multigateFormulaViewModel)
        {
            _multigateFormulaViewModel = multigateFormulaViewModel;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // A null parameter passes the cast and is ignored by PanelCmdExecute.
            _multigateFormulaViewModel.PanelCmdExecute((string)parameter);
        }
    }


    /// <summary>
    /// One X/Y row of the linearisation table, created when the formula loads or a coordinate is
    /// added. Save, CalculateXY and toDict read its ValueX and ValueY.
    /// </summary>
    public class RowLinCoordinatesViewModel : BaseViewModel
    {


        #region Field Private

        FormulaViewModel _vm;
        int _Index;
        double _ValueX;
        double _ValueY;

        #endregion

        #region Ctor
        public RowLinCoordinatesViewModel(double x, double y, FormulaViewModel vm)
        {
            _vm = vm;
            ValueX = x;
            ValueY = y;
        }


        #endregion

        #region Public Properties
        public int Index
        {
            get => _Index;
            set
            {
                if (_Index == value)
                {
                    return;
                }

                _Index = value;
                OnPropertyChanged(nameof(Index));
            }
        }


        public double ValueX
        {
            get => _ValueX;
            set
            {
                // Exact double comparison: writing the same value raises no notification. NaN is
                // never equal to itself, so writing NaN always raises one.
                if (_ValueX != value)
                {
                    _ValueX = value;
                    OnPropertyChanged(nameof(ValueX));
                }
            }
        }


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
        #endregion

    }
}
