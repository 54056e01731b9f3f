/*
 * Lists the token kinds an expression parser tells apart: end of input, arithmetic, bitwise and
 * logic operators, parentheses and comma, identifiers, number and binary literals, and named
 * functions.
 */
namespace FENTATIA.Model.Common.ExpressionParserEngine
{
    public enum Token
    {
        EOF,
        Add,
        Subtract,
        Multiply,
        Divide,
        OpenParens,
        CloseParens,
        Comma,
        Identifier,
        Number,
        BinaryLiteral,
        Exp,
        AndBitWise,
        OrBitWise,
        NotBitWise,
        XorBitWise,
        AndLogic,
        NandLogic,
        OrLogic,
        NorLogic,
        NotLogic,
        XorLogic,
        XnorLogic,
        MaskLogicAny,
        MaskLogicAll,
        Max,
        Min,
        Log,
        Sqrt,
        Perg,
        Lin,
        Der,
    }
}
