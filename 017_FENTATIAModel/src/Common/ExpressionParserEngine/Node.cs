/*
 * Defines the expression tree that Parser builds and evaluates it recursively to a double. Each
 * Eval receives a variable map, from which NodeVariable reads values, and an optional step list.
 * NodeBinary evaluates its left operand, then its right, applies its operator delegate and, when a
 * list is passed, appends a step describing the operation. Steps therefore come out in post-order,
 * with inner operations first. NodeBinary names its child binary nodes just before evaluating
 * them, so step names follow their position in the tree, and a missing variable adds an error step
 * and counts as 0.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace FENTATIA.Model.Common.ExpressionParserEngine
{
    /// <summary>
    /// Node
    /// </summary>
    public abstract class Node
    {
        /// <summary>
        /// Eval.
        /// </summary>
        /// <param name="variableInfo"></param>
        /// <param name="calcStepInfo"></param>
        /// <returns></returns>
        public abstract double Eval(ref Dictionary<string, double> variableInfo, ref List<ExpressionCalculationStepInfo> calcStepInfo);
    }

    /// <summary>
    /// Node binary.
    /// </summary>
    public class NodeBinary : Node
    {
        /// <summary>
        /// Either operand may be null after a failed parse; Eval then uses 0 for that side.
        /// </summary>
        private Node _lhs;
        private Node _rhs;
        private Func<double, double, double> _op;

        /// <summary>
        /// _index and _name together form the step name returned by GeName, and a parent fills them
        /// through SetName.
        /// </summary>
        int _index;
        string _name;
        string _lhsSymbol;
        string _rhsSymbol;
        /// <summary>
        /// Kept for the step record: it becomes the Operator text and selects the mask formatting
        /// in Eval.
        /// </summary>
        Token _opSymbol;

        /// <summary>
        /// Node binary contructor.
        /// </summary>
        /// <param name="lhs"></param>
        /// <param name="rhs"></param>
        /// <param name="op"></param>
        /// <param name="token"></param>
        public NodeBinary(Node lhs, Node rhs, Func<double, double, double> op, Token token)
        {
            _lhs = lhs;
            _rhs = rhs;
            _op = op;
            _opSymbol = token;

            _index = 0;
            _name = string.Empty;
        }

        /// <summary>
        /// Sets the position index and appends the direction letter to the name; the parent's
        /// GetSymbol calls it each time the parent evaluates.
        /// </summary>
        public void SetName(int index, string dir)
        {
            _index = index;
            _name += dir;
        }

        public string GeName()
        {
            // Example: index 1 with name "A" gives "1A".
            return _index.ToString() + _name;
        }

        /// <summary>
        /// Returns the label a step shows for an operand. A binary child is named first and its
        /// name returned, and a variable gives its name. A number gives "number", or a 16-digit
        /// binary string when flagged as a binary literal. A unary node gives "unary", and anything
        /// else an empty string.
        /// </summary>
        private string GetSymbol(Node node, int index, string dir)
        {
            if (node is NodeBinary binary)
            { 
                binary.SetName(index, dir);
                return binary.GeName();
            }
            if (node is NodeVariable nodeVariable)
            {
                return nodeVariable.GetVariableName();
            }
            if (node is NodeNumber number)
            {
                double val = number.GetValue();
                // Example: value 5 gives "b0000000000000101"; the cast to int drops any fraction.
                if (number.IsBinaryLiteral)
                {
                    // CONVERT INTO BINARY STRING
                    return "b" + Convert.ToString((int)val, 2).PadLeft(16, '0');
                }

                return "number";
            }
            if (node is NodeUnary)
            {
                return "unary";
            }

            return string.Empty;
        }

        /// <summary>
        /// Eval.
        /// </summary>
        /// <param name="variableInfo"></param>
        /// <param name="calcStepInfo"></param>
        /// <returns></returns>
        public override double Eval(ref Dictionary<string, double> variableInfo, ref List<ExpressionCalculationStepInfo> calcStepInfo)
        {
            double lhs = 0;
            double rhs = 0;

            if (_lhs != null)
            {
                // The child is named before it evaluates, so its own step and its children's
                // indices use the new name. Example: a root with index 0 names its left binary
                // child "1A" and its right one "2B", and the right child of "1A" becomes "3B".
                _lhsSymbol = GetSymbol(_lhs, _index + 1, "A");
                lhs = _lhs.Eval(ref variableInfo, ref calcStepInfo);
            }
            if (_rhs != null)
            {
                _rhsSymbol = GetSymbol(_rhs, _index + 2, "B");
                rhs = _rhs.Eval(ref variableInfo, ref calcStepInfo);
            }
           
            var result = _op(lhs, rhs);

            // The step is added only after both children have added theirs, so for (a+b)*c the
            // addition step comes before the multiplication step.
            if (calcStepInfo != null)
            {
                var step = new ExpressionCalculationStepInfo()
                {
                    StepName = this.GeName(),
                    OpSxTestValue = lhs,
                    OpDxTestValue = rhs,
                    Result = result,
                    OpSxText = _lhsSymbol,
                    OpSxTextFull = _lhsSymbol + " (" + lhs.ToString() + ")",
                    OpDxText = _rhsSymbol,
                    OpDxTextFull = _rhsSymbol + " (" + rhs.ToString() + ")",
                };

                // For the two mask operators the operator text is fixed, and a binary-literal
                // operand is shown as a 16-digit binary string with its value. Other operators use
                // the token's own text.
                if (_opSymbol == Token.MaskLogicAll || _opSymbol == Token.MaskLogicAny)
                {
                    step.Operator = _opSymbol == Token.MaskLogicAll ? "MaskAll" : "MaskAny";
                    // FORMAT BINARY
                    var fLhs = GetFormattedBinary(_lhs, lhs, step.OpSxText, step.OpSxTextFull);
                    step.OpSxText = fLhs.text;
                    step.OpSxTextFull = fLhs.full;

                    var fRhs = GetFormattedBinary(_rhs, rhs, step.OpDxText, step.OpDxTextFull);
                    step.OpDxText = fRhs.text;
                    step.OpDxTextFull = fRhs.full;
                }
                else
                    step.Operator = _opSymbol.ToString();


                // The "number" placeholder from GetSymbol becomes "N" plus the value, so 3 gives
                // "N3"; the Full texts keep "number (3)".
                if (step.OpSxText == "number")
                    step.OpSxText = "N" + step.OpSxTestValue.ToString();
                if (step.OpDxText == "number")
                    step.OpDxText = "N" + step.OpDxTestValue.ToString();

                calcStepInfo.Add(step);
            }
            return result;
        }

        /// <summary>
        /// Returns the binary form only for a number node flagged as a binary literal; otherwise it
        /// returns the passed texts unchanged.
        /// </summary>
        private (string text, string full) GetFormattedBinary(Node node, double val, string currentText, string currentFull)
        {
            if (node is NodeNumber number && number.IsBinaryLiteral)
            {
                string binaryStr = "b" + Convert.ToString((int)val, 2).PadLeft(16, '0');
                return (binaryStr, binaryStr + " (" + val.ToString() + ")");
            }
            return (currentText, currentFull);
        }
    }

    /// <summary>
    /// Node function Call.
    /// </summary>
    public class NodeFunctionCall : Node
    {
        readonly string _functionName;
        readonly Node[] _arguments;

        /// <summary>
        /// Node function Call constructor.
        /// </summary>
        /// <param name="functionName"></param>
        /// <param name="arguments"></param>
        public NodeFunctionCall(string functionName, Node[] arguments)
        {
            _functionName = functionName;
            _arguments = arguments;
        }

        /// <summary>
        /// Eval.
        /// </summary>
        /// <param name="variableInfo"></param>
        /// <param name="calcStepInfo"></param>
        /// <returns></returns>
        public override double Eval(ref Dictionary<string, double> variableInfo, ref List<ExpressionCalculationStepInfo> calcStepInfo)
        {
            double[] values = new double[_arguments.Length];

            // Arguments are evaluated in order, so their steps and missing-variable errors are
            // recorded in the shared list.
            for (int i = 0; i < _arguments.Length; i++)
            {
                // An empty argument, such as in "f()", is null and evaluates as 0.
                values[i] = _arguments[i] != null ? _arguments[i].Eval(ref variableInfo, ref calcStepInfo) : 0;
            }

            return 0;
        }
    }

    /// <summary>
    /// Node number.
    /// </summary>
    class NodeNumber : Node
    {
        private double _number;

        /// <summary>
        /// Node number constructor.
        /// </summary>
        /// <param name="number"></param>
        /// <param name="isBinaryLiteral"></param>
        public NodeNumber(double number, bool isBinaryLiteral = false)
        {
            _number = number;
            IsBinaryLiteral = isBinaryLiteral;
        }

        /// <summary>
        /// Set only through the constructor; NodeBinary reads it to show the operand as binary
        /// text.
        /// </summary>
        public bool IsBinaryLiteral { get; }

        public double GetValue()
        {
            return _number;
        }

        /// <summary>
        /// Eval.
        /// </summary>
        /// <param name="variableInfo"></param>
        /// <param name="calcStepInfo"></param>
        /// <returns></returns>
        public override double Eval(ref Dictionary<string, double> variableInfo, ref List<ExpressionCalculationStepInfo> calcStepInfo)
        {
            // A number adds no step of its own; its value appears in the parent's step instead.
            return _number;
        }
    }

    /// <summary>
    /// Node unary.
    /// </summary>
    class NodeUnary : Node
    {
        private Node _rhs;
        private Func<double, double> _op;

        /// <summary>
        /// Node unary constructor.
        /// </summary>
        /// <param name="rhs"></param>
        /// <param name="op"></param>
        public NodeUnary(Node rhs, Func<double, double> op)
        {
            _rhs = rhs;
            _op = op;
        }

        /// <summary>
        /// Eval.
        /// </summary>
        /// <param name="variableInfo"></param>
        /// <param name="calcStepInfo"></param>
        /// <returns></returns>
        public override double Eval(ref Dictionary<string, double> variableInfo, ref List<ExpressionCalculationStepInfo> calcStepInfo)
        {
            // The operand may be null, because the parser returns null on a syntax error. A
            // missing operand evaluates as 0.
            var value = _rhs != null ? _rhs.Eval(ref variableInfo, ref calcStepInfo) : 0;
            return _op(value);
        }
    }

    /// <summary>
    /// Node variable.
    /// </summary>
    public class NodeVariable : Node
    {
        private string _variableName;

        /// <summary>
        /// Node variable constructor.
        /// </summary>
        /// <param name="variableName"></param>
        public NodeVariable(string variableName)
        {
            _variableName = variableName;
        }

        /// <summary>
        /// Get variable name.
        /// </summary>
        public string GetVariableName()
        {
            return _variableName;
        }

        /// <summary>
        /// Eval.
        /// </summary>
        /// <param name="variableInfo"></param>
        /// <param name="calcStepInfo"></param>
        /// <returns></returns>
        public override double Eval(ref Dictionary<string, double> variableInfo, ref List<ExpressionCalculationStepInfo> calcStepInfo)
        {
            // A null map is treated like a map that lacks the name.
            if (variableInfo != null && variableInfo.ContainsKey(_variableName))
            {
                return variableInfo[_variableName];
            }

            // The error step carries only ErrorText: its name, operands and operator stay empty or
            // null. Evaluation continues with 0 for this variable.
            if (calcStepInfo != null)
            {
                var step = new ExpressionCalculationStepInfo();
                step.ErrorText = "Variable [" + _variableName + "] not found";
                calcStepInfo.Add(step);
            }

            return 0;
        }
    }
}
