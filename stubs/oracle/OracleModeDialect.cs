using System.Collections;
using System.Text.RegularExpressions;
using NHibernate;
using NHibernate.Dialect;
using NHibernate.Dialect.Function;
using NHibernate.Engine;
using NHibernate.SqlCommand;

namespace OracleStandIn
{
    /// <summary>
    /// Oracle stand-in: a MySQL dialect for MariaDB in Oracle mode that knows the Oracle functions
    /// that the code's HQL calls (sysdate without parentheses, to_date, trunc, ...); MariaDB runs
    /// them itself or as the stored functions of functions.sql.
    /// </summary>
    public class OracleModeDialect : MySQL55InnoDBDialect
    {
        public OracleModeDialect()
        {
            RegisterFunction("sysdate", new NoArgSQLFunction("sysdate", NHibernateUtil.DateTime, false));
            RegisterFunction("to_date", new StandardSQLFunction("to_date", NHibernateUtil.DateTime));
            RegisterFunction("trunc", new StandardSQLFunction("trunc", NHibernateUtil.DateTime));
            RegisterFunction("months_between", new StandardSQLFunction("months_between", NHibernateUtil.Double));
            RegisterFunction("to_char", new ToCharFunction());
            RegisterFunction("to_number", new StandardSQLFunction("to_number", NHibernateUtil.Decimal));
            RegisterFunction("nvl", new StandardSQLFunction("nvl"));
            RegisterFunction("decode", new StandardSQLFunction("decode"));
        }
    }

    /// <summary>
    /// to_char: MariaDB's own takes dates only; a number with a number format of 0s and 9s
    /// (such as 'FM0009') goes to the stored function number_to_char of functions.sql.
    /// </summary>
    public class ToCharFunction : StandardSQLFunction
    {
        public ToCharFunction() : base("to_char", NHibernateUtil.String)
        {
        }

        public override SqlString Render(IList args, ISessionFactoryImplementor factory)
        {
            if (args.Count == 2 && Regex.IsMatch(args[1].ToString(), "^'(FM)?[09]+'$", RegexOptions.IgnoreCase))
                return new SqlString("number_to_char(", args[0], ", ", args[1], ")");
            return base.Render(args, factory);
        }
    }
}
