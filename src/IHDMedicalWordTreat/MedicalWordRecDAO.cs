/*
 * Persists and reads medical word records over the NHibernate session from BaseDAO. Save queues an
 * insert without flushing, FetchMaxMedicalWordRecNo runs a native query that returns one number as
 * a decimal, and GetMedicalWordRecList runs native SQL and copies each row, column by column in a
 * fixed positional order, into IHDMedicalWordRec objects added to the caller's list.
 */
using System.Collections.Generic;
using NHibernate;
using System.Collections;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDMedicalWordTreat
{
    /// <summary>
    /// MedicalWordRecDAO
    /// </summary>
    public class MedicalWordRecDAO : BaseDAO
    {
        /// <summary>
        /// 初始化MedicalWordRecDAO的新实例.
        /// </summary>
        /// <param name="session"></param>
        public MedicalWordRecDAO(ISession session)
            : base(session) 
        {
          
        }
        /// <summary>
        /// 保存病案首页记录
        /// </summary>
        /// <param name="item">病案首页实体</param>
        public void Save(MedicalWordRec item)
        {
            // No Flush follows, so the insert is only sent when the session is flushed or its
            // transaction commits elsewhere.
            session.Save(item);
        }
        /// <summary>
        /// 查询病案首页记录最大记录号
        /// </summary>
        /// <returns>记录号</returns>
        public decimal FetchMaxMedicalWordRecNo(string strHql)
        {
            // CreateSQLQuery runs the text as native SQL, not HQL.
            IQuery query = session.CreateSQLQuery(strHql); ;
            object obj = query.UniqueResult();
            return DataTransactionMethod.TakeUniqueResultTransfer<decimal>(obj);  
           
        }
        /// <summary>
        /// 查询符合条件的病案首页记录集
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="lstMedicalWordRec"></param>
        /// <returns></returns>
        public int GetMedicalWordRecList(string strHql, ref IHDMedicalWordRecList lstMedicalWordRec)
        {
            int nRes = 0;
           
            // The caller's list is emptied first so it holds only this query's rows; it must not
            // be null.
            lstMedicalWordRec.Clear();
            IQuery query = session.CreateSQLQuery(strHql);
            // For a native query selecting several columns, NHibernate returns each row as an
            // object array, which the loop below reads through IList.
            IList searchResults = query.List();
           
            // If the result is null the method returns 0, leaving the list already cleared.
            if (null != searchResults)
            {
                IHDMedicalWordRec clsMedicalWordRec;
                // Columns are read by position, so the SELECT must return at least 49 columns in
                // exactly the order mapped below; a shorter row fails with an index error, and a
                // single-column query yields plain values that cannot be cast to IList.
                foreach (IList record in searchResults)
                {
                    clsMedicalWordRec = new IHDMedicalWordRec();
                    // Columns 0 to 2 are patient id, visit id and medical title.
                    clsMedicalWordRec.strPatientID = DataTransactionMethod.GetStrValue(record[0]);
                    clsMedicalWordRec.nVisitID = DataTransactionMethod.GetIntValue(record[1]);
                    clsMedicalWordRec.strMedicalTitle = DataTransactionMethod.GetStrValue(record[2]);
                    // Columns 3 to 5 are record date, record number and report date.
                    clsMedicalWordRec.dtRecDate = DataTransactionMethod.GetDateTimeValue(record[3]);
                    clsMedicalWordRec.nRecNo = DataTransactionMethod.GetIntValue(record[4]);
                    clsMedicalWordRec.dtReportDate = DataTransactionMethod.GetDateTimeValue(record[5]);
                    // Columns 6 to 16 hold the patient's personal and registration details, with
                    // column 9 read as an integer age.
                    clsMedicalWordRec.strInpNo = DataTransactionMethod.GetStrValue(record[6]);
                    clsMedicalWordRec.strName = DataTransactionMethod.GetStrValue(record[7]);
                    clsMedicalWordRec.strSex = DataTransactionMethod.GetStrValue(record[8]);
                    clsMedicalWordRec.nAge = DataTransactionMethod.GetIntValue(record[9]);
                    clsMedicalWordRec.strBirthPlace = DataTransactionMethod.GetStrValue(record[10]);
                    clsMedicalWordRec.strIdentityNo = DataTransactionMethod.GetStrValue(record[11]);
                    clsMedicalWordRec.strIdentity = DataTransactionMethod.GetStrValue(record[12]);
                    clsMedicalWordRec.strChargeType = DataTransactionMethod.GetStrValue(record[13]);
                    clsMedicalWordRec.strUnitInContract = DataTransactionMethod.GetStrValue(record[14]);
                    clsMedicalWordRec.strServiceAgency = DataTransactionMethod.GetStrValue(record[15]);
                    clsMedicalWordRec.strMailingAddress = DataTransactionMethod.GetStrValue(record[16]);
                    // Columns 17 to 20 describe the next of kin.
                    clsMedicalWordRec.strNextOfKin = DataTransactionMethod.GetStrValue(record[17]);
                    clsMedicalWordRec.strRelationShip = DataTransactionMethod.GetStrValue(record[18]);
                    clsMedicalWordRec.strNextOfKinAddr = DataTransactionMethod.GetStrValue(record[19]);
                    clsMedicalWordRec.strNextOfKinPhone = DataTransactionMethod.GetStrValue(record[20]);
                    // Columns 21 to 27 cover the admitting department, admission time, discharging
                    // department, discharge time, ward, department and bed number.
                    clsMedicalWordRec.strDeptAdmissionTo = DataTransactionMethod.GetStrValue(record[21]);
                    clsMedicalWordRec.dtAdmissionDateTime = DataTransactionMethod.GetDateTimeValue(record[22]);
                    clsMedicalWordRec.strDeptDischargeFrom = DataTransactionMethod.GetStrValue(record[23]);
                    clsMedicalWordRec.dtDischargeDateTime = DataTransactionMethod.GetDateTimeValue(record[24]);
                    clsMedicalWordRec.strWardCode = DataTransactionMethod.GetStrValue(record[25]);
                    clsMedicalWordRec.strDeptCode = DataTransactionMethod.GetStrValue(record[26]);
                    clsMedicalWordRec.nBedNo = DataTransactionMethod.GetIntValue(record[27]);
                    // Columns 28 to 30 are the three doctor fields.
                    clsMedicalWordRec.strDoctor = DataTransactionMethod.GetStrValue(record[28]);
                    clsMedicalWordRec.strUpperDoctor = DataTransactionMethod.GetStrValue(record[29]);
                    clsMedicalWordRec.strDreitorDoctor = DataTransactionMethod.GetStrValue(record[30]);
                    // Columns 31 to 33 are the three diagnosis fields and 34 to 36 the three
                    // condition fields.
                    clsMedicalWordRec.strInDiag = DataTransactionMethod.GetStrValue(record[31]);
                    clsMedicalWordRec.strDiag = DataTransactionMethod.GetStrValue(record[32]);
                    clsMedicalWordRec.strOutDiag = DataTransactionMethod.GetStrValue(record[33]);
                    clsMedicalWordRec.strInCondition = DataTransactionMethod.GetStrValue(record[34]);
                    clsMedicalWordRec.strCondition = DataTransactionMethod.GetStrValue(record[35]);
                    clsMedicalWordRec.strOutCondition = DataTransactionMethod.GetStrValue(record[36]);
                    // Columns 37 to 39 feed strHosSM, strDoctorSM and strPatSM.
                    clsMedicalWordRec.strHosSM = DataTransactionMethod.GetStrValue(record[37]);
                    clsMedicalWordRec.strDoctorSM = DataTransactionMethod.GetStrValue(record[38]);
                    clsMedicalWordRec.strPatSM = DataTransactionMethod.GetStrValue(record[39]);
                    // Columns 40 to 45 are the memo fields strMemo through strMemo5.
                    clsMedicalWordRec.strMemo = DataTransactionMethod.GetStrValue(record[40]);
                    clsMedicalWordRec.strMemo1 = DataTransactionMethod.GetStrValue(record[41]);
                    clsMedicalWordRec.strMemo2 = DataTransactionMethod.GetStrValue(record[42]);
                    clsMedicalWordRec.strMemo3 = DataTransactionMethod.GetStrValue(record[43]);
                    clsMedicalWordRec.strMemo4 = DataTransactionMethod.GetStrValue(record[44]);
                    clsMedicalWordRec.strMemo5 = DataTransactionMethod.GetStrValue(record[45]);
                    // Columns 46 and 47 feed strSM and strSM1.
                    clsMedicalWordRec.strSM = DataTransactionMethod.GetStrValue(record[46]);
                    clsMedicalWordRec.strSM1 = DataTransactionMethod.GetStrValue(record[47]);
                    // Column 48, the requesting department name, is the last column read.
                    clsMedicalWordRec.strReqDeptName = DataTransactionMethod.GetStrValue(record[48]);
                    lstMedicalWordRec.Add(clsMedicalWordRec);

                }

                // Because the list was cleared first, its count equals the number of rows
                // returned.
                nRes = lstMedicalWordRec.Count;
            }
            return nRes;
           
        }
    }
}
