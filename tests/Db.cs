using System;
using System.Linq;
using NHibernate;
using NHibernate.Cfg;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DataDeal.Tests
{
    /// <summary>
    /// The host's part for the tests: one session factory built from App.config and the mappings,
    /// on the database that test.sh loaded (DATADEAL_TEST_DB names another one), and the rows that
    /// a test inserts.
    /// </summary>
    public static class Db
    {
        private static readonly Lazy<ISessionFactory> factory = new Lazy<ISessionFactory>(() =>
        {
            Configuration cfg = new Configuration().Configure();
            string db = System.Environment.GetEnvironmentVariable("DATADEAL_TEST_DB");
            if (!string.IsNullOrEmpty(db))
                cfg.SetProperty(NHibernate.Cfg.Environment.ConnectionString,
                    cfg.GetProperty(NHibernate.Cfg.Environment.ConnectionString).Replace("Database=datadeal_test;", "Database=" + db + ";"));
            cfg.AddMapping(ModelMapping.Mappings.Build());
            return cfg.BuildSessionFactory();
        });

        public static ISession Open()
        {
            return factory.Value.OpenSession();
        }

        /// <summary>
        /// Runs each statement of native SQL; a test empties and fills its tables with it.
        /// </summary>
        public static void Exec(params string[] statements)
        {
            using (ISession session = Open())
            {
                foreach (string sql in statements)
                    session.CreateSQLQuery(sql).ExecuteUpdate();
            }
        }

        /// <summary>
        /// Empties a table and inserts the rows, each given as its values for the columns.
        /// </summary>
        public static void Fill(string table, string columns, params string[] rows)
        {
            Exec(new[] { "delete from " + table }
                .Concat(rows.Select(r => "insert into " + table + " (" + columns + ") values (" + r + ")")).ToArray());
        }

        /// <summary>
        /// The single value of a native select.
        /// </summary>
        public static object Scalar(string sql)
        {
            using (ISession session = Open())
                return session.CreateSQLQuery(sql).UniqueResult();
        }

        public static int Count(string table, string where = "1=1")
        {
            return Convert.ToInt32(Scalar("select count(*) from " + table + " where " + where));
        }

        /// <summary>
        /// Hands a rules class its Validate class, as the host does.
        /// </summary>
        public static T Rules<T, TValidate>(T rules, TValidate validate) where T : IValidatenable<TValidate>
        {
            rules.SetValidate(validate);
            return rules;
        }
    }
}
