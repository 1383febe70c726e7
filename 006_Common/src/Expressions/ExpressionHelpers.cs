/*
 * Reads values by compiling and running lambda expressions, and writes a property by reading the
 * lambda body as a member access and setting its PropertyInfo through reflection. Each getter call
 * compiles the lambda again.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace Common.Expressions
{
    public static class ExpressionHelpers
    {
        public static T GetPropertyValue<T>(this Expression<Func<T>> lambda)
        {
            return lambda.Compile().Invoke();
        }

        public static T GetPropertyValue<TIn, T>(this Expression<Func<TIn, T>> lambda, TIn input)
        {
            return lambda.Compile().Invoke(input);
        }

        public static void SetPropertyValue<T>(this Expression<Func<T>> lambda, T value)
        {
            MemberExpression memberExpression = lambda.Body as MemberExpression;
            PropertyInfo propertyInfo = (PropertyInfo) memberExpression.Member;
            // For a closure such as () => obj.Prop, the owner expression is compiled and run on
            // its own to get obj. A null owner expression marks a static property, which is set
            // with a null target.
            object target = memberExpression.Expression == null ? null : Expression.Lambda(memberExpression.Expression).Compile().DynamicInvoke();
            propertyInfo.SetValue(target, value);
        }

        public static void SetPropertyValue<TIn, T>(this Expression<Func<TIn, T>> lambda, T value, TIn input)
        {
            MemberExpression memberExpression = lambda.Body as MemberExpression;
            PropertyInfo propertyInfo = (PropertyInfo) memberExpression.Member;
            propertyInfo.SetValue(input, value);
        }
    }
}
