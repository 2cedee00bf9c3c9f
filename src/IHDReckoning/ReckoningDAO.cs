/*
 * Runs caller-built native SQL for medical group lookups and updates through the session kept by
 * BaseDAO, mapping each result row by column position. The user lookup fills one object from the
 * first row. The two list methods rebuild IHDDict lists whose code and name slots hold group or
 * member values. ExcuteSqlCommond executes whatever statement it is given. Integer results are row
 * counts, except the 1/0 found flag of the user lookup.
 */
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDReckoning
{
    /// <summary>
    /// 医疗组及转科日志数据存取类; the statements are native SQL.
    /// </summary>
    public class ReckoningDAO : BaseDAO
    {
        public ReckoningDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// 取得工号所在的医疗组: the columns are INPUT_CODE, GROUP_CODE, GROUP_NAME, EMP_NO,
        /// GROUP_DIRECATOR, DEPT_CODE. The first row fills the object.
        /// </summary>
        /// <returns>1: 找到；0: 没有</returns>
        public int GetReckoningUserInfo(string strSql, ref IHDRecockoningUser clsReckoningUser)
        {
            IList lstResult = session.CreateSQLQuery(strSql).List();
            // An empty result returns 0 and leaves every field of clsReckoningUser as the caller
            // set it.
            if (lstResult == null || lstResult.Count == 0)
            {
                return 0;
            }

            // Later rows are ignored; each row is an object array whose positions must match the
            // column order in the summary above.
            IList objRow = (IList)lstResult[0];
            clsReckoningUser.strInputCode = DataTransactionMethod.GetStrValue(objRow[0]);
            clsReckoningUser.strGroupCode = DataTransactionMethod.GetStrValue(objRow[1]);
            clsReckoningUser.strGroupName = DataTransactionMethod.GetStrValue(objRow[2]);
            clsReckoningUser.strEmpNo = DataTransactionMethod.GetStrValue(objRow[3]);
            clsReckoningUser.strGroupDirector = DataTransactionMethod.GetStrValue(objRow[4]);
            clsReckoningUser.strDeptCode = DataTransactionMethod.GetStrValue(objRow[5]);
            return 1;
        }

        /// <summary>
        /// 执行更新语句
        /// </summary>
        /// <returns>影响的记录数</returns>
        public int ExcuteSqlCommond(string strSql)
        {
            // ExecuteUpdate runs the statement at once and returns the affected row count reported
            // by the database.
            return session.CreateSQLQuery(strSql).ExecuteUpdate();
        }

        /// <summary>
        /// 医疗组列表: the columns are INPUT_CODE, GROUP_CODE, GROUP_NAME.
        /// </summary>
        /// <returns>记录数</returns>
        public int GetReckoningGroupDoctor(string strSql, ref List<IHDDict> listDoctor)
        {
            IList lstResult = session.CreateSQLQuery(strSql).List();
            // The list is cleared first, so the returned count covers only this query's rows.
            listDoctor.Clear();
            foreach (IList objRow in lstResult)
            {
                IHDDict clsDict = new IHDDict();
                clsDict.strInputCode = DataTransactionMethod.GetStrValue(objRow[0]);
                // GROUP_CODE and GROUP_NAME go into the generic strItemCode and strItemName slots
                // of IHDDict.
                clsDict.strItemCode = DataTransactionMethod.GetStrValue(objRow[1]);
                clsDict.strItemName = DataTransactionMethod.GetStrValue(objRow[2]);
                listDoctor.Add(clsDict);
            }
            return listDoctor.Count;
        }

        /// <summary>
        /// 医疗组成员列表: the columns are EMP_NO, NAME.
        /// </summary>
        /// <returns>记录数</returns>
        public int GetReckoningMemberDoctor(string strSql, ref List<IHDDict> listDoctor)
        {
            IList lstResult = session.CreateSQLQuery(strSql).List();
            listDoctor.Clear();
            foreach (IList objRow in lstResult)
            {
                IHDDict clsDict = new IHDDict();
                // Only code and name are filled here; strInputCode keeps its default because these
                // rows have no input code column.
                clsDict.strItemCode = DataTransactionMethod.GetStrValue(objRow[0]);
                clsDict.strItemName = DataTransactionMethod.GetStrValue(objRow[1]);
                listDoctor.Add(clsDict);
            }
            return listDoctor.Count;
        }
    }
}
