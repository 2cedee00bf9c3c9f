/*
 * Converts outpatient treatment records between the callers' IHDOutpTreat objects and the
 * OutpTreatRec NHibernate entity, whose composite key OutpTreatRecId holds a serial number and an
 * item number. SaveList and Update copy each field into a newly built entity and write it through
 * the session passed to the base class, flushing after each write. Del runs a delete query string,
 * and Load runs an HQL query and converts each result into a freshly created list.
 */
using System.Collections.Generic;
using NHibernate;
using NHibernate.Cfg;

using ModelMapping;

using EMRS.DataModel;

namespace DataDeal.IHDDiagTreatAdmin
{
    /// <summary>
    /// 门诊治疗记录的数据库操作类
    /// </summary>
    public class OutpTreatRecDAO:BaseDAO
    {
        /// <summary>
        /// 初始化类实例
        /// </summary>
        /// <param name="session">存储在HDSModel中的会话</param>
        public OutpTreatRecDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// 将列表中的实体依次插入到门诊治疗记录数据库中
        /// </summary>
        /// <param name="clsListOutpTreat">门诊治疗记录实体列表</param>
        /// <returns>插入成功的门诊治疗记录个数</returns>
        public int SaveList(IHDOutpTreatList clsListOutpTreat)
        {
            int nRet = 0;

            // Each item is checked just before it is saved. If a later item fails a check, the
            // items before it have already been saved and flushed. A null list makes foreach throw
            // NullReferenceException.
            foreach (IHDOutpTreat item in clsListOutpTreat)
            {
                if (item.strSerialNO == null || item.strSerialNO == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("clsOutpTreat.strSerialNO");
                }

                if (item.nItemNO == null)
                {
                    throw new CIHDDBInvalidParamExp("clsOutpTreat.nItemNO");
                }

                OutpTreatRec modelOutpTreatRec = new OutpTreatRec();
                modelOutpTreatRec.Id = new OutpTreatRecId();

                modelOutpTreatRec.VisitNo = item.nVisitNO;
                modelOutpTreatRec.Id.SerialNo = item.strSerialNO;
                modelOutpTreatRec.VisitDate = item.dtVisitDate;
                // nItemNO was checked for null above, so the ?? 0 fallback is not reached here.
                modelOutpTreatRec.Id.ItemNo = item.nItemNO ?? 0;
                // The enum is stored as a one-character string, and null becomes an empty string.
                // Load reverses this by reading the first character.
                modelOutpTreatRec.ItemClass = item.eClinicItemClass == null ? string.Empty : ((char)item.eClinicItemClass).ToString();
                modelOutpTreatRec.ItemCode = item.strItemCode;
                modelOutpTreatRec.ItemName = item.strItemName;
                modelOutpTreatRec.ItemSpec = item.strItemSpec;
                modelOutpTreatRec.Units = item.strUnits;
                modelOutpTreatRec.Amount = item.nAmount;
                modelOutpTreatRec.Frequency = item.strFrequency;
                modelOutpTreatRec.PerformedBy = item.strPerformedBy;
                // Converting double? to decimal? keeps null as null. A value outside decimal's
                // range, or NaN, throws OverflowException.
                modelOutpTreatRec.Costs =(decimal?) (item.dCost);
                modelOutpTreatRec.Charges =(decimal?) (item.dCharges);
                modelOutpTreatRec.ChargeIndicator = item.nChargeIndicator;
                modelOutpTreatRec.AppointNo = item.strApointNO;
                modelOutpTreatRec.AppointItemNo = item.nApointItemNO;

                // Flushing after every Save sends each insert at once, so a duplicate key fails on
                // the item that caused it.
                session.Save(modelOutpTreatRec);
                session.Flush();
            }

            // Every item was either saved or caused an exception, so the list's count is the
            // number saved.
            nRet = clsListOutpTreat.Count;

            return nRet;
        }

        /// <summary>
        /// 更该门诊治疗实体在数据库中对应的内容
        /// </summary>
        /// <param name="clsOutpTreat">门诊治疗记录实体</param>
        /// <returns>成功更改的实体个数</returns>
        public int Update(IHDOutpTreat clsOutpTreat)
        {
            int nRet = 0;

            // The entity is built from scratch rather than loaded, so session.Update targets the
            // row identified by the composite Id of serial number and item number.
            OutpTreatRec modelOutpTreatRec = new OutpTreatRec();
            modelOutpTreatRec.Id = new OutpTreatRecId();

            modelOutpTreatRec.VisitNo = clsOutpTreat.nVisitNO;
            modelOutpTreatRec.Id.SerialNo = clsOutpTreat.strSerialNO;
            modelOutpTreatRec.VisitDate = clsOutpTreat.dtVisitDate;
            // Unlike SaveList, this method has no null check, so a null item number becomes key 0.
            modelOutpTreatRec.Id.ItemNo = clsOutpTreat.nItemNO ?? 0;
            modelOutpTreatRec.ItemClass = clsOutpTreat.eClinicItemClass == null ? string.Empty
                : ((char)clsOutpTreat.eClinicItemClass).ToString();
            modelOutpTreatRec.ItemCode = clsOutpTreat.strItemCode;
            modelOutpTreatRec.ItemName = clsOutpTreat.strItemName;
            modelOutpTreatRec.ItemSpec = clsOutpTreat.strItemSpec;
            modelOutpTreatRec.Units = clsOutpTreat.strUnits;
            modelOutpTreatRec.Amount = clsOutpTreat.nAmount;
            modelOutpTreatRec.Frequency = clsOutpTreat.strFrequency;
            modelOutpTreatRec.PerformedBy = clsOutpTreat.strPerformedBy;
            modelOutpTreatRec.Costs = (decimal?)(clsOutpTreat.dCost);
            modelOutpTreatRec.Charges = (decimal?)(clsOutpTreat.dCharges);
            modelOutpTreatRec.ChargeIndicator = clsOutpTreat.nChargeIndicator;
            modelOutpTreatRec.AppointNo = clsOutpTreat.strApointNO;
            modelOutpTreatRec.AppointItemNo = clsOutpTreat.nApointItemNO;

            session.Update(modelOutpTreatRec);
            session.Flush();
            // The return value is fixed at 1. A failure comes out as an exception from Update or
            // Flush, never as 0.
            nRet = 1;

            return nRet;
        }

        /// <summary>
        /// 删除门诊治疗记录实体
        /// </summary>
        /// <param name="strQry">删除的查询语句</param>
        /// <returns>成功删除的个数</returns>
        public int Del(string strQry)
        {
            // NHibernate's Delete(string) takes an HQL query, deletes each entity it matches and
            // returns how many were deleted.
            int nRet = session.Delete(strQry);
            session.Flush();
            return nRet;
        }

        /// <summary>
        /// 加载符合hql查询语句的门诊治疗记录表中的内容
        /// </summary>
        /// <param name="strHql">查询语句</param>
        /// <param name="clsListOutpTreat">门诊治疗记录实体列表</param>
        /// <returns>符合查询语句的门诊治疗记录个数</returns>
        public int Load(string strHql, ref IHDOutpTreatList clsListOutpTreat)
        {
            int nRet = 0;

            IQuery query = session.CreateQuery(strHql);
            IList<OutpTreatRec> tempIlist = query.List<OutpTreatRec>();
            // The ref parameter is replaced with a new list, so the caller sees only this query's
            // rows. The list object passed in is left untouched.
            clsListOutpTreat = new IHDOutpTreatList();
            foreach (OutpTreatRec item in tempIlist)
            {
                IHDOutpTreat iHDOutpTreat = new IHDOutpTreat();

                iHDOutpTreat.dtVisitDate = item.VisitDate;
                iHDOutpTreat.nAmount = (int?)item.Amount;
                iHDOutpTreat.nApointItemNO = (int?)item.AppointItemNo;
                iHDOutpTreat.nChargeIndicator = (int?)item.ChargeIndicator;
                iHDOutpTreat.dCharges = (double?)item.Charges;
                iHDOutpTreat.dCost = (double?)item.Costs;
                iHDOutpTreat.nItemNO = (int?)item.Id.ItemNo;
                iHDOutpTreat.nVisitNO = (int?)item.VisitNo;
                iHDOutpTreat.strApointNO = item.AppointNo;
                iHDOutpTreat.strFrequency = item.Frequency;
                // A null or empty ItemClass maps to a null enum. Otherwise only the first
                // character is converted through GetEnumValue, which mirrors how SaveList and
                // Update store it.
                if (!string.IsNullOrEmpty(item.ItemClass))
                    iHDOutpTreat.eClinicItemClass = (IHDEnumClinicItemClass?)DataTransactionMethod.GetEnumValue<IHDEnumClinicItemClass>(item.ItemClass[0]);
                else
                    iHDOutpTreat.eClinicItemClass = null;

                iHDOutpTreat.strItemCode = item.ItemCode;
                iHDOutpTreat.strItemName = item.ItemName;
                iHDOutpTreat.strItemSpec = item.ItemSpec;
                iHDOutpTreat.strPerformedBy = item.PerformedBy;
                iHDOutpTreat.strSerialNO = item.Id.SerialNo;
                iHDOutpTreat.strUnits = item.Units;

                clsListOutpTreat.Add(iHDOutpTreat);
            }

            // One object is added for each query row, so this count equals the number of rows
            // returned.
            nRet = clsListOutpTreat.Count;

            return nRet;
        }
    }
}
