/*
 * Moves outpatient order descriptions between the data-model type IHDTBDOutpOrderDesc and the
 * mapped entity OutpOrderDesc, using the NHibernate session handed to BaseDAO. Save copies fields
 * into a new entity and writes it at once. Load runs caller-supplied HQL and copies back the first
 * row. ExecSql runs native SQL that should produce a single value.
 */
using System.Collections.Generic;
using EMRS.DataModel;
using ModelMapping;
using NHibernate;

namespace DataDeal.IHDOutDocOperation
{
    /// <summary>
    /// 门诊医嘱
    /// </summary>
    public class OutpOrderDescDAO : BaseDAO
    {
        /// <summary>
        /// OutpOrderDescDAO类的构造函数
        /// </summary>
        /// <param name="session">session会话变量</param>
        public OutpOrderDescDAO(NHibernate.ISession session)
            : base(session)
        {
        }


        /// <summary>
        /// 门诊医嘱保存
        /// </summary>
        /// <param name="clsOutpOrderDesc">门诊医嘱实体</param>
        /// <returns></returns>
        public int Save(IHDTBDOutpOrderDesc clsOutpOrderDesc)
        {
            int nReturn = 0;

            OutpOrderDesc opmOutpOrderDesc = new OutpOrderDesc();
            // VisitDate and VisitNo form the composite key, so they decide which stored row Merge
            // updates.
            opmOutpOrderDesc.Id = new OutpOrderDescId();
            opmOutpOrderDesc.Id.VisitDate = clsOutpOrderDesc.dtVisitDate;
            opmOutpOrderDesc.Id.VisitNo = clsOutpOrderDesc.nVisitNO;
            opmOutpOrderDesc.PatientId = clsOutpOrderDesc.strPatientID;
            opmOutpOrderDesc.PrescIndicator = clsOutpOrderDesc.nPrescIndicator;
            opmOutpOrderDesc.OrderedByDept = clsOutpOrderDesc.strOrderedByDept;
            opmOutpOrderDesc.OrderedByDoctor = clsOutpOrderDesc.strOrderedByDoctor;
            opmOutpOrderDesc.RcptNo = clsOutpOrderDesc.strRcptNo;
            opmOutpOrderDesc.OutpId = clsOutpOrderDesc.nOutpID;
            opmOutpOrderDesc.OperatorNo = clsOutpOrderDesc.strOperatorNo;
            opmOutpOrderDesc.Wflag = clsOutpOrderDesc.strWFlag;
            opmOutpOrderDesc.VisitId = clsOutpOrderDesc.nVisitID;

            // Merge copies this detached object's state onto the row with the same key, or inserts
            // one if none exists, so it works whether or not the order was saved before. Flush
            // sends the SQL now rather than at commit.
            session.Merge(opmOutpOrderDesc);
            session.Flush();
            // Returns 1 whenever no exception was thrown; there is no not-found result.
            nReturn = 1;
            return nReturn;
        }

        /// <summary>
        /// 装载门诊医嘱
        /// </summary>
        /// <param name="strHql">HQL</param>
        /// <param name="clsOutpOrderDesc">门诊医嘱实体</param>
        /// <returns></returns>
        public int Load(string strHql, ref IHDTBDOutpOrderDesc clsOutpOrderDesc)
        {
            int nReturn = 0;

            IQuery query = session.CreateQuery(strHql);
            IList<OutpOrderDesc> outpMissionExecDetails = query.List<OutpOrderDesc>();
            // The loop breaks after copying one row, so the result is 0 when nothing matched and 1
            // otherwise. With no rows the caller's reference is left as passed.
            foreach (OutpOrderDesc outpMissionExecDetail in outpMissionExecDetails)
            {
                clsOutpOrderDesc = new IHDTBDOutpOrderDesc();
                clsOutpOrderDesc.dtVisitDate = outpMissionExecDetail.Id.VisitDate;
                clsOutpOrderDesc.nVisitNO = (int)outpMissionExecDetail.Id.VisitNo;
                clsOutpOrderDesc.strPatientID = outpMissionExecDetail.PatientId;
                clsOutpOrderDesc.nPrescIndicator = (int?)outpMissionExecDetail.PrescIndicator;
                clsOutpOrderDesc.strOrderedByDept = outpMissionExecDetail.OrderedByDept;
                clsOutpOrderDesc.strOrderedByDoctor = outpMissionExecDetail.OrderedByDoctor;
                clsOutpOrderDesc.strRcptNo = outpMissionExecDetail.RcptNo;
                clsOutpOrderDesc.nOutpID = (int?)outpMissionExecDetail.OutpId;
                clsOutpOrderDesc.strOperatorNo = outpMissionExecDetail.OperatorNo;
                clsOutpOrderDesc.strWFlag = outpMissionExecDetail.Wflag;
                clsOutpOrderDesc.nVisitID = (int?)outpMissionExecDetail.VisitId;
                nReturn++;
                break;
            }
            return nReturn;
        }

        /// <summary>
        ///  执行SQL语句
        /// </summary>
        /// <typeparam name="T">返回值类型</typeparam>
        /// <param name="strSql">Sql语句</param>
        /// <param name="result">返回值</param>
        /// <returns></returns>
        public int ExecSql<T>(string strSql, ref T result)
        {
            int nReturn = 1;
            // UniqueResult gives null for no rows and throws when more than one row comes back;
            // the method returns 1 in every case that does not throw.
            object o = session.CreateSQLQuery(strSql).UniqueResult();
            result = DataTransactionMethod.TakeUniqueResultTransfer<T>(o);
            return nReturn;
        }

    }
}
