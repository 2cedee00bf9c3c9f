/*
 * Builds a query that joins patient master, pre-discharge, in-hospital and bed records for one
 * ward. It runs the query through the injected DAO and turns each returned row into an
 * IHDPreDischargePat added to the caller's list. The DAO comes from the constructor and the
 * validator from SetValidate. Both are kept in fields and used by GetPreDischargePatList, so
 * SetValidate has to be called first. Any failure is logged and rethrown wrapped in
 * CIHDDBException.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using EMRS.DataModel;
using ModelMapping;


namespace DataDeal.IHDADT
{
    public  class IHDPreDischargePatListRules : CIHDDBBase
    {
        private IHDPreDischargePatListDAO clsDAO = null;
        private IHDPreDischargePatListValidate clsValidate = null;

        public IHDPreDischargePatListRules(IHDPreDischargePatListDAO classDAO)
        {
            clsDAO = classDAO;
        }

        /// <summary>
        /// Must run before GetPreDischargePatList, whose first step calls the validator; otherwise
        /// that call fails and reaches the caller as a wrapped CIHDDBException.
        /// </summary>
        public void SetValidate(IHDPreDischargePatListValidate classValidate)
        {
            clsValidate = classValidate;
        }

        /// <summary>
        /// 获取科室预出院患者清单
        /// </summary>
        /// <param name="strWardCode">科室代码</param>
        /// <param name="clsListPreDischargePat">科室预出院患者清单</param>
        /// <returns>成功获取预出院患者数量</returns>
        public int GetPreDischargePatList(string strWardCode, ref IHDPreDischargePatList clsListPreDischargePat)
        {
            int nNum = 0;
            try
            {
                if (clsValidate.NullValueOfValidate(strWardCode))
                {
                    throw new CIHDDBInvalidParamExp("strWardCode");
                }
                if (clsValidate.NullValueOfValidate(clsListPreDischargePat))
                {
                    throw new CIHDDBInvalidParamExp("clsListPreDischargePat");
                }
                IList ListTmp = null;
                BedRecId bedrecid = new BedRecId();
                // Single quotes in the ward code are doubled, so 3'A becomes '3''A' inside the
                // literal, and a null code becomes an empty one. Placeholders 0 to 8 are the
                // selected columns, 9 to 12 the aliased sources and 13 to 20 the join pairs.
                // Placeholder 21 is the ward filter, and 22 and 23 sort by creation time, then bed
                // number.
                string strSql = IHDFormatSQL.FormatSQL("SELECT {0},{1},{2},{3},{4},{5},{6},{7},{8} "
                    + "FROM {9},{10},{11},{12} " + "WHERE {13}={14} and {15}={16} and {17}={18} and {19}={20} and {21}='" + (strWardCode ?? string.Empty).Replace("'", "''") +
                    "' order by {22},{23}", "T1.BedNo",
                    "T2.DischargeDateExpcted", "T3.Name", "T3.Sex", "T1.Diagnosis", "T1.AdmissionDateTime", "T2.CreateDateTime",
                    "T2.PatientId", "T4.BedLabel", "PatMasterIndex T3", "PreDischgedPats T2", "PatsInHospital T1",
                    "BedRec T4", "T3.PatientId", "T2.PatientId", "T2.PatientId", "T1.PatientId", "T1.WardCode", "T4.Id.WardCode",
                    "T4.Id.BedNo", "T1.BedNo",
                    "T1.WardCode", "T2.CreateDateTime", "T4.Id.BedNo");
                // Cleared before loading, so a failed load leaves the caller's list empty instead
                // of keeping earlier entries.
                clsListPreDischargePat.Clear();
                ListTmp = clsDAO.Load(strSql);
                if (false == clsValidate.NullValueOfValidate(ListTmp))
                {
                    // Each row is an object array in SELECT order, from index 0 (bed number) to
                    // index 8 (bed label); the temporary entities only stage the values converted
                    // by DataTransactionMethod before they are copied into the result item.
                    foreach (Object[] obj in ListTmp)
                    {
                        PatMasterIndex clsPatMaster = new PatMasterIndex();
                        PreDischgedPats clsPreDischPats = new PreDischgedPats();
                        PatsInHospital clsPatsInHosp = new PatsInHospital();
                        BedRec clsBedRec = new BedRec();
                        clsBedRec.Id = new BedRecId();
                        clsPatsInHosp.BedNo = DataTransactionMethod.GetDecimalValue(obj[0]);
                        clsPreDischPats.DischargeDateExpcted = DataTransactionMethod.GetDateTimeValue(obj[1]);
                        clsPatMaster.Name = DataTransactionMethod.GetStrValue(obj[2]);
                        clsPatMaster.Sex = DataTransactionMethod.GetStrValue(obj[3]);
                        clsPatsInHosp.Diagnosis = DataTransactionMethod.GetStrValue(obj[4]);
                        clsPatsInHosp.AdmissionDateTime = DataTransactionMethod.GetDateTimeValue(obj[5]);
                        clsPreDischPats.CreateDateTime = DataTransactionMethod.GetDateTimeValue(obj[6]);
                        clsPreDischPats.PatientId= DataTransactionMethod.GetStrValue(obj[7]);
                        clsBedRec.BedLabel =DataTransactionMethod.GetStrValue(obj[8]);

                        IHDPreDischargePat Iprdin = new IHDPreDischargePat();
                        Iprdin.dtAdmissionDatetime = clsPatsInHosp.AdmissionDateTime;
                        Iprdin.dtCreateDatetime = clsPreDischPats.CreateDateTime;
                        Iprdin.dtDischargeDateExpected = clsPreDischPats.DischargeDateExpcted;
                        // The decimal bed number is narrowed to int, dropping any fraction, so
                        // 12.0 gives 12; a value outside the int range throws OverflowException,
                        // which the catch below wraps.
                        Iprdin.nBedNo = clsPatsInHosp.BedNo!=null ? (int?)clsPatsInHosp.BedNo:null;
                        Iprdin.strBedLabel = clsBedRec.BedLabel;
                        Iprdin.strDiagnosis = clsPatsInHosp.Diagnosis;
                        Iprdin.strName = clsPatMaster.Name;
                        Iprdin.strPatientID = clsPreDischPats.PatientId;
                        Iprdin.strSex = clsPatMaster.Sex;

                        clsListPreDischargePat.Add(Iprdin);
                    }
                }
                // Read from the list itself, so the result is 0 when the validator treats the
                // loaded list as empty and no rows are added.
                nNum = clsListPreDischargePat.Count;
            }
            catch (Exception exp)
            {
                AddLog(exp);
                throw new CIHDDBException(exp);
            }
            return nNum;
        }
    }
}
