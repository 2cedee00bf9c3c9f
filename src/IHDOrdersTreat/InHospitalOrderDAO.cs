/*
 * Runs an HQL query whose rows each hold four entities and flattens every row into one
 * IHDInHospitalOrder, filling the caller's list. Patient name and sex come from the first entity,
 * ward and bed number from the second, the bed label from the third, and the order fields from the
 * fourth. Numeric, enum and char conversions go through DataTransactionMethod helpers. The
 * caller's list is emptied first, so it holds only this query's results.
 */
using System;
using System.Collections.Generic;
using EMRS.DataModel;
using ModelMapping;
using System.Collections;

namespace DataDeal.IHDOrdersTreat
{
    /// 病人医疗次级记录内容：长期医嘱、临时医嘱
    public class InHospitalOrderDAO : BaseDAO, IInHospitalOrder<IHDInHospitalOrder>
    {
        /// 构造函数

        public InHospitalOrderDAO(NHibernate.ISession session)
            : base(session)
        { 
        }

        /// <summary>
        /// 加载一组住院医嘱, 查询的结果可以用类IHDInHospitalOrderList接收 
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="patExamList"></param>
        /// <returns></returns>
        public int Load(String strHql, ref IHDInHospitalOrderList patExamList)
        {
            // Stays 0 when the query returns no rows, because the list is cleared before the loop.
            int rows = 0;

            // The query text must select exactly PatMasterIndex, PatsInHospital, BedRec and
            // Orders, in that order, because the loop reads them by position 0 to 3.
            IList result = session.CreateQuery(strHql).List();

            // Clearing before the loop means a reused list never mixes old and new orders.
            patExamList.Clear();

            foreach (IList rs in result)
            {
                // With "as", an entity of another type becomes null, and reading its members then
                // throws a NullReferenceException that is not caught here.
                PatMasterIndex pmi = rs[0] as PatMasterIndex;
                PatsInHospital pih = rs[1] as PatsInHospital;
                BedRec br = rs[2] as BedRec;
                Orders o = rs[3] as Orders;

                IHDInHospitalOrder ordersqury = new IHDInHospitalOrder();

                ordersqury.strName = pmi.Name;
                ordersqury.strSex = pmi.Sex;
                ordersqury.strWardCode = pih.WardCode;
                // The bed number and the key parts OrderNo, OrderSubNo and VisitId are converted
                // to int by the helper rather than cast directly.
                ordersqury.nBedNo = DataTransactionMethod.GetIntValue(pih.BedNo);
                ordersqury.nOrderNo = DataTransactionMethod.GetIntValue(o.Id.OrderNo);
                ordersqury.nOrderSubNo = DataTransactionMethod.GetIntValue(o.Id.OrderSubNo);
                ordersqury.strPatientID = o.Id.PatientId;
                ordersqury.nVisitID = DataTransactionMethod.GetIntValue(o.Id.VisitId);
                // The repeat indicator is converted to int and then cast to the nullable enum, so
                // the enum's values must match the stored numbers.
                ordersqury.eRepeatIndicator = (IHDEnumOrderRepeatIndicator?)DataTransactionMethod.GetIntValue(o.RepeatIndicator);
                // The order class is first read as a char and then mapped to IHDEnumOrderClass
                // through the generic helper; order status below uses the same two-step
                // conversion.
                ordersqury.eOrderClass = (IHDEnumOrderClass?)DataTransactionMethod.GetEnumValue<IHDEnumOrderClass>(DataTransactionMethod.GetCharValue(o.OrderClass));
                ordersqury.strOrderText = o.OrderText;
                ordersqury.strOrderCode = o.OrderCode;
                ordersqury.dDosage = DataTransactionMethod.GetDoubleValue(o.Dosage);
                ordersqury.strDosageUnits = o.DosageUnits;
                ordersqury.strAdministration = o.Administration;

                ordersqury.dtStartDateTime = o.StartDateTime;
                ordersqury.dtStopDateTime = o.StopDateTime;
                ordersqury.nDuration = DataTransactionMethod.GetIntValue(o.Duration);
                ordersqury.strDurationUnits = o.DurationUnits;
                ordersqury.strFrequency = o.Frequency;
                ordersqury.nFreqCounter = DataTransactionMethod.GetIntValue(o.FreqCounter);
                ordersqury.nFreqinterval = DataTransactionMethod.GetIntValue(o.FreqInterval);
                ordersqury.strFreqintervalUnit = o.FreqIntervalUnit;
                ordersqury.strFreqDetail = o.FreqDetail;
                ordersqury.strPerformSchedule = o.PerformSchedule;
                ordersqury.strPerformResult = o.PerformResult;
                ordersqury.strOrderingDept = o.OrderingDept;
                ordersqury.strDoctor = o.Doctor;
                ordersqury.stStoprDoctor = o.StopDoctor;
                ordersqury.strNurse = o.Nurse;
                ordersqury.strStopNurse = o.StopNurse;
                ordersqury.dtEnterDateTime = o.EnterDateTime;

                ordersqury.dtStopOrderDateTime = o.StopOrderDateTime;
                ordersqury.eOrderStatus = (IHDEnumOrderStatus?)DataTransactionMethod.GetEnumValue<IHDEnumOrderStatus>(DataTransactionMethod.GetCharValue(o.OrderStatus));
                ordersqury.nDrugBillingAttr = DataTransactionMethod.GetIntValue(o.DrugBillingAttr);
                ordersqury.nBillingAttr = DataTransactionMethod.GetIntValue(o.BillingAttr);
                ordersqury.dtLastFerformDateTime = o.LastPerformDateTime;
                ordersqury.dtLastAcctingDateTime = o.LastAcctingDateTime;
                // The bed label is the only field taken from the bed record entity.
                ordersqury.strBedLabel = br.BedLabel;

                patExamList.Add(ordersqury);
            }

            // The returned count equals the number of result rows, because each row adds exactly
            // one item to the freshly cleared list.
            rows = patExamList.Count;

            return rows;
        }
    }
}
