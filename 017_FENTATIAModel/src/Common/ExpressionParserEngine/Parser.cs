/*
 * Builds a tree of Node objects from a tokenizer by recursive descent and returns null when the
 * input cannot be parsed. Addition and subtraction bind loosest, every other binary operator
 * shares one tighter level, and unary signs bind tighter still; each level is left-associative.
 * The optional table passed as lin feeds the Lin operator, which interpolates linearly through
 * CalculateXY. The tokenizer must already be on the first token, because parsing reads its current
 * token before advancing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty;

namespace FENTATIA.Model.Common.ExpressionParserEngine
{
    /// <summary>
    /// Parser.
    /// </summary>
    public class Parser
    {
        Tokenizer _tokenizer;
        IDictionary<double, double> _lin;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="tokenizer"></param>
        /// <param name="lin"></param>
        public Parser(Tokenizer tokenizer, IDictionary<double, double> lin = null)
        {
            // A null table is replaced with an empty one, so later code can read _lin without a
            // null check.
            _tokenizer = tokenizer;
            _lin = lin;
            if(_lin == null)
                _lin = new Dictionary<double, double>();
        }

        /// <summary>
        /// Parse expression
        /// </summary>
        public Node ParseExpression()
        {
            var expression = ParseAddSubtract();
            // Parsing stops at the first token that no rule consumes, and only end of input or an
            // identifier is accepted there. For "1 2" the leftover number makes the result null.
            if (_tokenizer.Token != Token.Identifier && _tokenizer.Token != Token.EOF)
            {
                return null;
            }
            return expression;
        }

        /// <summary>
        /// Parse add/subtract.
        /// </summary>
        /// <returns></returns>
        Node ParseAddSubtract()
        {
            var lhs = ParseMultiplyDivide();

            while (true)
            {
                Func<double, double, double> binop = null;

                if(_tokenizer.Token == Token.Add)
                    binop = (a, b) => a + b;
                else if(_tokenizer.Token == Token.Subtract)
                    binop = (a, b) => a - b;

                if (binop == null)
                    return lhs;

                Token opSymbol = _tokenizer.Token;
                _tokenizer.NextToken();

                var rhs = ParseMultiplyDivide();

                // Each new operator wraps the tree built so far, so "5-2-1" becomes (5-2)-1 = 1.
                lhs = new NodeBinary(lhs, rhs, binop, opSymbol);
            }
        }

        /// <summary>
        /// Parse multiply/divide.
        /// </summary>
        /// <returns></returns>
        Node ParseMultiplyDivide()
        {
            var lhs = ParseUnary();

            while (true)
            {
                Func<double, double, double> binop = null;

                // All these operators share one precedence, so "2*3^2" is (2*3)^2 = 36, while
                // "2+3^2" is 2+9 = 11. Log uses b as the base (8 log 2 = 3), and Perg gives
                // a*b/100 (200 perg 15 = 30). Sqrt, Der and NotBitWise use only the right operand.
                // The bitwise operators convert both operands with Convert.ToInt32, which rounds,
                // so 6 & 3 = 2.
                if (_tokenizer.Token == Token.Multiply)
                    binop = (a, b) => a * b;
                else if (_tokenizer.Token == Token.Divide)
                    binop = (a, b) => a / b;
                else if (_tokenizer.Token == Token.Exp)
                    binop = (a, b) => Math.Pow(a, b);
                else if (_tokenizer.Token == Token.Max)
                    binop = (a, b) => Math.Max(a, b);
                else if (_tokenizer.Token == Token.Min)
                    binop = (a, b) => Math.Min(a, b);
                else if (_tokenizer.Token == Token.Log)
                    binop = (a, b) => Math.Log(a, b);
                else if (_tokenizer.Token == Token.Sqrt)
                    binop = (a, b) => Math.Sqrt(b);
                else if (_tokenizer.Token == Token.Perg)
                    binop = (a, b) => ((a ) * (b)) / 100;
                else if (_tokenizer.Token == Token.Lin)
                {
                    // The choice is fixed when the node is built. With a nonempty table Lin maps
                    // the right operand through CalculateXY; otherwise it returns the right
                    // operand unchanged. The left operand is unused either way.
                    if (_lin != null && _lin.Any())
                        binop = (a, b) => CalculateXY(b);
                    else
                        binop = (a, b) => (b * 1);
                }
                else if (_tokenizer.Token == Token.Der)
                    binop = (a, b) => (b * 1);
                else if (_tokenizer.Token == Token.AndBitWise)
                    binop = (a, b) => (Convert.ToInt32(a) & Convert.ToInt32(b));
                else if (_tokenizer.Token == Token.OrBitWise)
                    binop = (a, b) => (Convert.ToInt32(a) | Convert.ToInt32(b));
                else if (_tokenizer.Token == Token.NotBitWise)
                    binop = (a, b) => (~Convert.ToInt32(b));
                else if (_tokenizer.Token == Token.XorBitWise)
                    binop = (a, b) => (Convert.ToInt32(a) ^ Convert.ToInt32(b));
                if (binop == null)
                    return lhs;

                // The token is saved before advancing so the node records the operator that
                // produced it.
                Token opSymbol = _tokenizer.Token;
                _tokenizer.NextToken();

                var rhs = ParseUnary();

                lhs = new NodeBinary(lhs, rhs, binop, opSymbol);
            }
        }

        /// <summary>
        /// Parse unary.
        /// </summary>
        /// <returns></returns>
        Node ParseUnary()
        {
            // Leading plus signs are skipped and each minus wraps the rest in a negation, so "--3"
            // is 3. Unary binds tighter than any binary operator, so "-2^2" is (-2)^2 = 4.
            while (_tokenizer.Token == Token.Add)
            {
                _tokenizer.NextToken();
            }

            if (_tokenizer.Token == Token.Subtract)
            {
                _tokenizer.NextToken();
                return new NodeUnary(ParseUnary(), a => -a);
            }

            return ParseLeaf();
        }

        /// <summary>
        /// Parse leaf.
        /// </summary>
        /// <returns></returns>
        Node ParseLeaf()
        {
            if (_tokenizer.Token == Token.Number)
            {
                // Numbers parsed here are never marked as binary literals.
                var node = new NodeNumber(_tokenizer.Number, false);
                _tokenizer.NextToken();
                return node;
            }

            if (_tokenizer.Token == Token.OpenParens)
            {
                _tokenizer.NextToken();
                var expr = ParseAddSubtract();
                // A missing close parenthesis makes only this leaf null; the null then sits inside
                // the parent node.
                if (_tokenizer.Token != Token.CloseParens)
                {
                    return null;
                }
                _tokenizer.NextToken();
                return expr;
            }

            if (_tokenizer.Token == Token.Identifier)
            {
                var identifier = _tokenizer.Identifier;
                _tokenizer.NextToken();

                // An identifier not followed by "(" is read as a variable.
                if (_tokenizer.Token != Token.OpenParens)
                {
                    return new NodeVariable(identifier);
                }

                _tokenizer.NextToken();

                var params_list = new List<Node>();
                while (true)
                {
                    // Each argument is a full add/subtract expression, and commas separate the
                    // arguments.
                    params_list.Add(ParseAddSubtract());
                    if (_tokenizer.Token != Token.Comma)
                        break;

                    _tokenizer.NextToken();
                }

                if (_tokenizer.Token != Token.CloseParens)
                {
                    return null;
                }

                _tokenizer.NextToken();
                return new NodeFunctionCall(
                    identifier,
                    params_list.ToArray());
            }

            // Any other token, including end of input, yields a null leaf without advancing.
            return null;
        }

        /// <summary>
        /// Calculate XY.
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        public double CalculateXY(double x)
        {
            // Interpolates linearly between the points sorted by key and clamps to the first or
            // last value outside their range. Example with points (0,0) and (10,100): x=4 falls in
            // segment 0..10 and returns 0 + 4*(100-0)/10 = 40. With the same points, x=-1 returns
            // 0 and x=20 returns 100. An empty table returns x unchanged.
            var maskValue = _lin.OrderBy(l => l.Key);

            if (maskValue == null || maskValue.Count() == 0)
                return x;

            if (x <= maskValue.First().Key)
                return maskValue.First().Value;

            if (x >= maskValue.Last().Key)
                return maskValue.Last().Value;

            double xvalue1 = maskValue.First().Key;
            double yvalue1 = maskValue.First().Value;
            double xvalue2 = maskValue.First().Key;
            double yvalue2 = maskValue.First().Value;

            // The loop stops at the first point whose key exceeds x; xvalue1 and yvalue1 then hold
            // the point before it, so x lies in [xvalue1, xvalue2).
            foreach (KeyValuePair<double, double> mask in maskValue)
            {
                xvalue2 = mask.Key;
                yvalue2 = mask.Value;
                if (x >= xvalue1 && x < xvalue2) break;
                xvalue1 = mask.Key;
                yvalue1 = mask.Value;
            }
            var xdelta = xvalue2 - xvalue1;
            if (xdelta == 0d)
            {
                return yvalue1;
            }
            return yvalue1 + ((x - xvalue1) * ((yvalue2 - yvalue1)
                    / xdelta));
        }

        /// <summary>
        /// simple parse
        /// </summary>
        /// <param name="str"></param>
        /// <param name="lin"></param>
        /// <returns></returns>
        public static Node Parse(string str, IDictionary<double, double> lin = null)
        {
            // Convenience overload that tokenizes the given text through a StringReader.
            return Parse(
                new Tokenizer(new System.IO.StringReader(str)), lin);
        }

        /// <summary>
        /// Parse the tokens of a tokenizer into a node.
        /// </summary>
        /// <param name="tokenizer"></param>
        /// <param name="lin"></param>
        public static Node Parse(Tokenizer tokenizer, IDictionary<double, double> lin = null)
        {
            var parser = new Parser(tokenizer, lin);

            return parser.ParseExpression();
        }
    }

}
