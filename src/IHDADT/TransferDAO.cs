/*
 * Data access for patient transfer (department change) records, over the NHibernate session held
 * by BaseDAO. Inserts and HQL deletes flush the session at once, while bulk HQL updates run
 * directly through ExecuteUpdate. Reads copy the first matching Transfer entity into an
 * IHDPatTransferInfo that the caller supplies.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDADT
{
    public class TransferDAO : BaseDAO
    {
        public TransferDAO(ISession session) : base(session) { }

        /// <summary>
        /// 插入病人转科记录
        /// </summary>
        public void InsertPatTransferInfo(Transfer entity)
        {
            session.Save(entity);
            // Flush sends the INSERT now, so a failure surfaces from this call rather than at some
            // later flush.
            session.Flush();
        }

        /// <summary>
        /// 按HQL批量更新转科记录
        /// </summary>
        public void UpdateTransfer(string strHql)
        {
            IQuery query = session.CreateQuery(strHql);
            query.ExecuteUpdate();
        }

        /// <summary>
        /// 删除HQL查出的记录
        /// </summary>
        public int Del(string strHql)
        {
            // ISession.Delete(string) loads every object the HQL returns, deletes each one and
            // returns how many were deleted.
            int nResult = session.Delete(strHql);
            session.Flush();
            return nResult;
        }

        /// <summary>
        /// 按HQL读取一条转科记录
        /// </summary>
        /// <returns>1：成功；0：没有记录</returns>
        public int GetPatLastTransferInfo(string strHql, ref IHDPatTransferInfo clsPatTransferInfo)
        {
            // Only the first row is used, so which record counts as the last one depends on the
            // ordering in the caller's HQL. The target object must already exist because its
            // fields are assigned directly, and it is left untouched when 0 is returned.
            IList lst = session.CreateQuery(strHql).List();
            List<Transfer> lstTransfer = lst.Cast<Transfer>().ToList();
            if (lstTransfer.Count <= 0)
            {
                return 0;
            }
            Transfer transfer = lstTransfer[0];
            clsPatTransferInfo.strPatientID = transfer.Id.PatientId;
            clsPatTransferInfo.nVisitID = DataTransactionMethod.GetIntValue(transfer.Id.VisitId);
            clsPatTransferInfo.dtAdmissionDateTime = transfer.Id.AdmissionDateTime;
            clsPatTransferInfo.strDeptStayed = transfer.DeptStayed;
            clsPatTransferInfo.strDeptTransferedTo = transfer.DeptTransferedTo;
            clsPatTransferInfo.dtDischargeDateTime = transfer.DischargeDateTime;
            clsPatTransferInfo.strDoctorDept = transfer.DoctorDept;
            clsPatTransferInfo.strDoctorInCharge = transfer.DoctorInCharge;
            return 1;
        }
    }
}
