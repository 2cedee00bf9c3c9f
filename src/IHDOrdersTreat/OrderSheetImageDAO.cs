/*
 * Data access for order-sheet image rows through the NHibernate ISession held by BaseDAO. It
 * loads, saves, updates and deletes single entities and runs native SQL updates. Two search
 * methods copy query results into the IHD list types. SearchOrderSheetImage runs HQL over
 * OrdersSheetImage alone. SearchOrderSheetImageData runs native SQL that returns an Orders and an
 * OrdersSheetImage per row and flattens each pair into one IHDOrderSheetImageData. Both searches
 * clear the caller's list before filling it and return the number of entries added.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;

using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDOrdersTreat
{
    public class OrderSheetImageDAO : BaseDAO, IOrderSheetImage<OrdersSheetImage>
    {
        public OrderSheetImageDAO(ISession session)
            : base(session)
        { 
        }


        /// <summary>
        /// session.Get returns null when no row has this composite key, so callers must check the
        /// result.
        /// </summary>
        public OrdersSheetImage Load(OrdersSheetImageId id)
        {
            
            OrdersSheetImage newOrdersSheetImage = session.Get<OrdersSheetImage>(id);
            return newOrdersSheetImage;
        }

        /// <summary>
        /// Returns the same instance it was given, now associated with the session.
        /// </summary>
        public OrdersSheetImage Save(OrdersSheetImage entity)
        {
            session.Save(entity);
            return entity;
        }
        /// <summary>
        /// Runs native SQL and returns the number of rows affected. It works outside the session
        /// cache, so entities already loaded are not refreshed.
        /// </summary>
        public int ExecuteSQL(string strSQL)
        {
            return session.CreateSQLQuery(strSQL).ExecuteUpdate();
        }

        public OrdersSheetImage Update(OrdersSheetImage entity)
        {
            session.Update(entity);
            return entity;
        }

        public void Del(OrdersSheetImage entity)
        {
            session.Delete(entity);
        }
        /// <summary>
        /// Despite its name, strSQL is passed to CreateQuery and must be HQL that selects
        /// OrdersSheetImage entities.
        /// </summary>
        public int SearchOrderSheetImage(string strSQL, ref IHDOrderSheetImageList clsListOrderSheetImage)
        {
            int iRowCount = 0;
            IQuery myQuery = session.CreateQuery(strSQL);

            IList<OrdersSheetImage> myPatientsHospital = myQuery.List<OrdersSheetImage>();
            // The list is cleared only after the query has run, so a failing query leaves the
            // caller's previous contents in place.
            clsListOrderSheetImage.Clear();
            if (myPatientsHospital == null)
                return iRowCount;
            foreach (var ordersSheetImage in myPatientsHospital)
            {
                IHDOrderSheetImage orderSheetImage = new IHDOrderSheetImage();

                // The decimal key is cast to int before the enum, which truncates any fraction.
                orderSheetImage.eOrderSheetType = (IHDEnumOrderSheetType?)(int)ordersSheetImage.Id.OrderSheetType;
                orderSheetImage.nLineNo = (int?)ordersSheetImage.Id.LineNo;
                // Optional columns keep null. Key columns at 252, 255 and 256 are cast directly.
                orderSheetImage.nOrderNo = ordersSheetImage.OrderNo == null ? null : (int?)ordersSheetImage.OrderNo;
                orderSheetImage.nOrderSubNo = ordersSheetImage.OrderSubNo == null ? null : (int?)ordersSheetImage.OrderSubNo;
                orderSheetImage.nPageNo = (int?)ordersSheetImage.Id.PageNo;
                orderSheetImage.nVisitID = (int?)ordersSheetImage.Id.VisitId;
                orderSheetImage.strPatientId = ordersSheetImage.Id.PatientId;
                orderSheetImage.nStartLineNO = ordersSheetImage.StartLineNo == null ? null : (int?)ordersSheetImage.StartLineNo;
                orderSheetImage.nStartPageNO = ordersSheetImage.StartPageNo == null ? null : (int?)ordersSheetImage.StartPageNo;
                orderSheetImage.strDescription = ordersSheetImage.Description;
                clsListOrderSheetImage.Add(orderSheetImage);
            }
            // Equals the number of rows copied, because the list was cleared first.
            iRowCount = clsListOrderSheetImage.Count;
            return iRowCount;
        }
        /// <summary>
        /// Does the same as ExecuteSQL: native SQL, affected-row count returned.
        /// </summary>
        public int DeleteOrdersSheetImage(string strSQL)
        {
            return session.CreateSQLQuery(strSQL).ExecuteUpdate();
        }
        public int SearchOrderSheetImageData(string strSQL, ref IHDOrderSheetImageDataList clsListOrderSheetImageData)
        {
            int iRowCount = 0;
            // The SQL must select the columns of both entities under aliases a and b. Each result
            // row is then an array ordered as the AddEntity calls: the Orders at index 0 and the
            // OrdersSheetImage at index 1.
            ISQLQuery myQuery = session.CreateSQLQuery(strSQL);
            myQuery.AddEntity("a", typeof(ModelMapping.Orders));
            myQuery.AddEntity("b", typeof(ModelMapping.OrdersSheetImage));
            System.Collections.IList list = myQuery.List();
            clsListOrderSheetImageData.Clear();
            if (list == null)
                return iRowCount;
            // Each row is an object array, which is read here through the non-generic IList
            // interface.
            foreach (System.Collections.IList rows in list)
            {
                IHDOrderSheetImageData orderSheetImageData = new IHDOrderSheetImageData();

                OrdersSheetImage ordersSheetImage = (OrdersSheetImage)rows[1];
                Orders orders = (Orders)rows[0];
                // Rows with no Orders entity are skipped and do not count toward the returned
                // total.
                if (orders == null)
                {
                    continue;
                }

                orderSheetImageData.clsOrder.nOrderNo = (int?)orders.Id.OrderNo;
                orderSheetImageData.clsOrder.nOrderSubNo = (int?)orders.Id.OrderSubNo;
                orderSheetImageData.clsOrder.strPatientID = orders.Id.PatientId;
                orderSheetImageData.clsOrder.nVisitID = (int?)orders.Id.VisitId;
                orderSheetImageData.clsOrder.eRepeatIndicator = (IHDEnumOrderRepeatIndicator?)(int?)orders.RepeatIndicator;
                // Convert.ToChar needs a string of exactly one character; null, empty or longer
                // values throw. The char's code is then cast to the enum.
                orderSheetImageData.clsOrder.eOrderClass = (IHDEnumOrderClass?)System.Convert.ToChar(orders.OrderClass);
                orderSheetImageData.clsOrder.strOrderText = orders.OrderText;
                orderSheetImageData.clsOrder.strOrderCode = orders.OrderCode;
                orderSheetImageData.clsOrder.dDosage = orders.Dosage == null ? null : (double?)orders.Dosage;
                orderSheetImageData.clsOrder.strDosageUnits = orders.DosageUnits;
                orderSheetImageData.clsOrder.strAdministration = orders.Administration;
                orderSheetImageData.clsOrder.dtStartDateTime = orders.StartDateTime;
                orderSheetImageData.clsOrder.dtStopDateTime = orders.StopDateTime;
                orderSheetImageData.clsOrder.nDuration = orders.Duration == null ? null : (int?)orders.Duration;
                orderSheetImageData.clsOrder.strDurationUnits = orders.DurationUnits;
                orderSheetImageData.clsOrder.strFrequency = orders.Frequency;
                orderSheetImageData.clsOrder.nFreqCounter = orders.FreqCounter == null ? null : (int?)orders.FreqCounter;
                orderSheetImageData.clsOrder.nFreqinterval = orders.FreqInterval == null ? null : (int?)orders.FreqInterval;
                orderSheetImageData.clsOrder.strFreqintervalUnit = orders.FreqIntervalUnit;
                orderSheetImageData.clsOrder.strFreqDetail = orders.FreqDetail;
                orderSheetImageData.clsOrder.strPerformSchedule = orders.PerformSchedule;
                orderSheetImageData.clsOrder.strPerformResult = orders.PerformResult;
                orderSheetImageData.clsOrder.strOrderingDept = orders.OrderingDept;
                orderSheetImageData.clsOrder.strDoctor = orders.Doctor;
                orderSheetImageData.clsOrder.strStopDoctor = orders.StopDoctor;
                orderSheetImageData.clsOrder.strNurse = orders.Nurse;
                orderSheetImageData.clsOrder.strStopNurse = orders.StopNurse;
                orderSheetImageData.clsOrder.dtEnterDateTime = orders.EnterDateTime;
                orderSheetImageData.clsOrder.dtStopOrderDateTime = orders.StopOrderDateTime;
                // The same one-character rule applies to OrderStatus.
                orderSheetImageData.clsOrder.eOrderStatus = (IHDEnumOrderStatus?)System.Convert.ToChar(orders.OrderStatus);
                orderSheetImageData.clsOrder.nDrugBillingAttr = orders.DrugBillingAttr == null ? null : (int?)orders.DrugBillingAttr;
                orderSheetImageData.clsOrder.nBillingAttr = orders.BillingAttr == null ? null : (int?)orders.BillingAttr;
                orderSheetImageData.clsOrder.dtLastFerformDateTime = orders.LastPerformDateTime;
                orderSheetImageData.clsOrder.dtLastAcctingDateTime = orders.LastAcctingDateTime;
                orderSheetImageData.clsOrder.strOrderTypeName = orders.OrderTypeName;

                orderSheetImageData.clsOrderSheetImage.nOrderNo = ordersSheetImage.OrderNo == null ? null : (int?)ordersSheetImage.OrderNo;
                orderSheetImageData.clsOrderSheetImage.nOrderSubNo = ordersSheetImage.OrderSubNo == null ? null : (int?)ordersSheetImage.OrderSubNo;
                orderSheetImageData.clsOrderSheetImage.strPatientId = ordersSheetImage.Id.PatientId;
                orderSheetImageData.clsOrderSheetImage.nVisitID = (int?)ordersSheetImage.Id.VisitId;
                // This uses Convert.ToInt32 instead of the int cast at 251. The two give the same
                // value for whole numbers.
                orderSheetImageData.clsOrderSheetImage.eOrderSheetType = (IHDEnumOrderSheetType?)System.Convert.ToInt32(ordersSheetImage.Id.OrderSheetType);
                orderSheetImageData.clsOrderSheetImage.nLineNo = (int?)ordersSheetImage.Id.LineNo;
                orderSheetImageData.clsOrderSheetImage.nPageNo = (int?)ordersSheetImage.Id.PageNo;
                orderSheetImageData.clsOrderSheetImage.strDescription = ordersSheetImage.Description;
                orderSheetImageData.clsOrderSheetImage.nStartLineNO = ordersSheetImage.StartLineNo == null ? null : (int?)ordersSheetImage.StartLineNo;
                orderSheetImageData.clsOrderSheetImage.nStartPageNO = ordersSheetImage.StartPageNo == null ? null : (int?)ordersSheetImage.StartPageNo;
                clsListOrderSheetImageData.Add(orderSheetImageData);
            }
            iRowCount = clsListOrderSheetImageData.Count;
            return iRowCount;
        }


    }
}
