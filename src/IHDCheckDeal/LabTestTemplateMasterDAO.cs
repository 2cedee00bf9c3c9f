/*
 * Data access for lab test templates: lookup by id, save, update and delete with an immediate
 * flush, a new id from the LAB_TEST_TEMPLATE_ID_SEQ sequence, and an id lookup by caller-built
 * HQL.
 */
using System.Collections;
using NHibernate;
using ModelMapping;

namespace DataDeal.IHDCheckDeal
{
    /// <summary>
    /// 检验模版主表DAO
    /// </summary>
    public class LabTestTemplateMasterDAO : BaseDAO
    {
        public LabTestTemplateMasterDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// 按模版ID查找模版
        /// </summary>
        /// <param name="lLabTestTemplateID">模版ID</param>
        /// <returns>模版，没有时为null</returns>
        public LabTestTemplateMaster Load(long lLabTestTemplateID)
        {
            // The long id is converted to decimal before Get, which returns null when no template
            // has that key.
            LabTestTemplateMaster entity = session.Get<LabTestTemplateMaster>((decimal)lLabTestTemplateID);
            return entity;
        }

        /// <summary>
        /// 保存模版
        /// </summary>
        public LabTestTemplateMaster Save(LabTestTemplateMaster entity)
        {
            session.Save(entity);
            session.Flush();
            return entity;
        }

        /// <summary>
        /// 更新模版
        /// </summary>
        public LabTestTemplateMaster Update(LabTestTemplateMaster entity)
        {
            session.Update(entity);
            session.Flush();
            return entity;
        }

        /// <summary>
        /// 删除模版
        /// </summary>
        public void Del(LabTestTemplateMaster entity)
        {
            session.Delete(entity);
            session.Flush();
        }

        /// <summary>
        /// 取新的模版ID（序列LAB_TEST_TEMPLATE_ID_SEQ）
        /// </summary>
        /// <returns>新的模版ID</returns>
        public long FetchNewLabTestTemplateID()
        {
            // Each call consumes one sequence value, so an id fetched and never saved leaves a gap
            // in the numbering.
            object objID = session.CreateSQLQuery("select LAB_TEST_TEMPLATE_ID_SEQ.nextval from dual").UniqueResult();
            return DataTransactionMethod.TakeUniqueResultTransfer<long>(objID);
        }

        /// <summary>
        /// 查询模版ID
        /// </summary>
        /// <param name="strHql">选出模版ID的HQL</param>
        /// <param name="lLabTestTemplateID">查到的模版ID</param>
        /// <returns>查到时返回1，否则返回0</returns>
        public int GetLabTestTemplateID(string strHql, ref long lLabTestTemplateID)
        {
            IList lstID = session.CreateQuery(strHql).List();
            // No rows, or a null first value, return 0 and leave lLabTestTemplateID untouched;
            // otherwise only the first row is used, even when the HQL returns several.
            if (lstID == null || lstID.Count == 0 || lstID[0] == null)
            {
                return 0;
            }
            lLabTestTemplateID = DataTransactionMethod.TakeUniqueResultTransfer<long>(lstID[0]);
            return 1;
        }
    }
}
