/*
 * Manages a patient's operation records for an inpatient visit on top of an operation DAO bound to
 * the caller's NHibernate session. New operation numbers come from an Oracle sequence. Inserts
 * copy the argument object onto an Operation entity, while deletes and reads build HQL keyed by
 * patient id and visit id. As in the report rules, validation errors are thrown inside the try and
 * come out logged and wrapped in CIHDDBException, together with database failures.
 */
using System;
using System.Linq;
using System.ServiceModel;

using ModelMapping;
using NHibernate;

using EMRS.DataModel;

namespace DataDeal.IHDOperationTreat
{
    public class OperationRules : CIHDDBBase
    {
        /// <summary>
        /// Operation DAO created over the session passed to the constructor.
        /// </summary>
        private IOperationDAO idao;
        private OperationValidate vaildate;
        //constructor
        public OperationRules(ISession session)
        {
            vaildate = new OperationValidate();
            idao = new OperationDAO(session);
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        private static string EscapeSql(string strValue)
        {
            // Doubles single quotes for use inside quoted literals; null stays null.
            return strValue == null ? null : strValue.Replace("'", "''");
        }

        /// <summary>
        /// filler_order_no 获取下一个操作ID
        /// </summary>
        /// <param name="strOperationNo"></param>
        /// <returns></returns>
        public int FetchNewOperationNo(ref string strOperationNo)
        {
            int nRes = 0;
            try
            {
                // Each call advances OPERATION_NO_SEQ by one even if the number is never used; the
                // DAO writes the new value into strOperationNo. No validation runs here.
                string strSQL = @"select OPERATION_NO_SEQ.nextval FROM dual";
                nRes = idao.FetchNewOperationNo(strSQL, ref strOperationNo);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nRes;
        }

        /// <summary>
        /// 插入住院病人手术信息
        /// </summary>
        /// <param name="clsPatOperInfo"></param>
        /// <returns></returns>
        public int InsertPatOperInfo(IHDPatOperationInfo clsPatOperInfo)
        {
            int nRes = 0;
            try
            {
                string strErr = vaildate.InsertPatOperInfoValidate(clsPatOperInfo);
                if (!string.IsNullOrEmpty(strErr))
                {
                    throw new CIHDDBInvalidParamExp(strErr);
                }

                Operation entity = new Operation();
                entity.Id = new OperationId();
                entity.Id.PatientId = clsPatOperInfo.strPatientID;
                // nVisitID and nOperationNo must both have values, since .Value throws on an empty
                // nullable and that failure is wrapped like any other.
                entity.Id.VisitId = clsPatOperInfo.nVisitID.Value;
                entity.Id.OperationNo = clsPatOperInfo.nOperationNo.Value;
                entity.OperationDesc = clsPatOperInfo.strOperationDesc;
                entity.OperationCode = clsPatOperInfo.strOperationCode;
                entity.WoundGrade = clsPatOperInfo.strWoundGrade;
                entity.Heal = clsPatOperInfo.strHeal;
                entity.OperatingDate = clsPatOperInfo.dtOperationDate;
                entity.AnaesthesiaMethod = clsPatOperInfo.strAnaesthesiaMethod;
                entity.Operator = clsPatOperInfo.strOperator;
                entity.FirstAssistant = clsPatOperInfo.strFirstAssistant;
                entity.SecondAssistant = clsPatOperInfo.strSecondAssistant;
                entity.AnesthesiaDoctor = clsPatOperInfo.strAnesthesiaDoctor;

                nRes = idao.InsertPatOperInfo(entity);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nRes;
        }

        /// <summary>
        /// 删除住院病人手术信息
        /// </summary>
        /// <param name="clsPatOperationInfo"></param>
        /// <returns></returns>
        public int DeletePatOperInfo(IHDPatOperationInfo clsPatOperationInfo)
        {
            int nRes = 0;
            try
            {
                string strErr = vaildate.DeletePatOperInfoValidate(clsPatOperationInfo);
                if (!string.IsNullOrEmpty(strErr))
                {
                    throw new CIHDDBInvalidParamExp(strErr);
                }
                string strSQL;
                strSQL = IHDFormatSQL.FormatSQL(
                    @"from {0}  where {1} = '" + EscapeSql(clsPatOperationInfo.strPatientID) + @"' and {2}=" + clsPatOperationInfo.nVisitID, "Operation m",
                    "m.Id.PatientId", "m.Id.VisitId") ;

                // Without an operation number, every operation of that patient visit is deleted;
                // with one, only that operation is deleted.
                if (clsPatOperationInfo.nOperationNo != null)
                {
                    strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}=" + clsPatOperationInfo.nOperationNo, "m.Id.OperationNo");
                }
                nRes = idao.DeletePatOperInfo(strSQL);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }

            return nRes;
        }

        /// <summary>
        /// 获取住院病人的麻醉手术
        /// </summary>
        /// <param name="strPatID"></param>
        /// <param name="nVisitID"></param>
        /// <param name="clsListPatOperInfo"></param>
        /// <returns></returns>
        public int GetPatOperInfo(String strPatID,int nVisitID, ref IHDPatOperationInfoList clsListPatOperInfo)
        {
             int nRes = 0;
            try
            {
                string strErr = vaildate.GetPatOperInfoValidate(strPatID,clsListPatOperInfo);
                if (!string.IsNullOrEmpty(strErr))
                {
                    throw new CIHDDBInvalidParamExp(strErr);
                }

                // Built with string.Format directly, with the alias and paths written into the
                // text; nVisitID is an int, so it is always present, e.g. patient P1 and visit 2
                // give "...m.Id.PatientId='P1' and m.Id.VisitId=2".
                string strSQL = string.Format("from Operation m where m.Id.PatientId='{0}' and m.Id.VisitId={1}", EscapeSql(strPatID), nVisitID);
                // The DAO fills clsListPatOperInfo through the ref parameter.
                nRes = idao.GetPatOperInfo(strSQL, ref clsListPatOperInfo);

            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
             return nRes;
        }
    }


}
