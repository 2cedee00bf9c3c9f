/*
 * Reads, deletes and writes patient allergy records through an NHibernate session supplied by the
 * caller. Single records are fetched by their four-part composite key. Lists come from native SQL
 * whose columns are mapped by position into IHDPatAllergicRec. Deletes and writes flush the
 * session immediately, so their changes reach the database before the method returns.
 */
using System;
using System.Collections.Generic;
using EMRS.DataModel;
using ModelMapping;
 
namespace DataDeal.IHDPatInfo
{
    /// 病人过敏源记录表
    public class PatAllergicRecDAO : BaseDAO, IPatAllergicRec<ModelMapping.PatAllergicRec>
    {
        public PatAllergicRecDAO(NHibernate.ISession _ISession)
            : base(_ISession)
        { 

        }
        /// <summary>
        /// 获得病人过敏源记录
        /// </summary>
        /// <param name="decitemno"></param>
        /// <param name="stroutporinp"></param>
        /// <param name="strpatientid"></param>
        /// <param name="dtrecdate"></param>
        /// <returns></returns>
        public PatAllergicRec load(decimal decitemno, string stroutporinp, string strpatientid, DateTime dtrecdate)
        {
            // The four arguments form the PatAllergicRecId composite key; ISession.Get returns
            // null when no record has that key.
            PatAllergicRec objPatAllergicRec = session.Get<ModelMapping.PatAllergicRec>(new ModelMapping.PatAllergicRecId(decitemno, stroutporinp, strpatientid, dtrecdate));

            return objPatAllergicRec;
        }
        /// <summary>
        /// 获得病人过敏源记录列表
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListPatAllergicRec"></param>
        /// <returns></returns>
        public int GetPatAllergicRec(String strHql, ref IHDPatAllergicRecList clsListPatAllergicRec)
        {
            int rows = 0;
          
            clsListPatAllergicRec.Clear();
            
            // This is a native SQL query, not HQL, so the columns of its select list must appear
            // in the order the loop reads them, 0 to 14 and then 16.
            System.Collections.IList result = session.CreateSQLQuery(strHql).List();
            if (result != null)
            {
                IHDPatAllergicRec clsPatAllergicRec;

                // Each row arrives as an object list; the helpers convert the date, int and string
                // columns.
                foreach (System.Collections.IList rs in result)
                {
                    clsPatAllergicRec = new IHDPatAllergicRec();
                    clsPatAllergicRec.dtRecDate = DataTransactionMethod.GetDateTimeValue(rs[0]);
                    clsPatAllergicRec.nItemNo = DataTransactionMethod.GetIntValue(rs[1]);
                    clsPatAllergicRec.nOutpID = DataTransactionMethod.GetIntValue(rs[2]);
                    clsPatAllergicRec.nVisitId = DataTransactionMethod.GetIntValue(rs[3]);
                    clsPatAllergicRec.strContext = DataTransactionMethod.GetStrValue(rs[4]);
                    clsPatAllergicRec.strDoctor = DataTransactionMethod.GetStrValue(rs[5]);
                    clsPatAllergicRec.strItemCode = DataTransactionMethod.GetStrValue(rs[6]);
                    clsPatAllergicRec.strItemName = DataTransactionMethod.GetStrValue(rs[7]);
                    clsPatAllergicRec.strName = DataTransactionMethod.GetStrValue(rs[8]);
                    clsPatAllergicRec.strOperator = DataTransactionMethod.GetStrValue(rs[9]);
                    clsPatAllergicRec.strOrderBy = DataTransactionMethod.GetStrValue(rs[10]);
                    clsPatAllergicRec.strOrderByName = DataTransactionMethod.GetStrValue(rs[11]);
                    clsPatAllergicRec.strOutpOrInp = DataTransactionMethod.GetStrValue(rs[12]);
                    clsPatAllergicRec.strPatientID = DataTransactionMethod.GetStrValue(rs[13]);
                    clsPatAllergicRec.strPerformedBy = DataTransactionMethod.GetStrValue(rs[14]);

                    // Column 15 is never read. Column 16 is copied only when it is non-null;
                    // otherwise strPerformedByName is not assigned.
                    if (rs[16] != null)
                    {
                        clsPatAllergicRec.strPerformedByName = rs[16].ToString();
                    }

                    clsListPatAllergicRec.Add(clsPatAllergicRec);
                }

                // When the query returns a list, rows equals its length, since the list was
                // cleared first and each row adds one item.
                rows = clsListPatAllergicRec.Count;
            }
            return rows;
        }
        /// <summary>
        /// 删除病人过敏源记录
        /// </summary>
        /// <param name="strHql"></param>
        /// <returns></returns>
        public int DeletePatAllergicRec(string strHql)
        {
            // ISession.Delete with a query string deletes every entity the HQL matches and returns
            // how many were deleted.
            int rows = session.Delete(strHql);
            session.Flush();

            return rows;
        }

        /// <summary>
        /// 插入病人过敏源记录
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int InsertPatAllergicRec(ModelMapping.PatAllergicRec entity)
        {
           
            // Merge copies the entity's state into a persistent instance, so an existing key
            // updates that record instead of inserting a new one. The return value is 1 in every
            // case.
            session.Merge(entity);
            session.Flush();

            return 1;
        }

    }
}
