/*
 * Runs an HQL query over medical orders and copies each Orders entity into an IHDOrder, then
 * returns the new list through the ref parameter. Composite-key parts are cast to int, coded
 * columns go through DataTransactionMethod enum helpers, and nullable numeric columns are carried
 * over as nullable values. The query runs on the NHibernate session supplied to the constructor.
 */
using System.Collections.Generic;
using EMRS.DataModel;
using NHibernate;
using NHibernate.Criterion;
using ModelMapping;
using System.Collections;
namespace DataDeal.IHDEventIndex
{
    public class IHDOrderListDAO : BaseDAO
    {
        public IHDOrderListDAO(ISession session) : base(session)
        {
        }

        /// <summary>
        /// 加载药品医嘱列表
        /// </summary>
        /// <returns>药品医嘱列表</returns>
        public int Load(string strHql, ref IHDOrderList clsListOrder)
        {
            int result = 0;
            // The HQL must select whole Orders entities. Each row is cast with "as Orders", so a
            // projection or another entity type yields null, and the next line that reads
            // entity.Id throws NullReferenceException.
            IQuery query = session.CreateQuery(strHql);
            IList objs = query.List();
            // A new list replaces whatever the caller passed in, so earlier contents are discarded
            // rather than appended to.
            clsListOrder = new IHDOrderList();
            Orders entity;
            IHDOrder clsOrder;
            foreach (object obj in objs)
            {
                entity = obj as Orders;
                clsOrder = new IHDOrder();
                // OrderNo, OrderSubNo and VisitId are cast directly to int with no null handling,
                // so these key parts are expected to always have values.
                clsOrder.nOrderNo = (int)entity.Id.OrderNo;
                clsOrder.nOrderSubNo = (int)entity.Id.OrderSubNo;
                clsOrder.strPatientID = entity.Id.PatientId;
                clsOrder.nVisitID = (int)entity.Id.VisitId;
                // RepeatIndicator goes through GetIntValue, while OrderClass and OrderStatus go
                // through GetCharValue, before each value is mapped onto its enum type.
                clsOrder.eRepeatIndicator = DataTransactionMethod.GetEnumValue<IHDEnumOrderRepeatIndicator>(DataTransactionMethod.GetIntValue(entity.RepeatIndicator));
                clsOrder.eOrderClass = DataTransactionMethod.GetEnumValue<IHDEnumOrderClass>(DataTransactionMethod.GetCharValue(entity.OrderClass));
                clsOrder.strOrderText = entity.OrderText;
                clsOrder.strOrderCode = entity.OrderCode;
                // A null column stays null; otherwise the Value is converted to double?. Duration,
                // FreqCounter, FreqInterval, DrugBillingAttr and BillingAttr follow the same
                // pattern with int?.
                clsOrder.dDosage = (double?)(entity.Dosage == null ? null : (double?)entity.Dosage.Value);
                clsOrder.strDosageUnits = entity.DosageUnits;
                clsOrder.strAdministration = entity.Administration;
                clsOrder.dtStartDateTime = entity.StartDateTime;
                clsOrder.dtStopDateTime = entity.StopDateTime;
                clsOrder.nDuration = (int?)(entity.Duration == null ? null : (int?)entity.Duration.Value);
                clsOrder.strDurationUnits = entity.DurationUnits;
                clsOrder.strFrequency = entity.Frequency;
                clsOrder.nFreqCounter = (int?)(entity.FreqCounter == null ? null : (int?)entity.FreqCounter.Value);
                clsOrder.nFreqinterval = (int?)(entity.FreqInterval == null ? null : (int?)entity.FreqInterval.Value);
                clsOrder.strFreqintervalUnit = entity.FreqIntervalUnit;
                clsOrder.strFreqDetail = entity.FreqDetail;
                clsOrder.strPerformSchedule = entity.PerformSchedule;
                clsOrder.strPerformResult = entity.PerformResult;
                clsOrder.strOrderingDept = entity.OrderingDept;
                clsOrder.strDoctor = entity.Doctor;
                clsOrder.strStopDoctor = entity.StopDoctor;
                clsOrder.strNurse = entity.Nurse;
                clsOrder.strStopNurse = entity.StopNurse;
                clsOrder.dtEnterDateTime = entity.EnterDateTime;
                clsOrder.dtStopOrderDateTime = entity.StopOrderDateTime;
                clsOrder.eOrderStatus = DataTransactionMethod.GetEnumValue<IHDEnumOrderStatus>(DataTransactionMethod.GetCharValue(entity.OrderStatus));
                clsOrder.nDrugBillingAttr = (int?)(entity.DrugBillingAttr == null ? null : (int?)entity.DrugBillingAttr.Value);
                clsOrder.nBillingAttr = (int?)(entity.BillingAttr == null ? null : (int?)entity.BillingAttr.Value);
                clsOrder.dtLastFerformDateTime = entity.LastPerformDateTime;
                clsOrder.dtLastAcctingDateTime = entity.LastAcctingDateTime;
                clsListOrder.Add(clsOrder);
            }
            // The count returned equals the number of rows the query produced.
            result = clsListOrder.Count;
            return result;
        }
    }
}
