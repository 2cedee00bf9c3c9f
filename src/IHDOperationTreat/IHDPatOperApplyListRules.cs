/*
 * Builds the HQL that lists in-hospital patients for operation booking, joining PatMasterIndex
 * with PatsInHospital on PatientId, then narrows it by department, ward or both and orders it by
 * bed number. The DAO runs the query and fills the caller's list. Argument checks throw
 * CIHDDBInvalidParamExp, but the surrounding catch logs every exception and rethrows it wrapped in
 * CIHDDBException, so callers see only the wrapped type.
 */
using System;
using NHibernate;
using EMRS.DataModel;

namespace DataDeal.IHDOperationTreat
{
    public class IHDPatOperApplyListRules : CIHDDBBase
    {
        private IIHDPatOperApplyListDAO idao;
        private IHDPatOperApplyListValidate vaildate;

        public IHDPatOperApplyListRules(NHibernate.ISession session)
        {
            vaildate = new IHDPatOperApplyListValidate();
            idao = new IHDPatOperApplyListDAO(session);
        }


        /// <summary>
        /// 查询病人名单用于手术预约申请
        /// </summary>
        /// <param name="strDeptCode">科室代码</param>
        /// <param name="strWardCode">病区代码</param>
        /// <returns></returns>
        public int GetOperApplyPatList(string strDeptCode, string strWardCode, ref IHDPatOperApplyList clsListPatOperApply)
        {
            int nReturn = 0;
            try
            {
                // At least one filter is required; with both codes null or empty, no department or
                // ward condition would be appended at all.
                if ((strDeptCode == null || strDeptCode == string.Empty) &&
                     (strWardCode == null || strWardCode == string.Empty))
                {
                    throw new CIHDDBInvalidParamExp("strDeptCode||strWardCode");
                }
                if (clsListPatOperApply == null)
                {
                    throw new CIHDDBInvalidParamExp("clsListPatOperApply");
                }
                //取得病人名单

               string strHQL =
                        (IHDFormatSQL.FormatSQL("SELECT {0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10}" +
                                            " FROM {11},{12} WHERE {13}={14} "
                                            , "n.PatientId"
                                            , "n.VisitId"
                                            , "n.BedNo"
                                            , "n.Diagnosis"
                                            , "m.Name"
                                            , "m.Sex"
                                            , "m.DateOfBirth"
                                            , "m.ChargeType"
                                            , "n.TotalCosts"
                                            , "m.InpNo"
                                            , "n.WardCode"
                                             , "PatMasterIndex m"
                                             , "PatsInHospital n"//病区 床号       
                                             , "m.PatientId"
                                             , "n.PatientId"

                                        ));

                if ((strDeptCode != null && strDeptCode != string.Empty))//科室
                {
                    // The department code is inlined as a quoted literal with each single quote
                    // doubled, so O'K becomes 'O''K' and stays one literal.
                    strHQL = strHQL + string.Format(" AND {0}='" + strDeptCode.Replace("'", "''") + "'", "n.DeptCode");
                }
                if ((strWardCode != null && strWardCode != string.Empty))//病区
                {
                    // When both codes are given, both conditions are appended, so a patient must
                    // match the department and the ward.
                    strHQL = strHQL + string.Format(" AND {0}='" + strWardCode.Replace("'", "''") + "'",
                        "n.WardCode");
                }
                strHQL = strHQL + string.Format(" ORDER BY  {0}", "n.BedNo");
                nReturn = idao.GetOperApplyPatList(strHQL, ref clsListPatOperApply);
            }
            catch (Exception pException)
            {
                AddLog(pException);
                throw new CIHDDBException(pException);
            }

            return nReturn;
        }
    }
}
