/*
 * Builds LINQ expression trees at run time. True and False give seed predicates, And and Or join
 * two predicates into one lambda over a single fresh parameter, and OrderBy sorts an IQueryable by
 * a property named in a string. ParameterReplacer rewrites each input body to use the shared
 * parameter, so the joined tree is one plain lambda that a query provider can translate.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace WelveNix.DBModel
{
    public static class PredicateExtensions
    {
        /// <summary>
        /// These are seeds for building a condition in a loop: start with True and add terms with
        /// And, or start with False and add terms with Or. If the loop adds nothing, the result
        /// matches every row or none.
        /// </summary>
        public static Expression<Func<T, bool>> True<T>() { return f => true; }
        public static Expression<Func<T, bool>> False<T>() { return f => false; }

        public static Expression<Func<T, bool>> And<T>(this Expression<Func<T, bool>> exp_left,
                                                       Expression<Func<T, bool>> exp_right)
        {
            // Each input lambda has its own parameter object, so both bodies are rewritten to use
            // newParameter before they are joined. Otherwise the new lambda would refer to unbound
            // parameters.
            var newParameter = Expression.Parameter(typeof(T), "candidate");
            var leftVisitor = new ParameterReplacer(newParameter);
            var left = leftVisitor.Replace(exp_left);
            var right = leftVisitor.Replace(exp_right);
            // AndAlso short-circuits, so a left part that guards against null also guards the right
            // part when the predicate runs in memory; SQL translation still produces AND.
            var body = Expression.AndAlso(left, right);
            return Expression.Lambda<Func<T, bool>>(body, newParameter);
        }

        public static Expression<Func<T, bool>> Or<T>(this Expression<Func<T, bool>> exp_left,
                                                      Expression<Func<T, bool>> exp_right)
        {
            var newParameter = Expression.Parameter(typeof(T), "candidate");
            var leftVisitor = new ParameterReplacer(newParameter);
            var left = leftVisitor.Replace(exp_left);
            var right = leftVisitor.Replace(exp_right);
            // For example, False<T>().Or(x => x.Active) becomes candidate => false ||
            // candidate.Active.
            var body = Expression.OrElse(left, right);
            return Expression.Lambda<Func<T, bool>>(body, newParameter);
        }
        public static IQueryable<T> OrderBy<T>(this IQueryable<T> source, string propertyName, bool ascending) where T : class
        {
            Type type =  typeof(T);
            PropertyInfo property = type.GetProperty(propertyName);
            // The lookup is case-sensitive and finds only public properties; an unknown name
            // throws here.
            if( property==null) throw new ArgumentException("Not Exist", "propertyName");

            ParameterExpression parameter = Expression.Parameter(type, "p");
            Expression propertyAccess = Expression.MakeMemberAccess(parameter, property);
            LambdaExpression lambda = Expression.Lambda(propertyAccess, parameter);
            string orderName = ascending ? "OrderBy" : "OrderByDescending";
            // Builds a call to Queryable.OrderBy or OrderByDescending with type arguments T and
            // the property type, for example p => p.Age with int Age. The source's own provider
            // creates the new query, so the sort stays part of the translated query.
            MethodCallExpression resultExp =Expression.Call(typeof(Queryable), orderName, new Type[] { type, property.PropertyType },
                                                             source.Expression, Expression.Quote(lambda));
            return source.Provider.CreateQuery<T>(resultExp);
        }
    }
    /// <summary>
    /// Replaces a lambda's own parameter in its body with one given parameter; the parameters of
    /// nested lambdas stay as they are.
    /// </summary>
    internal class ParameterReplacer : ExpressionVisitor
    {
        public ParameterReplacer(ParameterExpression paramExpr)
        {
            ParameterExpression = paramExpr;
        }
        public ParameterExpression ParameterExpression { get; private set; }
        private ParameterExpression replaced;
        public Expression Replace(LambdaExpression expr)
        {
            // Only the first parameter is replaced, which fits the one-parameter predicates that
            // And and Or pass in. Because replaced is reset on each call, one instance can serve
            // the left and right sides in turn.
            replaced = expr.Parameters[0];
            return this.Visit(expr.Body);
        }
        protected override Expression VisitParameter(ParameterExpression p)
        {
            // Parameters are compared by reference, not by name, so a parameter with the same name
            // from another lambda is not swapped.
            return p == replaced ? ParameterExpression : p;
        }
    }
}
