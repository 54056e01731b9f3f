/*
 * Scans boolean-expression text into the tokens ParserBinary consumes: parentheses, '!', word
 * operators, decimal numbers, 'b'-prefixed binary literals and identifiers. It keeps one character
 * of lookahead in _currentChar, maps end of input to '\0' and EOF, and reads its first token in
 * the constructor, so Token is valid right after construction. NextToken sets Token and, for
 * numbers and literals, Number, or for names, Identifier; each value stays until the next token of
 * its kind, so the parser reads it before advancing.
 */
#region Using directives

using System;
using System.Globalization;
using System.IO;
using System.Text;

#endregion

#region Namespace FENTATIA.Model.Common.ExpressionParserEngine

namespace FENTATIA.Model.Common.ExpressionParserEngine;

#region Class TokenizerBinary

public class TokenizerBinary
{
    #region Attributes

    private TextReader _reader;
    private char       _currentChar;
    private Token      _currentToken;
    private double     _number;
    private string     _identifier;

    #endregion //Attributes

    #region Constructors

    public TokenizerBinary(TextReader reader)
    {
        _reader = reader;
        NextChar();
        NextToken();
    }

    #endregion //Constructors

    #region Accessors

    public Token Token => _currentToken;

    public double Number => _number;

    public string Identifier => _identifier;

    #endregion //Accessors

    #region Public Methods

    private void NextChar()
    {
        var ch = _reader.Read();
        _currentChar = ch < 0 ? (char)0 : (char)ch;
    }

    public void NextToken()
    {
        // Skip whitespace
        while (char.IsWhiteSpace(_currentChar))
        {
            NextChar();
        }

        // Special characters
        switch (_currentChar)
        {
            // Only these characters are single-character tokens here; operators are written as
            // words, and other symbols reach the skip at the end.
            case '\0':
                _currentToken = Token.EOF;
                return;
            case '(':
                NextChar();
                _currentToken = Token.OpenParens;
                return;
            case ')':
                NextChar();
                _currentToken = Token.CloseParens;
                return;
            case '!':
                NextChar();
                _currentToken = Token.NotLogic;
                return;
        }

        // Literal binary?
        if (char.IsDigit(_currentChar) || _currentChar == '.' || _currentChar == 'b')
        {
            // Literal binary? string goes from left to right
            if (_currentChar == 'b')
            {
                var bitsString = new StringBuilder();
                // This is tested before identifiers, so a word starting with lowercase 'b' is a
                // literal only when nothing but binary digits follow: 'b1101' gives 13, and 'bar'
                // gives identifier 'bar'.
                NextChar();
                while (_currentChar == '0' || _currentChar == '1')
                {
                    bitsString.Append(_currentChar);
                    NextChar();
                }

                var bits = bitsString.ToString();

                // A letter, digit or '_' after the bits means the word is a name, rebuilt from
                // 'b', the bits consumed and the rest: 'b102' reads bits '10', meets '2', and
                // becomes identifier 'b102'.
                if (char.IsLetterOrDigit(_currentChar) || _currentChar == '_')
                {
                    var idSb = new StringBuilder("b").Append(bits);
                    while (char.IsLetterOrDigit(_currentChar) || _currentChar == '_')
                    {
                        idSb.Append(_currentChar);
                        NextChar();
                    }

                    _identifier = idSb.ToString();
                    _currentToken = Token.Identifier;
                    return;
                }

                // A lone 'b' gives 0. Convert.ToInt32 reads base 2 as a 32-bit pattern, so 32
                // digits starting with 1 give a negative number and a value needing more bits
                // throws OverflowException.
                _number = string.IsNullOrEmpty(bits) ? 0 : Convert.ToInt32(bits, 2);
                _currentToken = Token.BinaryLiteral;
                return;
            }
            else
            {
                // Number?
                var sb = new StringBuilder();
                // Accept digits and decimal separators, never two separators in a row
                var haveDecimalSep = false;
                while (char.IsDigit(_currentChar) || (!haveDecimalSep && _currentChar == '.'))
                {
                    sb.Append(_currentChar);
                    haveDecimalSep = _currentChar == '.';

                    NextChar();
                }

                var sval = sb.ToString();
                // TryParse keeps text such as a lone '.' from throwing; only a successful parse
                // updates _number.
                if (double.TryParse(sval, NumberStyles.Any, CultureInfo.InvariantCulture, out var v))
                {
                    _number = v;
                }

                _currentToken = Token.Number;
                return;
            }
        }

        // Identifier?
        if (char.IsLetter(_currentChar) || _currentChar == '_')
        {
            // Accept identifier chars...
            var sb = new StringBuilder();
            while (char.IsLetterOrDigit(_currentChar) || _currentChar == '_')
            {
                sb.Append(_currentChar);
                NextChar();
            }

            _identifier = sb.ToString();
            // Word operators match in any letter case, so 'and' and 'And' both give AndLogic;
            // Identifier still holds the word as written.
            switch (_identifier.ToUpper())
            {
                // 'NOT' and '!' give the same token.
                case "NOT":
                    _currentToken = Token.NotLogic;
                    return;
                case "AND":
                    _currentToken = Token.AndLogic;
                    return;
                case "NAND":
                    _currentToken = Token.NandLogic;
                    return;
                case "OR":
                    _currentToken = Token.OrLogic;
                    return;
                case "NOR":
                    _currentToken = Token.NorLogic;
                    return;
                case "XOR":
                    _currentToken = Token.XorLogic;
                    return;
                case "XNOR":
                    _currentToken = Token.XnorLogic;
                    return;
                case "MASKALL":
                    _currentToken = Token.MaskLogicAll;
                    return;
                case "MASKANY":
                    _currentToken = Token.MaskLogicAny;
                    return;
                default:
                    _currentToken = Token.Identifier;
                    return;
            }
        }

        // Any other character, such as '+', '-' or '&', is dropped and scanning continues through
        // a recursive call.
        NextChar();
        NextToken();
    }

    #endregion //Methods
}

#endregion //TokenizerBinary

#endregion //Namespace FENTATIA.Model.Common.ExpressionParserEngine
