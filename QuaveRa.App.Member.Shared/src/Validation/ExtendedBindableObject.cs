/*
 * Adds a strongly typed RaisePropertyChanged to BindableObject. The caller passes a lambda such as
 * () => Name, and the member name is pulled from the expression tree and handed to
 * OnPropertyChanged.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Validation
{
    public abstract class ExtendedBindableObject : BindableObject
    {
        public void RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            var name = GetMemberInfo(property).Name;
            OnPropertyChanged(name);
        }

        private MemberInfo GetMemberInfo(Expression expression)
        {
            MemberExpression memberExpression;
            var lambda = (LambdaExpression)expression;

            // A property whose type differs from T, e.g. an int property read through
            // Expression<Func<object>>, arrives wrapped in a Convert node, so the member is taken
            // from its operand.
            var unaryExpression = lambda.Body as UnaryExpression;
            
            if (unaryExpression != null)
            {
                memberExpression = (MemberExpression)unaryExpression.Operand;
            }
            else
            {
                // Any body that is not a member access, such as a method call, fails this cast
                // with InvalidCastException.
                memberExpression = (MemberExpression) lambda.Body;
            }
            
            return memberExpression.Member;
        }
    }
}
