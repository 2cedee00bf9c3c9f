/*
 * Reads and writes referral records through an NHibernate session. The list form of GetReferral
 * runs an HQL query, copies each Referal entity field by field into an IHDReferral and appends it
 * to the caller's list. The single form returns only the first matching entity. InsertReferral and
 * UpdateReferral each flush straight away, so database errors surface inside the call rather than
 * at a later flush.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDADT
{
    public class ReferalDAO : BaseDAO
    {
        #region 构造函数
        public ReferalDAO(ISession session) : base(session) { }
        #endregion

        #region 公有方法
        /// <summary>
        /// 根据HQL，获得转介诊断查询记录集，并转成转介诊断清单
        /// </summary>
        /// <param name="strHql">HQL</param>
        /// <param name="clsListReferral">转介诊断清单</param>
        /// <returns>返回查到记录数</returns>
        public int GetReferral(string strHql, 
            ref IHDReferralList clsListReferral)
        {
            int nRow = 0;
            // The HQL must select whole Referal entities; a projection of single columns would
            // fail in the Cast below with an InvalidCastException.
            IList list = session.CreateQuery(strHql).List();
            List<global::ModelMapping.Referal> ReferralList = list.Cast<global::ModelMapping.Referal>().ToList(); 
            // ToList never returns null, so in practice only the empty case returns 0, and the
            // caller's list is then left untouched.
            if (ReferralList == null
                || ReferralList.Count <= 0)
                return 0;
            else
            {
                foreach(var query in ReferralList)
                {
                    // Every mapped column is copied across; the explicit casts convert the
                    // entity's numeric members to the types the DataModel class declares.
                    IHDReferral clsReferral = new IHDReferral
                        {
                            dtDATE_OF_BIRTH = query.DateOfBirth,
                            dtTRANS_APPLY_TIME = query.TransApplyTime,
                            dtTRANS_IN_VISIT_DATE = query.TransInVisitDate,
                            dtTRANS_OUT_VISIT_DATE = query.TransOutVisitDate,
                            lSERIAL_NO = (long)query.SerialNo,
                            nTRANS_IN_OUTP_ID = (int?)query.TransInOutpId,
                            nTRANS_IN_VISIT_ID = (int?)query.TransInVisitId,
                            nTRANS_IN_VISIT_NO = (int?)query.TransInVisitNo,
                            nTRANS_OUT_OUTP_ID = (int?)query.TransOutOutpId,
                            nTRANS_OUT_VISIT_ID = (int?)query.TransOutVisitId,
                            nTRANS_OUT_VISIT_NO = (int?)query.TransOutVisitNo,
                            strBIRTH_PLACE = query.BirthPlace,
                            strCHARGE_TYPE = query.ChargeType,
                            strCitizenship = query.CitizenShip,
                            strDesignatedPoliclinic = query.DesignatedPoliclinic,
                            strDIAGNOSIS_DESC = query.DiagnosisDesc,
                            strID_NO = query.IdNo,
                            strID_TYPE = query.IdType,
                            strINSURANCE_NO = query.InsuranceNo,
                            strINSURANCE_TYPE = query.InsuranceType,
                            strNAME = query.Name,
                            strNation = query.Nation,
                            strServiceClass = query.ServiceClass,
                            strSEX = query.Sex,
                            strTRANS_APPLY_DOC = query.TransApplyDoc, 
                            strTRANS_IN_DEPT = query.TransInDept,
                            strTRANS_IN_DEPT_CODE = query.TransInDeptCode,
                            strTRANS_IN_HOSPITAL = query.TransInHospital,
                            strTRANS_IN_HOSPITAL_CODE = query.TransInHospitalCode,
                            strTRANS_IN_PID = query.TransInPid,
                            strTRANS_OUT_DEPT = query.TransOutDept,
                            strTRANS_OUT_DEPT_CODE = query.TransOutDeptCode, 
                            strTRANS_OUT_HOSPITAL = query.TransOutHospital,
                            strTRANS_OUT_HOSPITAL_CODE = query.TransOutHospitalCode,
                            strTRANS_OUT_PID = query.TransOutPid,
                            strTRANS_OUT_REASON = query.TransOutReason,
                            strTRANS_OUT_STATUS = query.TransOutStatus,
                            strTRANS_TYPE = query.TransType,
                            strUnit = query.Unit,
                            strUnitInContract = query.UnitInContract
                        };
                    clsListReferral.Add(clsReferral);
                }
                // This is the list's total count, not the number of rows added: a list already
                // holding 2 entries that receives 3 rows gives 5.
                nRow = clsListReferral.Count;
                return nRow;
            }
        }

        #region 增 改
        /// <summary>
        /// 将转介诊断Entity对象通过数据库接口插入数据库
        /// </summary>
        /// <param name="entity">转介诊断</param>
        public void InsertReferral(ModelMapping.Referal entity)
        {
            // Merge copies the entity's state onto a session-managed instance, inserting if none
            // exists; the object passed in is not itself attached to the session.
            session.Merge(entity);

            // Flushing here sends the SQL at once, so constraint or connection errors are thrown
            // from this method.
            session.Flush();
        }

        /// <summary>
        /// 更新转介诊断信息
        /// </summary>
        /// <param name="entity">转介诊断实体</param>
        public void UpdateReferral(ModelMapping.Referal entity)
        {
            // Update attaches this exact instance; NHibernate throws if the session already holds
            // another instance with the same identifier.
            session.Update(entity);

            session.Flush();
        }
        #endregion

        /// <summary>
        /// 查询某转介流水号的转介诊断信息
        /// </summary>
        /// <param name="strHql">针对某转介诊断的SQL</param>
        /// <returns>转介诊断Entity对象 / 对象为空：查询不成功</returns>
        public ModelMapping.Referal GetReferral(string strHql)
        {
            IList list = session.CreateQuery(strHql).List();
            // Every matching row is loaded but only the first is returned; without an ORDER BY in
            // the HQL, which row comes first is up to the database.
            List<global::ModelMapping.Referal> ReferralList = list.Cast<global::ModelMapping.Referal>().ToList(); ;
            if (ReferralList != null
                && ReferralList.Count > 0)
            { return ReferralList[0]; }
            else
                return null;
        }
        #endregion
    }
}
