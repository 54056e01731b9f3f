/*
 * Defines an exception for expression syntax errors that only hands its message to the base
 * Exception constructor.
 */
#region Using directives

using System;

#endregion
#region Namespace FENTATIA.Model.Common.ExpressionParserEngine

namespace FENTATIA.Model.Common.ExpressionParserEngine;

#region Class SyntaxException

public class SyntaxException(string message) : Exception(message)
{
}
#endregion //SyntaxException
#endregion //Namespace FENTATIA.Model.Common.ExpressionParserEngine
