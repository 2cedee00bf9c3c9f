using NHibernate;
using NHibernate.Dialect;
using NHibernate.Dialect.Function;

namespace OracleStandIn
{
    /// <summary>
    /// Oracle stand-in: a MySQL dialect for MariaDB in Oracle mode that knows the Oracle functions
    /// that the code's HQL calls (sysdate without parentheses, to_date, trunc, ...); MariaDB runs
    /// them itself or as the stored functions of functions.sql. oracle_outer carries the (+) of an
    /// outer join through HQL (OracleHqlTranslatorFactory).
    /// </summary>
    public class OracleModeDialect : MySQL55InnoDBDialect
    {
        public OracleModeDialect()
        {
            RegisterFunction("sysdate", new NoArgSQLFunction("sysdate", NHibernateUtil.DateTime, false));
            RegisterFunction("to_date", new StandardSQLFunction("to_date", NHibernateUtil.DateTime));
            RegisterFunction("trunc", new StandardSQLFunction("trunc", NHibernateUtil.DateTime));
            RegisterFunction("months_between", new StandardSQLFunction("months_between", NHibernateUtil.Double));
            RegisterFunction("to_char", new StandardSQLFunction("to_char", NHibernateUtil.String));
            RegisterFunction("to_number", new StandardSQLFunction("to_number", NHibernateUtil.Decimal));
            RegisterFunction("nvl", new StandardSQLFunction("nvl"));
            RegisterFunction("decode", new StandardSQLFunction("decode"));
            RegisterFunction("oracle_outer", new SQLFunctionTemplate(null, "?1(+)"));
        }
    }
}
