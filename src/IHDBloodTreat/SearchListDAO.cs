/*
 * Turns the rows of multi-entity HQL joins for blood cross-matching and blood issue into flat IHD
 * row objects. Each method reads the entities of a row by position, so the query must select them
 * in a fixed order: BloodApply, BloodMatch, DeptDict for matches, and BloodApply, BloodRec,
 * BloodDonorId, DeptDict for issue records, as SearchListRules builds them. Each entity is read
 * with 'as', so a null or mistyped position leaves its fields at their defaults. Rows are appended
 * to the list the caller passes, and the list's total count is returned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using ModelMapping;
using EMRS.DataModel;


namespace DataDeal.IHDBloodTreat
{
    public class SearchListDAO : BaseDAO
    {
        public SearchListDAO(ISession session)
            : base(session)
        {

        }
        /// <summary>
        /// 查询配血相关信息
        /// </summary>
        /// <param name="strHql">查询配血信息语句（含几张表的关联）</param>
        /// <param name="clsBloodMatchInfoList">配血信息二维表实体列表类</param>
        /// <returns>若查询成功则为大于零整型数，否则为0</returns>
        public int SearchBloodMatchInfo(string strHql, ref IHDBloodMatchInfoList clsBloodMatchInfoList)
        {
            int nRet = 0;
            // Each result row must be an IList, as the object array from a multi-entity select is;
            // a single-entity select fails the element cast in the foreach.
            IList clssMatchBasicInfoList = session.CreateQuery(strHql).List();
            foreach (IList clssMatchDic in clssMatchBasicInfoList)
            {
                IHDBloodMatchInfo clsNewMatchDic = new IHDBloodMatchInfo();

                // The indexes follow the select order a, b, c: the application, then the match,
                // then the department.
                BloodApply clsBloodApply = clssMatchDic[0] as BloodApply;
                BloodMatch clsbloodMatch = clssMatchDic[1] as BloodMatch;
                DeptDict clsDeptDict = clssMatchDic[2] as DeptDict;

                // Each entity is copied in its own block, so a missing one leaves only its own
                // fields empty and the row is still added.
                if (clsBloodApply != null)
                {
                    clsNewMatchDic.strPatientName = DataTransactionMethod.GetStrValue(clsBloodApply.PatName);
                    clsNewMatchDic.strDeptCode = DataTransactionMethod.GetStrValue(clsBloodApply.DeptCode);
                    clsNewMatchDic.strPatientID = DataTransactionMethod.GetStrValue(clsBloodApply.PatientId);
                    clsNewMatchDic.strFeeType = DataTransactionMethod.GetStrValue(clsBloodApply.FeeType);
                    clsNewMatchDic.strApplyId = DataTransactionMethod.GetStrValue(clsBloodApply.ApplyNum);
                    clsNewMatchDic.strPatBloodGroup = DataTransactionMethod.GetStrValue(clsBloodApply.PatBloodGroup);
                    clsNewMatchDic.strRH = DataTransactionMethod.GetStrValue(clsBloodApply.Rh);
                }
                if (clsDeptDict != null)
                {
                    clsNewMatchDic.strDeptName = DataTransactionMethod.GetStrValue(clsDeptDict.DeptName);
                }
                if (clsbloodMatch != null)
                {
                    // The match sheet number and the blood ID come from BloodMatch's composite
                    // key, not from plain properties.
                    clsNewMatchDic.strMatchSheetID = DataTransactionMethod.GetStrValue(clsbloodMatch.Id.MatchSheetNum);
                    clsNewMatchDic.strBloodID = DataTransactionMethod.GetStrValue(clsbloodMatch.Id.BloodId);
                    clsNewMatchDic.strMatchResult = DataTransactionMethod.GetStrValue(clsbloodMatch.MatchResult);
                    clsNewMatchDic.dtMatchDate =DataTransactionMethod.GetDateTimeValue(clsbloodMatch.MatchDate);
                    clsNewMatchDic.strMatchOperator = DataTransactionMethod.GetStrValue(clsbloodMatch.MatchOperator);
                    clsNewMatchDic.dtStopDate = DataTransactionMethod.GetDateTimeValue(clsbloodMatch.StopDate);
                }

                // The list must already exist; SearchListRules creates it when the caller passes
                // null.
                clsBloodMatchInfoList.Add(clsNewMatchDic);
            }

            // The count covers items that were in the list before the call: a list holding 2 items
            // plus 3 rows returns 5.
            nRet = clsBloodMatchInfoList.Count;
            return nRet;
        }
        /// <summary>
        /// 查询出库信息
        /// </summary>
        /// <param name="strHql">查询出库信息语句（含几张表的关联）</param>
        /// <param name="clsBloodRecInfoList">出库信息二维表实体列表类</param>
        /// <returns>查询成功则为大于零整型数，否则为0</returns>
        public int SearchBloodRecInfo(string strHql, ref IHDBloodRecInfoList clsBloodRecInfoList)
        {
            int nRet = 0;
            IList clssRecInfoList = session.CreateQuery(strHql).List();
            // Each row is expected to be an IList with four positions: application, issue record,
            // donor, department.
            foreach (IList clssRecDic in clssRecInfoList)
            {
                IHDBloodRecInfo clsNewRecDic = new IHDBloodRecInfo();

                // The indexes follow the select order a, b, c, d in SearchListRules.
                BloodApply clsBloodApply = clssRecDic[0] as BloodApply;
                BloodRec clsBloodRec = clssRecDic[1] as BloodRec;
                BloodDonorId clsBloodDonorId = clssRecDic[2] as BloodDonorId;
                DeptDict clsDeptDict = clssRecDic[3] as DeptDict;
                if (clsBloodApply != null)
                {
                    clsNewRecDic.strPatientName = DataTransactionMethod.GetStrValue(clsBloodApply.PatName);
                    clsNewRecDic.strDeptCode = DataTransactionMethod.GetStrValue(clsBloodApply.DeptCode);
                    clsNewRecDic.strPatientID = DataTransactionMethod.GetStrValue(clsBloodApply.PatientId);
                    clsNewRecDic.strSex = DataTransactionMethod.GetStrValue(clsBloodApply.PatSex);
                }

                if (clsBloodDonorId != null)
                {
                    clsNewRecDic.strDonorName = DataTransactionMethod.GetStrValue(clsBloodDonorId.Name);
                    clsNewRecDic.strDonorWorkUnit = DataTransactionMethod.GetStrValue(clsBloodDonorId.WorkUnit);

                    // The donor's age is the year difference minus one when this year's birthday
                    // has not come yet. With a year difference of 34 and the same month, a birth
                    // day of 15 against today's day of 10 gives 33.
                    DateTime? birthday = DataTransactionMethod.GetDateTimeValue(clsBloodDonorId.Birthday);
                    // With no birthday, strAge is left unset.
                    if (birthday.HasValue)
                    {
                        int iYear = DateTime.Now.Year - birthday.Value.Year;
                        if (birthday.Value.Month == DateTime.Now.Month)
                        {
                            if (birthday.Value.Day > DateTime.Now.Day)
                            {
                                clsNewRecDic.strAge = (iYear - 1).ToString();
                            }
                            else
                            {
                                clsNewRecDic.strAge = iYear.ToString();
                            }
                        }
                        else
                        {
                            // A different month decides alone: an earlier birth month keeps the
                            // full difference, a later one subtracts one.
                            if (birthday.Value.Month < DateTime.Now.Month)
                            {
                                clsNewRecDic.strAge = iYear.ToString();
                            }
                            else
                            {
                                clsNewRecDic.strAge = (iYear - 1).ToString();
                            }
                        }
                    }
                }

                if (clsDeptDict != null)
                {
                    clsNewRecDic.strDeptName = DataTransactionMethod.GetStrValue(clsDeptDict.DeptName);
                }

                // The issue record supplies the blood group and Rh for this row. In the match
                // search these come from the application instead.
                if (clsBloodRec != null)
                {
                    clsNewRecDic.strBloodID = DataTransactionMethod.GetStrValue(clsBloodRec.BloodId);
                    clsNewRecDic.strPatBloodGroup = DataTransactionMethod.GetStrValue(clsBloodRec.BloodGroup);
                    clsNewRecDic.strRH = DataTransactionMethod.GetStrValue(clsBloodRec.Rh);
                    clsNewRecDic.strBloodType = DataTransactionMethod.GetStrValue(clsBloodRec.BloodType);
                    clsNewRecDic.dBloodCapacity = DataTransactionMethod.GetDoubleValue(clsBloodRec.BloodCapacity);
                    clsNewRecDic.dtBloodOutDate = DataTransactionMethod.GetDateTimeValue(clsBloodRec.BloodOutDate);
                    clsNewRecDic.strBloodSource = DataTransactionMethod.GetStrValue(clsBloodRec.BloodSource);
                    clsNewRecDic.dtBloodGatherDate = DataTransactionMethod.GetDateTimeValue(clsBloodRec.BloodGatherDate);
                    clsNewRecDic.strBloodOutID = DataTransactionMethod.GetStrValue(clsBloodRec.BloodOutNum);
                }
                

                // Rows are added even when some of their entities are null.
                clsBloodRecInfoList.Add(clsNewRecDic);
            }

            // As in the match search, this is the list's total count, not only the rows added
            // here.
            nRet = clsBloodRecInfoList.Count;
            return nRet;
        }   
    }
}
