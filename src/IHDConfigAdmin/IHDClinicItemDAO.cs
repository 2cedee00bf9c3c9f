/*
 * Loads clinical item rows in which each result pairs a ClinicItemNameDict with a DocOrderTemp.
 * Each pair is flattened into one IHDClinicItem: class, standard indicator, input code, item code
 * and name come from the dictionary entry, and patient, visit, order and sub-order numbers come
 * from the order template. The caller's list reference is replaced with a new list, and the count
 * of mapped rows is returned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDConfigAdmin
{
    /// <summary>
    /// 临床关联项目字典表数据库表访问层
    /// </summary>
    public class IHDClinicItemDAO : BaseDAO
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="session">ISession</param>
        public IHDClinicItemDAO(ISession session) : base(session) { }

        /// <summary>
        /// 查询临床关联项目字典表数据
        /// </summary>
        /// <param name="strHql">查询的HQL语句</param>
        /// <param name="clsListClinicItem">临床关联项目字典数据</param>
        /// <returns>取得数据的数目</returns>
        public int Load(string strHql, ref IHDClinicItemList clsListClinicItem)
        {
            int nNum = 0;

            IList rs = session.CreateQuery(strHql).List();
            // A new list replaces the caller's reference, so the object passed in is not modified.
            clsListClinicItem = new IHDClinicItemList();

            if (rs == null)
            {
                return nNum;
            }

            ModelMapping.ClinicItemNameDict objClinicName;
            ModelMapping.DocOrderTemp objDocOrder;
            IHDClinicItem clinicItem;

            foreach (System.Collections.IList obj in rs)
            {
                // If an element is not of the expected entity type, "as" gives null and the
                // property reads below throw, so the query must select the name entry first and
                // the order template second.
                objClinicName = obj[0] as ModelMapping.ClinicItemNameDict;
                objDocOrder = obj[1] as ModelMapping.DocOrderTemp;

                clinicItem = new IHDClinicItem();

                // The item class comes from the char value of the composite key's ItemClass, and
                // the standard indicator from the int value of StdIndicator.
                clinicItem.eClinicItemClass = DataTransactionMethod.GetEnumValue<IHDEnumClinicItemClass>(
                    DataTransactionMethod.GetCharValue(objClinicName.Id.ItemClass));

                clinicItem.eStdIndicator = DataTransactionMethod.GetEnumValue<IHDEnumStdIndicator>(
                    DataTransactionMethod.GetIntValue(objClinicName.StdIndicator));

                clinicItem.strInputCode = objClinicName.InputCode;

                clinicItem.strItemCode = objClinicName.ItemCode;

                clinicItem.strItemName = objClinicName.Id.ItemName;

                clinicItem.strPatientID = objDocOrder.Id.PatientId;

                // Convert.ToInt32 turns a null id part into 0 and throws for values outside the
                // int range; the same applies to the order and sub-order numbers.
                clinicItem.nVisitID = Convert.ToInt32(objDocOrder.Id.VisitId);

                clinicItem.nOrderNo = Convert.ToInt32(objDocOrder.Id.OrderNo);

                clinicItem.nOrderSubNo = Convert.ToInt32(objDocOrder.Id.OrderSubNo);

                clsListClinicItem.Add(clinicItem);
            }

            nNum = clsListClinicItem.Count;

            return nNum;
        }
    }
}
