/*
 * Returns the name of the field or property that a lambda such as x => x.Name reads, so member
 * names can be obtained without string literals.
 */
using System;
using System.Linq.Expressions;

namespace MOB.Common.Helper
{
    public static class MembersOf<T>
    {
        public static string GetName<TAttribute>(Expression<Func<T, TAttribute>> expr)
        {
            // Any other body throws, including a member access wrapped in a Convert node when
            // TAttribute is a wider type than the member.
            var member = expr.Body as MemberExpression;
            if (member == null)
                throw new InvalidOperationException("Expression must be of member access");
            return member.Member.Name;
        }
    }
}
