/*
 * Loads, saves, updates and deletes lab test template items through the NHibernate session
 * inherited from BaseDAO. Each write method flushes at once, so its change reaches the database
 * inside the call that makes it. The criteria-based Load and Delete build the same HQL from an
 * optional template ID key. Delete lists the matching items and removes each one through Del, so
 * every removal is flushed on its own.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NHibernate;
using ModelMapping;

namespace DataDeal.IHDCheckDeal
{
      public class LabTestTemplateItemsDAO : BaseDAO
      {
          public LabTestTemplateItemsDAO(ISession session)
              : base(session)
          {
          }


          /// <summary>
          /// 根据主键查询数据
          /// </summary>
          /// <param name="id">检验模板项目的主键</param>
          /// <returns>符合条件的检验模板项目</returns>
          public LabTestTemplateItems Load(LabTestTemplateItemsId id)
          {
              // session.Get looks up the composite key and yields null when no row has it.
              LabTestTemplateItems t = session.Get<LabTestTemplateItems>(id);

              return t;
          }

          /// <summary>
          /// 存储检验模板项目
          /// </summary>
          /// <param name="entity">待存储对象</param>
          /// <returns>存储完成后的对象，带有需要回写的内容，如主键。</returns>
          public LabTestTemplateItems Save(LabTestTemplateItems entity)
          {
              session.Save(entity);
              // Flushing here sends the insert within this call; the same entity instance is
              // returned to the caller.
              session.Flush();
              return entity;
          }

          /// <summary>
          /// 更新检验模板项目
          /// </summary>
          /// <param name="entity">待存储对象</param>
          /// <returns>存储完成后的对象</returns>
          public LabTestTemplateItems Update(LabTestTemplateItems entity)
          {
              session.Update(entity);
              session.Flush();
              return entity;
          }

          /// <summary>
          /// 删除检验模板项目
          /// </summary>
          /// <param name="entity">待删除对象</param>
          public void Del(LabTestTemplateItems entity)
          {
              session.Delete(entity);
              session.Flush();
          }

          /// <summary>
          /// 根据传入的查询条件查询数据
          /// </summary>
          /// <param name="hqlCriteria">查询条件的键/值集合</param>
          /// <returns>符合条件的查询结果</returns>
          public IList<LabTestTemplateItems> Load(Dictionary<string, object> hqlCriteria)
          {
              // hqlCriteria must not be null because ContainsKey is called on it. Only the
              // lLabTestTemplateID key is read, and any other key is ignored.
              StringBuilder sb = new StringBuilder();
              if (hqlCriteria.ContainsKey("lLabTestTemplateID"))
              {
                  // The ordering sits inside the filter fragment, so results are sorted by
                  // LabTestItemNo only when a template ID is given.
                  sb.Append(@" m.Id.LabTestTemplateId=:lLabTestTemplateID order by m.LabTestItemNo"
                        );
              }
              // Without the key the query is just "from LabTestTemplateItems m" and returns every
              // row.
              string strQuery = "from LabTestTemplateItems m " + (sb.Length > 0 ? " where " + sb.ToString() : "");
              IQuery query = session.CreateQuery(strQuery);

              if (hqlCriteria.ContainsKey("lLabTestTemplateID"))
              {
                  // The ID is bound as a string whatever its type; for example, an int 15 is bound
                  // as "15".
                  query.SetString("lLabTestTemplateID", Convert.ToString(hqlCriteria["lLabTestTemplateID"]));
              }
 
 
               return query.List<LabTestTemplateItems>();
          }

          /// <summary>
          /// 根据传入的查询条件删除数据
          /// </summary>
          /// <param name="hqlCriteria">查询条件的键/值集合</param>
          public void Delete(Dictionary<string, object> hqlCriteria)
          {
              StringBuilder sb = new StringBuilder();
              if (hqlCriteria.ContainsKey("lLabTestTemplateID"))
              {
                  sb.Append(@" m.Id.LabTestTemplateId=:lLabTestTemplateID order by m.LabTestItemNo");
              }
              // With no lLabTestTemplateID key there is no where clause, so every
              // LabTestTemplateItems row is listed and then deleted.
              string strQuery = "from LabTestTemplateItems m " + (sb.Length > 0 ? " where " + sb.ToString() : "");
              IQuery query = session.CreateQuery(strQuery);

              if (hqlCriteria.ContainsKey("lLabTestTemplateID"))
              {
                  query.SetString("lLabTestTemplateID", Convert.ToString(hqlCriteria["lLabTestTemplateID"]));
              }
              IList<LabTestTemplateItems> lst = query.List<LabTestTemplateItems>();
              foreach (LabTestTemplateItems obj in lst)
              {
                  // Del flushes per item, so items removed before a later Del throws have already
                  // been sent to the database.
                  this.Del(obj);
              }


          }


      }
}
