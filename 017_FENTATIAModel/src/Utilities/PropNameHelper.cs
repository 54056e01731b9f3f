using System;
using System.Linq.Expressions;

namespace FENTATIA.Model.Utilities
{
    /// <summary>
    /// Gives the name of a property from an expression that reads it, so change notifications
    /// name properties without string literals: GetPropertyName(() => Threshold) is "Threshold".
    /// </summary>
    public static class PropNameHelper
    {
        public static string GetPropertyName<T>(Expression<Func<T>> propertyExpression)
        {
            var body = propertyExpression.Body;
            // A value-type property read through object is wrapped in a conversion.
            if (body is UnaryExpression unary && unary.NodeType == ExpressionType.Convert)
                body = unary.Operand;

            var member = body as MemberExpression;
            if (member == null)
                throw new ArgumentException("The expression does not read a property.", nameof(propertyExpression));

            return member.Member.Name;
        }
    }
}
