/*
 * Lets view models raise property-change notifications from a lambda such as () => Errors instead
 * of a string. RaisePropertyChanged unwraps the lambda to the member it names and hands that
 * member's name to the base OnPropertyChanged.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using Xamarin.Forms;

namespace WelnoZa.ViewModels.Abstract
{
    public abstract class ExtendedBindableObject : BindableObject
    {
        /// <summary>
        /// Raises the property changed.
        /// </summary>
        /// <param name="property">Property.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public void RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            var name = GetMemberInfo(property).Name;
            OnPropertyChanged(name);
        }

        MemberInfo GetMemberInfo(Expression expression)
        {
            MemberExpression operand;
            LambdaExpression lambdaExpression = (LambdaExpression)expression;
            // A conversion body (UnaryExpression) keeps the member in its operand. Any other body
            // must itself be a member access, or the cast throws.
            if (lambdaExpression.Body is UnaryExpression)
            {
                UnaryExpression unaryExpression = (UnaryExpression)lambdaExpression.Body;
                operand = (MemberExpression)unaryExpression.Operand;
            }
            else
            {
                operand = (MemberExpression)lambdaExpression.Body;
            }
            return operand.Member;
        }
    }
}
