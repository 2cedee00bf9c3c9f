/*
 * Loads lab test template master rows with a native SQL query and copies them into a
 * caller-supplied IHDLabTestTemplateMasterList, converting each column through
 * DataTransactionMethod helpers. The SQL text is run as given, so its select list fixes which
 * fields each template gets.
 */
using System.Collections.Generic;
using EMRS.DataModel;
using NHibernate;
using ModelMapping;
using System.Collections;

namespace DataDeal.IHDCheckDeal
{
    public class IHDLabTestTemplateMasterDAO : BaseDAO
    {
        public IHDLabTestTemplateMasterDAO(ISession session)
            : base(session)
        { }

        /// <summary>
        /// 获取检验模板管理列表
        /// </summary>
        /// <param name="strSql">查询条件语句</param>
        /// <param name="clsListLabTestTemplateMaster">取的模板管理列表实体类</param>
        /// <returns>返回数据库查询返回影响的行数</returns>
        public int GetLabTestTemplateMasterList(string strSql,
                ref IHDLabTestTemplateMasterList clsListLabTestTemplateMaster)
        {
            int iRet = 0;
            // CreateSQLQuery runs plain SQL, not HQL, and each result row comes back as an array
            // of column values.
            IList objs = session.CreateSQLQuery(strSql).List();
            // Clearing first means the returned count equals the number of rows this query found.
            clsListLabTestTemplateMaster.Clear();
            // Rows are read by position: the query must select creation date, template ID,
            // creating department, creating doctor, template name and department name as its first
            // six columns, in that order.
            foreach (IList objl in objs)
            {
                IHDLabTestTemplateMaster clsLabTestTemplateMaster = new IHDLabTestTemplateMaster();
                clsLabTestTemplateMaster.dtCreateDate =
                                DataTransactionMethod.GetDateTimeValue(objl[0]);
                clsLabTestTemplateMaster.lLabTestTemplateID =
                                DataTransactionMethod.GetLongValue(objl[1]);
                clsLabTestTemplateMaster.strCreateDept =
                                DataTransactionMethod.GetStrValue(objl[2]);
                clsLabTestTemplateMaster.strCreateDoctor =
                                DataTransactionMethod.GetStrValue(objl[3]);
                clsLabTestTemplateMaster.strLabTestTemplateName =
                                DataTransactionMethod.GetStrValue(objl[4]);
                clsLabTestTemplateMaster.strDeptName =
                                DataTransactionMethod.GetStrValue(objl[5]);
                clsListLabTestTemplateMaster.Add(clsLabTestTemplateMaster);
            }
            iRet = clsListLabTestTemplateMaster.Count;
            return iRet;
        }
    }




}
