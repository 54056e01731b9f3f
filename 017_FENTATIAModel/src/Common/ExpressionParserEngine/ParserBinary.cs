/*
 * Builds an expression tree from TokenizerBinary tokens by recursive descent. Parse wraps a string
 * in a reader and tokenizer, then ParseExpression descends through ParseAddSubtract,
 * ParseMultiplyDivide, ParseUnary and ParseLeaf. All of them share the tokenizer's position: each
 * reads the current token and calls NextToken to consume it, so a method returns with the first
 * token it could not use still current. Operators at one level fold left to right, and failures
 * come back as null nodes, which can end up nested inside a larger tree instead of raising an
 * exception.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.IO;

#endregion

#region Namespace FENTATIA.Model.Common.ExpressionParserEngine

namespace FENTATIA.Model.Common.ExpressionParserEngine;

#region Class ParserBinary

public class ParserBinary
{
    #region Attributes

    private TokenizerBinary _tokenizer;

    #endregion //Attributes

    #region Constructors

    public ParserBinary(TokenizerBinary tokenizer)
    {
        _tokenizer = tokenizer;
    }
    #endregion //Constructors

    #region Public Methods

    /// <summary>
    /// Returns the tree only when the token left after it is Identifier or EOF, so a leftover token
    /// such as an unmatched ')' gives null.
    /// </summary>
    public Node ParseExpression()
    {
        var retval = ParseAddSubtract();


        if (_tokenizer.Token == Token.Identifier || _tokenizer.Token == Token.EOF)
        {
            return retval;
        }
        
        return null;
    }
    #endregion //Methods

    #region Methods

    /// <summary>
    /// Lowest level: folds Add and Subtract left to right, so 'a - b - c' becomes ((a - b) - c); it
    /// returns once the current token is neither.
    /// </summary>
    private Node ParseAddSubtract()
    {
        // Parse left hand side
        var lhs = ParseMultiplyDivide();

        while (true)
        {
            // Work out the operator
            Func<double, double, double> fn = null;
            var token = _tokenizer.Token;
            switch (token)
            {
                case Token.Add:
                    fn = ((a, b) => a + b);
                    break;

                case Token.Subtract:
                    fn = ((a, b) => a - b);
                    break;
            }

            // Found one?
            if (fn == null)
            {
                return lhs;
            }

            // Skip the operator
            _tokenizer.NextToken();

            // Parse RHS
            var rhs = ParseMultiplyDivide();

            // Create a binary evaluation node
            lhs = new NodeBinary(lhs, rhs, fn, token);
        }
    }

    /// <summary>
    /// Every logic and mask operator sits on this one level with no precedence among them, folded
    /// left to right: 'a OR b AND c' gives ((a OR b) AND c). Operands count as true when greater
    /// than 0, and every result is 1 or 0.
    /// </summary>
    private Node ParseMultiplyDivide()
    {
        // Parse left hand side
        Node lhs = ParseUnary();

        while (true)
        {
            // Work out the operator
            Func<double, double, double> fn = null;
            var token = _tokenizer.Token;
            switch (token)
            {
                case Token.AndLogic:
                    fn = (a, b) => (a > 0 && b > 0) ? 1 : 0;
                    break;
                case Token.NandLogic:
                    fn = (a, b) => !(a > 0 && b > 0) ? 1 : 0;
                    break;
                case Token.OrLogic:
                    fn = (a, b) => (a > 0 || b > 0) ? 1 : 0;
                    break;
                case Token.NorLogic:
                    fn = (a, b) => !(a > 0 || b > 0) ? 1 : 0;
                    break;
                case Token.NotLogic:
                    // The left operand is ignored; for a leading NOT, ParseLeaf returns null and
                    // that null becomes the left side of this node.
                    fn = (a, b) => !(b > 0) ? 1 : 0;
                    break;
                case Token.XorLogic:
                    // False means exactly 0 here, so with a = 2 and b = -1 neither branch holds
                    // and the result is 0.
                    fn = (a, b) => ((a > 0 && b == 0) || (a == 0 && b > 0)) ? 1 : 0;
                    break;
                case Token.XnorLogic:
                    fn = (a, b) => !((a > 0 && b == 0) || (a == 0 && b > 0)) ? 1 : 0;
                    break;
                case Token.MaskLogicAll:
                    fn = (a, b) =>
                    {
                        // Both values are truncated to long; the result is 1 only when every bit
                        // of b is set in a, so a = 13 (1101) and b = 5 (0101) give 13 & 5 = 5 and
                        // thus 1, while a zero mask gives 0.
                        var aa = (long)a;
                        var bb = (long)b;
                        return bb == 0 ? 0 : (aa & bb) == bb ? 1 : 0;
                    };
                    break;
                case Token.MaskLogicAny:
                    fn = (a, b) =>
                    {
                        // 1 when a and b share any set bit: a = 13 and b = 2 give 13 & 2 = 0 and
                        // thus 0; a zero mask also gives 0.
                        var aa = (long)a;
                        var bb = (long)b;
                        return bb == 0 ? 0 : (aa & bb) != 0 ? 1 : 0;
                    };
                    break;
            }

            // Found one?
            if (fn == null)
            {
                return lhs;
            }

            // Skip the operator
            _tokenizer.NextToken();

            // Parse RHS
            var rhs = ParseUnary();

            // Create a binary evaluation node
            lhs = new NodeBinary(lhs, rhs, fn, token);
        }
    }

    // Parse a unary add/subtract
    private Node ParseUnary()
    {
        // Leading '+' signs are dropped; a '-' wraps the rest in a negating node and recursion
        // handles repeats, so '--x' becomes -(-x).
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

    // Parse a leaf node
    private Node ParseLeaf()
    {
        // Is it a number node?
        if (_tokenizer.Token == Token.Number || _tokenizer.Token == Token.BinaryLiteral)
        {
            // The value and its kind are captured before NextToken moves past this token; the flag
            // records whether the value came from a 'b' binary literal.
            var retv = new NodeNumber(_tokenizer.Number, _tokenizer.Token == Token.BinaryLiteral);
            _tokenizer.NextToken();
            return retv;
        }

        // Is it a braced expression?
        if (_tokenizer.Token == Token.OpenParens)
        {
            _tokenizer.NextToken();

            // Parse a nested expression
            var expr = ParseAddSubtract();

            // A missing ')' turns the whole group into null, discarding the inner expression
            // already parsed.
            if (_tokenizer.Token != Token.CloseParens)
            {
                return null;
            }

            _tokenizer.NextToken();

            return expr;
        }


        // Is it an identifier (either a variable name or function call)
        if (_tokenizer.Token == Token.Identifier)
        {
            // Get the identifier and skip it
            string id = _tokenizer.Identifier;
            _tokenizer.NextToken();

            // If next token isn't an open parens, then it's a variable
            if (_tokenizer.Token != Token.OpenParens)
            {
                return new NodeVariable(id);
            }

            // It's a function invocation
            _tokenizer.NextToken();

            // Parse function arguments
            var args = new List<Node>();
            // Empty parentheses give a call with no arguments; otherwise each argument is a full
            // expression and a Comma token separates them.
            if (_tokenizer.Token != Token.CloseParens)
            {
                while (true)
                {
                    args.Add(ParseAddSubtract());
                    if (_tokenizer.Token != Token.Comma)
                    {
                        break;
                    }
                    _tokenizer.NextToken();
                }
            }


            // Check for close parens and skip it
            if (_tokenizer.Token != Token.CloseParens)
            {
                return null;
            }
            _tokenizer.NextToken();

            // Create function call node
            return new NodeFunctionCall(id, args.ToArray());
        }
        return null;
    }


    #endregion //Methods


    #region Static Methods


    public static Node Parse(string str)
    {
        // The TokenizerBinary constructor reads the first token, so the parser starts with it
        // already current.
        return ParseBinary(new TokenizerBinary(new StringReader(str)));
    }

    public static Node ParseBinary(TokenizerBinary tokenizer)
    {
        var p = new ParserBinary(tokenizer);
        return p.ParseExpression();
    }

    #endregion //Static Methods

}

#endregion //ParserBinary

#endregion //Namespace FENTATIA.Model.Common.ExpressionParserEngine
