/*
 * Loads medical payment-way dictionary entries from caller-supplied HQL. It copies the serial
 * number, name and input code of each MedicalPayWayDict entity into the caller's list and returns
 * how many entries the list then holds.
 */
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 医疗付款方式字典表数据库表访问层
    /// </summary>
    public class MedicalPayWayDictDAO : BaseDAO, IMedicalPayWayDict<ModelMapping.MedicalPayWayDict>
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="session">ISession</param>
        public MedicalPayWayDictDAO(ISession session) : base(session) { }

        /// <summary>
        /// 查询完好的医疗付款方式字典表数据
        /// </summary>
        /// <param name="strHql">查询的HQL语句</param>
        /// <param name="clsListMedicalPayWayDict">取得的医疗付款方式字典表数据</param>
        /// <returns>取得数据的数目</returns>
        public int Load(string strHql, ref IHDMedicalPayWayList clsListMedicalPayWayDict)
        {
            int nNum = 0;

            IList rs = session.CreateQuery(strHql).List();
            // Cleared before the null check, so old entries never survive a call; the caller must
            // pass an existing list.
            clsListMedicalPayWayDict.Clear();

            if (rs == null)
            {
                return nNum;
            }

            IHDMedicalPayWay payWay = null;
            // Each result is cast to MedicalPayWayDict, so the HQL has to return whole entities,
            // such as "from MedicalPayWayDict", rather than selected columns.
            foreach (ModelMapping.MedicalPayWayDict obj in rs)
            {
                payWay = new IHDMedicalPayWay();
                // 付款方式自动序号（付款码）
                payWay.nSerialNo = DataTransactionMethod.GetIntValue(obj.SerialNo);
                // 付款方式名称
                payWay.strPayWayName = DataTransactionMethod.GetStrValue(obj.PayWayName);
                // 名称的输入码
                payWay.strInputCode = DataTransactionMethod.GetStrValue(obj.InputCode);

                clsListMedicalPayWayDict.Add(payWay);
            }

            // The count comes from the list after the loop, so it equals the number of entities
            // returned.
            nNum = clsListMedicalPayWayDict.Count;

            return nNum;
        }
    }
}
