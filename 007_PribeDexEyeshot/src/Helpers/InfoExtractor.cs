/*
 * Returns the name of the member read by a lambda such as () => Count, so a property name can be
 * passed without a string literal.
 */
using System;
using System.Linq.Expressions;

namespace PribeDex.Eyeshot.Helpers
{
    public static class InfoExtractor
    {
        public static string GetName<TField>(this Expression<Func<TField>> field)
        {
            if (field == null)
            {
                throw new ArgumentNullException(nameof(field));
            }

            var body = field.Body;
            var memberExpression = body as MemberExpression;
            if (memberExpression != null)
            {
                return memberExpression.Member.Name;
            }

            // When a value-type member is converted to a different TField, it arrives wrapped in a
            // Convert node, so the operand is unwrapped here.
            var unaryExpression = body as UnaryExpression;
            if (unaryExpression != null)
            {
                var unaryMemberExpression = unaryExpression.Operand as MemberExpression;
                if (unaryMemberExpression != null)
                {
                    return unaryMemberExpression.Member.Name;
                }
            }

            // Any other body, such as a method call or a constant, is rejected.
            throw new InvalidOperationException($"Expression `{field}` does not represent a member access.");
        }
    }
}
