using System.Data;
using System.Data.Common;
using System.Linq;
using NHibernate.Driver.MySqlConnector;
using NHibernate.SqlCommand;
using NHibernate.SqlTypes;

namespace OracleStandIn
{
    /// <summary>
    /// Oracle stand-in: the MySqlConnector driver, with each statement rewritten by OracleSql on its
    /// way to MariaDB (native SQL and the SQL that NHibernate makes from HQL alike), and an empty
    /// string parameter sent as NULL, as Oracle stores it.
    /// </summary>
    public class OracleModeDriver : MySqlConnectorDriver
    {
        public override DbCommand GenerateCommand(CommandType type, SqlString sqlString, SqlType[] parameterTypes)
        {
            DbCommand command = base.GenerateCommand(type, sqlString, parameterTypes);
            command.CommandText = OracleSql.Rewrite(command.CommandText, name =>
                command.Parameters.Cast<DbParameter>().Any(p => (p.ParameterName == name || "@" + p.ParameterName == name)
                    && (p.DbType == DbType.DateTime || p.DbType == DbType.Date || p.DbType == DbType.DateTime2)));
            return command;
        }

        public override void AdjustCommand(DbCommand command)
        {
            base.AdjustCommand(command);
            foreach (DbParameter parameter in command.Parameters)
                if ("".Equals(parameter.Value))
                    parameter.Value = System.DBNull.Value;
        }
    }
}
