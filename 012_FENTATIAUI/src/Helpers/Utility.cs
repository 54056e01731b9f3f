using System;
using System.Linq.Expressions;

namespace FENTATIA.UI.Helpers
{
    /// <summary>
    /// The name of the member an expression reads, e.g. (OptionAnalogueSignal o) => o.Multiplier
    /// gives "Multiplier" and () => rdbAA gives "rdbAA".
    /// </summary>
    public static class Utility
    {
        public static string GetMemberName<T, TMember>(Expression<Func<T, TMember>> expression)
        {
            return GetMemberName(expression.Body);
        }

        public static string GetMemberName<TMember>(Expression<Func<TMember>> expression)
        {
            return GetMemberName(expression.Body);
        }

        private static string GetMemberName(Expression body)
        {
            // A value-type member is wrapped in a conversion to the lambda's return type.
            if (body is UnaryExpression unary)
            {
                body = unary.Operand;
            }

            return (body as MemberExpression)?.Member.Name;
        }
    }
}
