/*
 * Lists patients whose transfer record names a destination department while their in-hospital row
 * still shows the department they are leaving, with patient data, bed, admission time and record
 * status.
 */
using EMRS.DataModel;
using NHibernate;

namespace DataDeal.IHDCaseHistory
{
    /// <summary>
    /// 转科病人病历列表数据访问类
    /// </summary>
    public class TransferringMRListDAO : BaseDAO, ITransferringMRListDAO
    {
        public TransferringMRListDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// 获取正在转科的病人病历: 已从原科室转出(转科记录有转入科室)而在院记录仍在原科室的病人；
        /// 给出科室列表时只取转入这些科室的病人
        /// </summary>
        /// <param name="clsTransferringMRQry">查询条件</param>
        /// <returns>病历信息列表，科室为转出科室</returns>
        public IHDMRInfoList GetTransferringMR(IHDTransferringMRQry clsTransferringMRQry)
        {
            // A null list and an empty list both mean no department filter; only a non-empty list
            // switches to the IN condition.
            bool bDept = clsTransferringMRQry.strListDeptCode != null && clsTransferringMRQry.strListDeptCode.Count > 0;

            string strSql = "select T1.PATIENT_ID,T1.VISIT_ID,T2.NAME,T2.SEX,T2.INP_NO,T1.DEPT_STAYED,T3.BED_NO,T3.ADMISSION_DATE_TIME,T4.MR_STATUS "
                          + "from TRANSFER T1,PAT_MASTER_INDEX T2,PATS_IN_HOSPITAL T3,MR_INDEX T4 "
                          + "where T1.PATIENT_ID=T2.PATIENT_ID and T1.PATIENT_ID=T3.PATIENT_ID and T1.VISIT_ID=T3.VISIT_ID "
                          + "and T3.DEPT_CODE=T1.DEPT_STAYED and T4.PATIENT_ID(+)=T1.PATIENT_ID and T4.VISIT_ID(+)=T1.VISIT_ID"
                          + (bDept ? " and T1.DEPT_TRANSFERED_TO in (:deptcodes)" : " and T1.DEPT_TRANSFERED_TO is not null")
                          + " order by T1.DEPT_STAYED,T3.BED_NO";

            IQuery query = session.CreateSQLQuery(strSql);
            if (bDept)
                query.SetParameterList("deptcodes", clsTransferringMRQry.strListDeptCode);

            // Running the query and turning its rows into the result is left to
            // InHospitalPatMRListDAO.ReadMRInfo.
            return InHospitalPatMRListDAO.ReadMRInfo(query);
        }
    }
}
