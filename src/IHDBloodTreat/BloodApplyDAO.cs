/*
 * Reads blood application records through caller-supplied HQL and copies them into the
 * IHDPatBloodApply and IHDBasicPatBloodApply transfer objects. It also writes BloodApply entities
 * back through the NHibernate session inherited from BaseDAO. Each query method runs the given HQL
 * as written, and the results are cast to BloodApply, so the HQL must select whole BloodApply
 * entities. FetchNewBloodApplyNum draws a new application number from the database sequence.
 * InsertPatBloodApply and UpdatePatBloodApply each flush at once, so their changes reach the
 * database within the call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ModelMapping;
using EMRS.DataModel;
using NHibernate;

namespace DataDeal.IHDBloodTreat
{
    /// <summary>
    /// 血液申请单处理 2012-8-17
    /// </summary>
    public class BloodApplyDAO : BaseDAO
    {
        public BloodApplyDAO(ISession session) : base(session) { }

        /// <summary>
        /// GetPatBloodApply
        /// ZXLR_INP_BLOOD_APPLY
        /// </summary>
        /// <returns></returns>
        public int GetPatBloodApply(string strHql, ref IHDPatBloodApply clsPatBloodApply)
        {
            int iRet = 0;

            // Only the first row of the result is used and any further rows are ignored. The HQL
            // should therefore narrow the result to one application, or order the rows so the
            // wanted one comes first.
            IList objList = session.CreateQuery(strHql).List();
            // A null or empty result returns 0 and leaves clsPatBloodApply untouched, so the
            // caller's object keeps whatever values it already had.
            if (objList == null ||
                objList.Count <= 0)
            {
                iRet = 0;
                return iRet;
            }
            List<BloodApply> listBloodApply = objList.Cast<BloodApply>().ToList();
            // Only "+" and "-" are mapped. Any other Rh text, including null, matches no case and
            // leaves bBloodTypeRH at its prior value.
            switch (listBloodApply[0].Rh)
            {
                case "+":
                    clsPatBloodApply.bBloodTypeRH = true;
                    break;

                case "-":
                    clsPatBloodApply.bBloodTypeRH = false;
                    break;
            }
            // Lab measurements go through GetDoubleValue into nullable doubles, while the counts
            // further down are cast straight to int?.
            clsPatBloodApply.dALT = DataTransactionMethod.GetDoubleValue(listBloodApply[0].Alt);
            clsPatBloodApply.dBloodSum = DataTransactionMethod.GetDoubleValue(listBloodApply[0].BloodSum);
            clsPatBloodApply.dHCT = DataTransactionMethod.GetDoubleValue(listBloodApply[0].Hct);
            clsPatBloodApply.dtApplyDate = listBloodApply[0].ApplyDate;
            clsPatBloodApply.dtBirthDay = listBloodApply[0].Birthday;
            clsPatBloodApply.dtGatherDate = listBloodApply[0].GatherDate;
            clsPatBloodApply.dtLastBloodDate = listBloodApply[0].LastBloodDate;
            clsPatBloodApply.nBirthTO = (int?)listBloodApply[0].BirthTo;
            clsPatBloodApply.nBloodHistory = (int?)listBloodApply[0].BloodHistory;
            clsPatBloodApply.nCyesis = (int?)listBloodApply[0].Cyesis;
            clsPatBloodApply.nHematin = (int?)listBloodApply[0].Hematin;
            clsPatBloodApply.nLeucocyte = (int?)listBloodApply[0].Leucocyte;
            clsPatBloodApply.nPlatelet = (int?)listBloodApply[0].Platelet;
            clsPatBloodApply.strApplyNum = listBloodApply[0].ApplyNum;
            clsPatBloodApply.strBloodDiagnose = listBloodApply[0].BloodDiagnose;
            clsPatBloodApply.strBloodInuse = listBloodApply[0].BloodInuse;
            clsPatBloodApply.strBloodPaper = listBloodApply[0].BloodPaper;
            clsPatBloodApply.strBloodPurpose = listBloodApply[0].BloodPurpose;
            clsPatBloodApply.strBloodTaboo = listBloodApply[0].BloodTaboo;
            clsPatBloodApply.strDeptCode = listBloodApply[0].DeptCode;
            clsPatBloodApply.strDirector = listBloodApply[0].Director;
            clsPatBloodApply.strDoctor = listBloodApply[0].Doctor;
            clsPatBloodApply.strFeeType = listBloodApply[0].FeeType;
            clsPatBloodApply.strHBSAG = listBloodApply[0].Hbsag;
            clsPatBloodApply.strHCV = listBloodApply[0].Hcv;
            clsPatBloodApply.strHIV = listBloodApply[0].Hiv;
            clsPatBloodApply.strInpNo = listBloodApply[0].InpNo;
            clsPatBloodApply.strMD = listBloodApply[0].AntiMd;
            clsPatBloodApply.strPatBloodGroup = listBloodApply[0].PatBloodGroup;
            clsPatBloodApply.strPatientID = listBloodApply[0].PatientId;
            clsPatBloodApply.strPatName = listBloodApply[0].PatName;
            clsPatBloodApply.strPatSex = listBloodApply[0].PatSex;
            clsPatBloodApply.strPatSource = listBloodApply[0].PatSource;
            clsPatBloodApply.strPhysician = listBloodApply[0].Physician;
            clsPatBloodApply.strPrice = listBloodApply[0].Price;

            // A return of 1 signals that a record was found and copied into clsPatBloodApply.
            iRet = 1;
            return iRet;
        }

        /// <summary>
        /// GetPatBloodApply
        /// ZXLR_INP_BLOOD_APPLY
        /// </summary>
        /// <returns></returns>
        public BloodApply GetPatBloodApply(string strHql)
        {
            // Unlike the ref overload, this returns the mapped entity itself, still attached to
            // the session, so edits to it can be persisted with UpdatePatBloodApply. It returns
            // null when no row matches.
            IList objList = session.CreateQuery(strHql).List();
            List<BloodApply> listBloodApply = objList.Cast<BloodApply>().ToList();
            if (null != listBloodApply
                && listBloodApply.Count > 0)
            {
                return listBloodApply[0];
            }
            else
                return null;
        }

        public void UpdatePatBloodApply(BloodApply entity)
        {
            // Update makes the entity persistent in this session, and Flush sends the UPDATE
            // immediately. NHibernate rejects the call if the session already holds a different
            // instance with the same identifier.
            session.Update(entity);
            session.Flush();
        }

        /// <summary>
        /// FetchNewBloodApplyNum
        /// ZXLR_GET_APPLY_NUM
        /// </summary>
        /// <returns></returns>
        public Int64 FetchNewBloodApplyNum()
        {
            Int64 iRet = 0;

            // This reads the next value of the apply_num sequence, so every call advances it. A
            // number that is drawn but never stored is skipped and not handed out again.
            string qry = "SELECT apply_num.NEXTVAL FROM DUAL";
            IQuery sqlQry = session.CreateSQLQuery(qry);
            // UniqueResult returns the single NEXTVAL as the provider's numeric type, and
            // Convert.ToInt64 normalizes it.
            iRet = Convert.ToInt64(sqlQry.UniqueResult());

            return iRet;
        }

        /// <summary>
        /// InsertPatBloodApply
        /// ZXLR_INSERT_BLOOD_APPLY
        /// </summary>
        /// <returns></returns>
        public void InsertPatBloodApply(BloodApply entity)
        {
            // Merge copies the entity's state onto a persistent instance, inserting a row if none
            // exists for its identifier, and returns that instance. The returned instance is
            // discarded here, so the entity that was passed in stays detached.
            session.Merge(entity);
            session.Flush();
        }

        /// <summary>
        /// GetBasicPatBloodApply
        /// ZXLR_INP_BLOOD_APPLY_BASIC
        /// </summary>
        /// <returns></returns>
        public int GetBasicPatBloodApply(string strHql,
                                         ref IHDBasicPatBloodApplyList clsListBasicPatBloodApply)
        {
            int iRet = 0;

            // Rows are appended to the caller's list without clearing it first, so the count also
            // includes entries already there. For example, a list holding 2 entries and a query
            // yielding 3 rows returns 5.
            IList objList = session.CreateQuery(strHql).List();
            List<BloodApply> listBloodApply = objList.Cast<BloodApply>().ToList();
            IHDBasicPatBloodApply clsBasicPatBloodApply;
            foreach (BloodApply bloodApply in listBloodApply)
            {
                // Only the summary fields shown in a list of applications are copied for each row.
                clsBasicPatBloodApply = new IHDBasicPatBloodApply();
                clsBasicPatBloodApply.dtApplyDate = bloodApply.ApplyDate;
                clsBasicPatBloodApply.dtGatherDate = bloodApply.GatherDate;
                clsBasicPatBloodApply.strApplyNum = bloodApply.ApplyNum;
                clsBasicPatBloodApply.strDoctor = bloodApply.Doctor;
                clsBasicPatBloodApply.strPatBloodGroup = bloodApply.PatBloodGroup;
                clsBasicPatBloodApply.strPatName = bloodApply.PatName;
                clsBasicPatBloodApply.strPrice = bloodApply.Price;

                clsListBasicPatBloodApply.Add(clsBasicPatBloodApply);
            }

            iRet = clsListBasicPatBloodApply.Count;

            return iRet;
        }
    }
}
