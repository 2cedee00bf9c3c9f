using System.Collections.Generic;
using System.Text.RegularExpressions;
using NHibernate;
using NHibernate.Engine;
using NHibernate.Hql;
using NHibernate.Hql.Ast.ANTLR;

namespace OracleStandIn
{
    /// <summary>
    /// Oracle stand-in: lets HQL carry Oracle's (+) outer joins, which the HQL parser rejects. Each
    /// path marked with (+) goes into the function oracle_outer, which the dialect writes back as
    /// "path(+)" in the SQL, where OracleModeDriver turns it into a LEFT JOIN.
    /// </summary>
    public class OracleHqlTranslatorFactory : IQueryTranslatorFactory
    {
        private static readonly Regex OuterJoinMark = new Regex(@"([A-Za-z_][\w.]*)\s*\(\s*\+\s*\)");

        private readonly ASTQueryTranslatorFactory factory = new ASTQueryTranslatorFactory();

        public IQueryTranslator[] CreateQueryTranslators(IQueryExpression queryExpression, string collectionRole, bool shallow,
            IDictionary<string, IFilter> filters, ISessionFactoryImplementor factoryImplementor)
        {
            if (queryExpression is StringQueryExpression && queryExpression.Key.Contains("(+)"))
                queryExpression = new StringQueryExpression(OuterJoinMark.Replace(queryExpression.Key, "oracle_outer($1)"));
            return factory.CreateQueryTranslators(queryExpression, collectionRole, shallow, filters, factoryImplementor);
        }
    }
}
