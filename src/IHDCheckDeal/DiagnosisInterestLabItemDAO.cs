/*
 * Reads and writes DiagnosisInterestLabItem rows through an NHibernate session supplied by the
 * caller. It offers load by composite key, save, update, delete and HQL listing, and each write
 * flushes at once. It can also collect just the lab result item names that an HQL query returns
 * into a list the caller owns.
 */
using System.Collections.Generic;
using EMRS.DataModel;
using NHibernate;
using ModelMapping;
using System.Collections;

namespace DataDeal.IHDCheckDeal
{
    /// <summary>
    /// T10IHDDiagnosisInterestLabItem实体的Dao类
    /// </summary>
    public class DiagnosisInterestLabItemDAO : BaseDAO
    {
        public DiagnosisInterestLabItemDAO(ISession session)
            : base(session)
        { }

        /// <summary>
        /// 按ID查找实体
        /// </summary>
        /// <param name="id">分类ID</param>
        /// <returns>返回实体</returns>
        public ModelMapping.DiagnosisInterestLabItem Load(ModelMapping.DiagnosisInterestLabItemId id)
        {
            // Returns null when no row matches the key.
            ModelMapping.DiagnosisInterestLabItem entity = session.Get<ModelMapping.DiagnosisInterestLabItem>(id);
            return entity;
        }
        /// <summary>
        /// 保存实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>返回保存实体</returns>       
        public ModelMapping.DiagnosisInterestLabItem Save(ModelMapping.DiagnosisInterestLabItem entity)
        {
            session.Save(entity);
            session.Flush();
            return entity;
        }
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>返回更新实体</returns>   
        public ModelMapping.DiagnosisInterestLabItem Update(ModelMapping.DiagnosisInterestLabItem entity)
        {
            session.Update(entity);
            session.Flush();
            return entity;
        }
        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="entity">实体</param>
        public void Del(ModelMapping.DiagnosisInterestLabItem entity)
        {
            session.Delete(entity);
            session.Flush();
        }
        /// <summary>
         /// 根据条件删除实体
         /// </summary>
         /// <param name="strQry">查询条件</param>
         /// <returns>返回影响行数</returns>   
        public int Del(string strQry)
        {
            // Deletes every object the HQL query returns and gives back the number deleted.
            // Flushing makes the deletes reach the database before returning.
            int iRet = session.Delete(strQry);
            session.Flush();
            return iRet;
        }
        /// <summary>
        /// 根据条件获取实体集合
        /// </summary>
        /// <param name="strQry">查询条件</param>
        /// <returns>返回实体集合</returns>
        public IList<ModelMapping.DiagnosisInterestLabItem> Get(string strQry)
        {
            IQuery q = session.CreateQuery(strQry);
            return q.List<ModelMapping.DiagnosisInterestLabItem>();
        }

        /// <summary>
        /// 获取诊断关联检验
        /// </summary>
        /// <param name="strHQL">查询条件语句</param>
        /// <param name="lstItemName">返回诊断关联检验结果项目名称</param>
        /// <returns>返回诊断关联检验结果项目返回影响的行数</returns>
        public int GetDiagnosisInterestLabItem(string strHQL, ref List<string> lstItemName)
        {
            int iRet = 0;
            IQuery q = session.CreateQuery(strHQL);
            // The query must select whole DiagnosisInterestLabItem entities, since each row is
            // read as one and its name is taken from the composite key.
            IList<ModelMapping.DiagnosisInterestLabItem> lstDiagnosisInterestLabItem = q.List<ModelMapping.DiagnosisInterestLabItem>();
            foreach (ModelMapping.DiagnosisInterestLabItem DiagItem in lstDiagnosisInterestLabItem)
            {
                // Names are appended without clearing the list, and duplicates are kept as they
                // come.
                lstItemName.Add(DiagItem.Id.LabResultItemName);
            }
            // The count covers the whole list, including entries the caller put in first: a list
            // holding 2 names plus 3 query rows returns 5.
            iRet = lstItemName.Count;
            return iRet;
        }

    }
}
