/*
 * Data access for inpatient prescription records over one NHibernate session. Load, Save, Update
 * and Del wrap the session's entity calls and leave flushing to the caller. GetInpPresc maps
 * native SQL rows onto IHDInpPresc objects by column position, and DeleteInpPresc runs an HQL
 * delete and flushes at once.
 */
using System.Collections;
using System.Collections.Generic;
using System.Web;

using EMRS.DataModel;
using NHibernate;
using NHibernate.Criterion;

using ModelMapping;




namespace DataDeal.IHDOrdersTreat
{
    public class InpPrescDAO : BaseDAO, IInpPrescDAO<InpPresc>
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="session">对象名</param>
        public InpPrescDAO(ISession session): base( session )
		{
        }

        #region IDAO Members

        /// <summary>
        /// 读取
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public InpPresc Load(InpPrescId id)
        {
            // session.Get returns null when no row has this key.
            InpPresc p = session.Get<InpPresc>(id);
            return p;
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public InpPresc Save(InpPresc entity)
        {
            // Returns the same instance; the row is written on the next flush or commit.
            session.Save(entity);
            return entity;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public InpPresc Update(InpPresc entity)
        {
            // Attaches the entity as changed; the update is sent at the next flush.
            session.Update(entity);
            return entity;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entity"></param>
        public void Del(InpPresc entity)
        {
            // Marks the entity for deletion, which is carried out at the next flush.
            session.Delete(entity);
        }


        ///<summary>
        /// Function:获取住院病人处方信息
        /// 传入参数：strSQL: sql语句
        /// 返回参数：clsListInpPresc 处方信息结构体
        /// </summary>
        ///
        public int GetInpPresc(string strSQL, ref IHDInpPrescList clsListInpPresc)
        {
            //定义返回变量
            int nRes = 0;


            // Each row is an object array, so the order of the select list is what the mapping
            // below depends on.
            IList lstDB = session.CreateSQLQuery(strSQL).List();

            // Cleared before the null check, so the caller never keeps earlier results.
            clsListInpPresc.Clear();

            //没有数据存在
            if (lstDB == null)
            {
                return nRes;
            }
            IHDInpPresc clsInpPresc;
            foreach (IList objcol in lstDB)
            {
                clsInpPresc = new IHDInpPresc();
                // Columns 0 to 23 map in order onto patient id through memo, and column 25 onto
                // the dispensary name; column 24 is not read, and the query must return at least
                // 26 columns.
                clsInpPresc.strPatientId = DataTransactionMethod.GetStrValue(objcol[0]);
                clsInpPresc.nVisitId = DataTransactionMethod.GetIntValue(objcol[1]);
                clsInpPresc.nPrescNo = DataTransactionMethod.GetIntValue(objcol[2]);
                clsInpPresc.strPrescId = DataTransactionMethod.GetStrValue(objcol[3]);
                clsInpPresc.nItemNo = DataTransactionMethod.GetIntValue(objcol[4]);
                // The charge item class is read as a character and converted to its enum, while
                // the charge indicator at column 20 is read as an int before conversion.
                clsInpPresc.eChargeItemClass = DataTransactionMethod.GetEnumValue<IHDEnumChargeItemClass>(DataTransactionMethod.GetCharValue(objcol[5]));
                clsInpPresc.strDrugCode = DataTransactionMethod.GetStrValue(objcol[6]);
                clsInpPresc.strDrugNmae = DataTransactionMethod.GetStrValue(objcol[7]);
                clsInpPresc.strDrugSpec = DataTransactionMethod.GetStrValue(objcol[8]);
                clsInpPresc.strFirmId = DataTransactionMethod.GetStrValue(objcol[9]);
                clsInpPresc.strUnits = DataTransactionMethod.GetStrValue(objcol[10]);
                clsInpPresc.nRepetition = DataTransactionMethod.GetIntValue(objcol[11]);
                clsInpPresc.dAmount = DataTransactionMethod.GetDoubleValue(objcol[12]);
                clsInpPresc.dDosage = DataTransactionMethod.GetDoubleValue(objcol[13]);
                clsInpPresc.strDosageUnits = DataTransactionMethod.GetStrValue(objcol[14]);
                clsInpPresc.strAdministration = DataTransactionMethod.GetStrValue(objcol[15]);
                clsInpPresc.strFrequency = DataTransactionMethod.GetStrValue(objcol[16]);
                clsInpPresc.nProvidedIndicator = DataTransactionMethod.GetIntValue(objcol[17]);
                clsInpPresc.dCosts = DataTransactionMethod.GetDoubleValue(objcol[18]);
                clsInpPresc.dCharges = DataTransactionMethod.GetDoubleValue(objcol[19]);
                clsInpPresc.eChargeIndicator = DataTransactionMethod.GetEnumValue<IHDEnumChargeIndicator>(DataTransactionMethod.GetIntValue(objcol[20]));
                clsInpPresc.strDispensary = DataTransactionMethod.GetStrValue(objcol[21]);
                clsInpPresc.strPrescClass = DataTransactionMethod.GetStrValue(objcol[22]);
                clsInpPresc.strMemo = DataTransactionMethod.GetStrValue(objcol[23]);
                clsInpPresc.strDispensaryName = DataTransactionMethod.GetStrValue(objcol[25]);
                clsListInpPresc.Add(clsInpPresc);
            }
            // Returns the number of mapped rows.
            nRes = clsListInpPresc.Count;
            return nRes;
        }

        /// <summary>
        /// 住院医嘱发送医嘱到发药系统的临时处方表
        /// </summary>
        /// <param name="strSQL">sql语句</param>
        /// <returns></returns>
        public int DeleteInpPresc(string strSQL)
        {
            // An HQL delete through session.Delete returns the number of entities removed, and
            // Flush sends the deletes immediately.
            int nRes = session.Delete(strSQL);
            session.Flush();
            return nRes;
        }
        #endregion
    }
}
