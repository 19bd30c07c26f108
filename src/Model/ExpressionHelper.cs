/*
 * Returns the member name a lambda body accesses, or an empty string for any other kind of body.
 */
using System.Linq.Expressions;

namespace BalancePubLib.Model
{
    /// <summary>
    /// 表达式帮助类：取属性表达式的属性名（如 f => f.ClientCode 得到 "ClientCode"）
    /// </summary>
    public static class ExpressionHelper
    {
        public static string GetExpressionText(LambdaExpression expression)
        {
            Expression body = expression.Body;
            // A boxing cast such as f => (object)f.Id wraps the member access, so it is unwrapped
            // once.
            if (body is UnaryExpression unary)
            {
                body = unary.Operand;
            }
            return body is MemberExpression member ? member.Member.Name : string.Empty;
        }
    }
}
