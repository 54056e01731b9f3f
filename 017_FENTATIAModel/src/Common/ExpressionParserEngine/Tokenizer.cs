/*
 * Turns text from a TextReader into tokens for an expression parser, one token per NextToken call.
 * NextChar keeps one character of lookahead in _currentChar, and NextToken classifies from it,
 * storing a value in Number or Identifier when the token carries one. The constructor reads the
 * first character and first token, so Token is valid right after construction. Number changes only
 * on a number token and Identifier only on a word, so a caller reads the value before advancing.
 */
#region Using directives

using System.Globalization;
using System.IO;
using System.Text;

#endregion

#region Namespace FENTATIA.Model.Common.ExpressionParserEngine

namespace FENTATIA.Model.Common.ExpressionParserEngine;

#region Class Tokenizer

public class Tokenizer
{
    #region Attributes

    private TextReader _reader;
    private char       _currentChar;
    private Token      _currentToken;
    private double     _number;
    private string     _identifier;

    #endregion //Attributes

    #region Constructors

    public Tokenizer(TextReader reader)
    {
        _reader = reader;
        NextChar();
        NextToken();
    }

    #endregion //Constructors

    #region Accessors

    public Token Token => _currentToken;

    public double Number => _number;

    /// <summary>
    /// Holds the last word scanned, keywords such as MAX included, because it is set before the
    /// keyword check.
    /// </summary>
    public string Identifier => _identifier;

    #endregion //Accessors

    #region Public Methods

    private void NextChar()
    {
        var ch = _reader.Read();
        // Read returns -1 at end of input, which is mapped to '\0' and reported by NextToken as
        // EOF; a NUL character inside the text therefore also ends scanning.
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
            case '\0':
                _currentToken = Token.EOF;
                return;

            case '+':
                NextChar();
                _currentToken = Token.Add;
                return;

            case '-':
                NextChar();
                _currentToken = Token.Subtract;
                return;

            case '*':
                NextChar();
                _currentToken = Token.Multiply;
                return;

            case '/':
                NextChar();
                _currentToken = Token.Divide;
                return;

            case '(':
                NextChar();
                _currentToken = Token.OpenParens;
                return;

            case ')':
                NextChar();
                _currentToken = Token.CloseParens;
                return;

            case ',':
                NextChar();
                _currentToken = Token.Comma;
                return;

            case '^':
                NextChar();
                _currentToken = Token.Exp;
                return;

            case '&':
                NextChar();
                _currentToken = Token.AndBitWise;
                return;

            case '|':
                NextChar();
                _currentToken = Token.OrBitWise;
                return;

            case '!':
                NextChar();
                _currentToken = Token.NotLogic;
                return;

            // This lowercase 'x' test runs before the identifier check, so 'xval' scans as
            // XorBitWise followed by identifier 'val'.
            case 'x':
                NextChar();
                _currentToken = Token.XorBitWise;
                return;

            // '%' and the word PERG both yield Perg.
            case '%':
                NextChar();
                _currentToken = Token.Perg;
                return;
        }

        // Number?
        if (char.IsDigit(_currentChar) || _currentChar == '.')
        {
            var sb = new StringBuilder();

            // Accept digits and decimal separators, never two separators in a row
            var haveDecimalSep = false;
            while (char.IsDigit(_currentChar) || (!haveDecimalSep && _currentChar == '.'))
            {
                sb.Append(_currentChar);
                haveDecimalSep = _currentChar == '.';

                NextChar();
            }

            // The invariant culture makes '.' the separator in every locale; text double.Parse
            // rejects, such as a lone '.', throws FormatException.
            _number = double.Parse(sb.ToString(), CultureInfo.InvariantCulture);
            _currentToken = Token.Number;
            return;
        }

        // Identifier?
        if (char.IsLetter(_currentChar) || _currentChar == '_')
        {
            // Accept identifier chars...
            var sb = new StringBuilder();
            // Digits may follow the first character, so 'a1_b' is one identifier.
            while (char.IsLetterOrDigit(_currentChar) || _currentChar == '_')
            {
                sb.Append(_currentChar);
                NextChar();
            }

            _identifier = sb.ToString();
            // Keywords match in any letter case through ToUpper, while Identifier keeps the word
            // as written, e.g. 'max' gives Max.
            switch (_identifier.ToUpper())
            {
                case "MAX":
                    NextChar();
                    _currentToken = Token.Max;
                    return;
                case "MIN":
                    NextChar();
                    _currentToken = Token.Min;
                    return;
                case "LOG":
                    NextChar();
                    _currentToken = Token.Log;
                    return;
                case "SQRT":
                    NextChar();
                    _currentToken = Token.Sqrt;
                    return;
                case "PERG":
                    NextChar();
                    _currentToken = Token.Perg;
                    return;
                case "LIN":
                    NextChar();
                    _currentToken = Token.Lin;
                    return;
                case "DER":
                    NextChar();
                    _currentToken = Token.Der;
                    return;
                default:
                    _currentToken = Token.Identifier;
                    return;
            }
        }

        // Any other character is dropped and scanning continues, as in TokenizerBinary.
        NextChar();
        NextToken();
    }

    #endregion //Methods
}

#endregion //Tokenizer

#endregion //Namespace FENTATIA.Model.Common.ExpressionParserEngine
