/*
 * Moves one visit's orders from an old status to a new one by building an HQL update and passing
 * it to OrdersDAO. SetValidate must run after construction. Validation failures surface as a plain
 * Exception carrying the validator's message, while DAO failures are logged and wrapped in
 * CIHDDBException.
 */
using System;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDADT
{
    public class OrdersRules : CIHDDBBase
    {
        private OrdersDAO clsOrdersDAO;
        private OrdersValidate clsOrdersValidate;
        public  OrdersRules(OrdersDAO clsDAO)
        {
            this.clsOrdersDAO = clsDAO;
        }
        public void SetValidate(OrdersValidate clsValidate)
        {
           
            // UpdateOrderStatus calls this validator with no null check, so it must be set first.
            this.clsOrdersValidate = clsValidate;
        }
        /// <summary>
        /// 更新医嘱的状态
        /// </summary>
        /// <param name="strPatientID">病人ID</param>
        /// <param name="nVisitID">就诊次序</param>
        /// <param name="eOldOrderStatus">原医嘱状态</param>
        /// <param name="eNewOrderStatus">新医嘱状态</param>
        /// <param name="dtUpdateDateTime">医嘱更新时间</param>
        /// <returns>医嘱更新的记录数</returns>
        public int UpdateOrderStatus(string strPatientID,int nVisitID,IHDEnumOrderStatus eOldOrderStatus,IHDEnumOrderStatus eNewOrderStatus,DateTime dtUpdateDateTime)
        {
            string strTemp=string.Empty;
            // The validator sees only the patient ID. This call and the Exception below sit
            // outside the try, so they are neither logged nor wrapped.
            if(clsOrdersValidate.CompleteOfValidate(strPatientID,ref strTemp))
            {//合法性检测
                // Each status enum is cast to char to give its one-character stored code. The
                // patient ID has its quotes doubled, and null becomes empty. Only rows with the
                // old status and this exact stop time match.
                string strHQL = "update {0} set {1} ='"+ ((char)eNewOrderStatus).ToString()+"' where {2} ='"+(strPatientID ?? string.Empty).Replace("'", "''")+"' and {3} ="+nVisitID+" and {4} ='"+((char)eOldOrderStatus).ToString()+"' and {5} =TO_DATE('{6}','yyyy-MM-dd hh24:mi:ss')";
                strHQL =IHDFormatSQL.FormatSQL(strHQL,"Orders Orders","Orders.OrderStatus","Orders.Id.PatientId","Orders.Id.VisitId","Orders.OrderStatus","Orders.StopOrderDateTime",dtUpdateDateTime.ToString(DATE_TIME_FORMAT));
                try
                {
                    clsOrdersDAO.UpdateOrderStatus(strHQL);
                }
                catch(Exception e)
                {
                    CIHDDBBase.AddLog(e);
                    throw new CIHDDBException(e);
                }


            }
            else
            {//非法
                throw new Exception(strTemp);
            }
            // Returns 1 whenever validation passes and the DAO call does not throw.
            return 1;
        }

    }
}
