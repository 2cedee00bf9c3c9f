/*
 * Serves outpatient registration and withdrawal: each method runs caller-built HQL through the
 * shared NHibernate session and copies results into data-model objects or ref values. The methods
 * differ in what they return: some give 1 or 0 for found or not, some a row count, and some keep
 * only the first row. Several write into an object the caller must already have created, while
 * others replace the caller's reference with a new instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EMRS.DataModel;
using ModelMapping;
using NHibernate;

namespace DataDeal.IHDOutDocOperation
{
    /// <summary>
    /// 挂号/退号
    /// </summary>
    public class OutpToRegisterDAO : BaseDAO
    {
        public OutpToRegisterDAO(NHibernate.ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// 更新 MZ_GHLIST 表的Reged 字段
        /// </summary>
        /// <param name="strHql"></param>
        /// <returns></returns>
        public int UpdateClinicMasterState(string strHql)
        {
            // ExecuteUpdate runs an HQL bulk update or delete directly against the database and
            // returns the affected row count. Entities already loaded in this session are not
            // refreshed by it.
            IQuery query = session.CreateQuery(strHql);
            return query.ExecuteUpdate();
        }

        /// <summary>
        /// ClinicTypeDict 转换为 IHDTBClinicTypeDict 实体
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsClinicTypeDict"></param>
        /// <returns></returns>
        public int Load(string strHql, ref IHDTBClinicTypeDict clsClinicTypeDict)
        {
            int nReturn = 0;

            IQuery query = session.CreateQuery(strHql);
            // The HQL must select whole ClinicTypeDict entities, since each row is cast to that
            // type.
            IList<ClinicTypeDict> clinicTypeDicts = query.List<ClinicTypeDict>();

            if (clinicTypeDicts == null) return nReturn;

            // Fields are written into the caller's existing object, which must not be null once a
            // row is found. With several rows each one overwrites the last, and the result is 1 if
            // any row matched.
            foreach (ClinicTypeDict clinicTypeDict in clinicTypeDicts)
            {
                // A null ClinicPrice stays null; any other value is converted to double?.
                clsClinicTypeDict.dClinicPrice = clinicTypeDict.ClinicPrice==null? null : (double?)clinicTypeDict.ClinicPrice==null? null:(double?)clinicTypeDict.ClinicPrice;
                clsClinicTypeDict.strRegClass = clinicTypeDict.RegClass;
                clsClinicTypeDict.strRegRcptClass = clinicTypeDict.RegRcptClass;
                clsClinicTypeDict.strRegCode = clinicTypeDict.RegCode;
                clsClinicTypeDict.strRegItemName = clinicTypeDict.RegItemName;
                clsClinicTypeDict.strRegSpec = clinicTypeDict.RegSpec;
                clsClinicTypeDict.strRegUnit = clinicTypeDict.RegUnit;

                nReturn = 1;
            }
            return nReturn;
        }


        public int Load(string strHql, ref IHDPatAndClinicMaster clsPatAndClinicMaster)
        {
            int nReturn = 0;

            IQuery query = session.CreateQuery(strHql);
            // A multi-column select returns each row as object[], which the loop reads through
            // IList by position.
            IList clnicMaster = query.List();

            if (clnicMaster == null) return nReturn;

            // Columns must come in exactly this order: 0 patient id, 1 name, 2 sex, 3 age, 4
            // identity, and so on through 15; a reordered select shifts every field.
            foreach (IList o in clnicMaster)
            {
                // A new object is created per row and assigned to the caller's reference, so the
                // last row wins, and with no rows the caller keeps what it passed.
                clsPatAndClinicMaster = new IHDPatAndClinicMaster();
                clsPatAndClinicMaster.strPatientID = DataTransactionMethod.GetStrValue(o[0]);
                clsPatAndClinicMaster.strName = DataTransactionMethod.GetStrValue(o[1]);
                clsPatAndClinicMaster.strSex = DataTransactionMethod.GetStrValue(o[2]);
                clsPatAndClinicMaster.nAge = DataTransactionMethod.GetIntValue(o[3]);
                clsPatAndClinicMaster.strIdentity = DataTransactionMethod.GetStrValue(o[4]);
                clsPatAndClinicMaster.strUnitInContract = DataTransactionMethod.GetStrValue(o[5]);
                clsPatAndClinicMaster.strClinicNamePhonetic = DataTransactionMethod.GetStrValue(o[6]);
                clsPatAndClinicMaster.dtVisitDate = DataTransactionMethod.GetDateTimeValue(o[7]);
                clsPatAndClinicMaster.strBitrhPlace = DataTransactionMethod.GetStrValue(o[8]);
                clsPatAndClinicMaster.dtDateOfBirth = DataTransactionMethod.GetDateTimeValue(o[9]);
                clsPatAndClinicMaster.strMailingAddress = DataTransactionMethod.GetStrValue(o[10]);
                clsPatAndClinicMaster.strZipCode = DataTransactionMethod.GetStrValue(o[11]);
                clsPatAndClinicMaster.strPhoneNumberHome = DataTransactionMethod.GetStrValue(o[12]);
                clsPatAndClinicMaster.strPatNamePhonetic = DataTransactionMethod.GetStrValue(o[13]);
                clsPatAndClinicMaster.strChargeType = DataTransactionMethod.GetStrValue(o[14]);
                clsPatAndClinicMaster.strInpuNO = DataTransactionMethod.GetStrValue(o[15]);

                nReturn = 1;
            }
            return nReturn;
        }


        /// <summary>
        /// 获取病人号的最大值
        /// </summary>
        /// <param name="nMaxOutPatientCode"></param>
        /// <returns></returns>
        public int GetMaxOutPatientCode(string strHQL, ref int nMaxOutPatientCode)
        {
            int nReturn = 0;
            // UniqueResult throws when the query yields more than one row.
            object o = session.CreateQuery(strHQL).UniqueResult();
            int nOutPatientCode = DataTransactionMethod.TakeUniqueResultTransfer<int>(o);
            // A zero or negative result gives an output of 0 and a return of 0; a maximum of 1532
            // gives nMaxOutPatientCode 1532 and a return of 1.
            if (nOutPatientCode <= 0)
            {
                nOutPatientCode = 0;
                nMaxOutPatientCode = 0;
            }
            else
            {
                nMaxOutPatientCode = nOutPatientCode;
                nReturn = 1;
            }
            return nReturn;
        }


        public int IsFirstSeeDoctor(string strHQL, ref int nCount)
        {
            int nReturn = 0;
            // A count of 3 sets nCount to 3 and returns 1, while 0 sets nCount to 0 and returns 0,
            // so the return value tells whether any row matched.
            object o = session.CreateQuery(strHQL).UniqueResult();
            int nOutPatientCode = DataTransactionMethod.TakeUniqueResultTransfer<int>(o);
            if (nOutPatientCode <= 0)
            {
                nOutPatientCode = 0;
                nCount = 0;
            }
            else
            {
                nCount = nOutPatientCode;
                nReturn = 1;
            }
            return nReturn;
        }




        /// <summary>
        /// 获取卡的状态和卡号
        /// </summary>
        /// <returns></returns>
        public int Load(string strHql, ref string strPatCardStatus, ref string strPatCardRuncode)
        {
            int nReturn = 0;

            IQuery query = session.CreateQuery(strHql);
            IList<PatMasterIndex> patMasterIndexs = query.List<PatMasterIndex>();
            // Only the first patient index row is read; when none matches, both outputs stay
            // unchanged and 0 is returned.
            foreach (PatMasterIndex patMasterIndex in patMasterIndexs)
            {
                strPatCardStatus = patMasterIndex.CardStatus;
                strPatCardRuncode = patMasterIndex.Rundcode;
                nReturn++;
                break;
            }
            return nReturn;
        }


        /// <summary>
        /// 取特诊挂号费
        /// </summary>
        public int load(string strHql, ref double dT)
        {
            int nReturn = 0;



            object o = session.CreateQuery(strHql).UniqueResult();
            if (o != null)
            {
                dT = Convert.ToDouble(o);
                nReturn++;
            }
            return nReturn;
        }

        /// <summary>
        /// 获取挂号费
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="dClinicPrice"></param>
        /// <param name="dChargePrice"></param>
        /// <returns></returns>
        public int load(string strHql, ref double dClinicPrice, ref double dChargePrice)
        {
            int nReturn = 0;

            IQuery query = session.CreateQuery(strHql);
            IList<SpecialRegistPrice> outpMissionExecDetails = query.List<SpecialRegistPrice>();

            // Only the first row is used, and .Value on ClinicPrice and Price throws
            // InvalidOperationException if either is null in that row.
            foreach (SpecialRegistPrice outpMissionExecDetail in outpMissionExecDetails)
            {
                dClinicPrice = (double)(double)outpMissionExecDetail.ClinicPrice.Value;
                dChargePrice = (double)(double)outpMissionExecDetail.Price.Value;
                nReturn++;
                break;
            }
            return nReturn;
        }

        public int load(string strHql, ref char chExtraCharge)
        {

            int nReturn = 0;



            object o = session.CreateQuery(strHql).UniqueResult();
            if (o != null)
            {
                // Unboxing to char succeeds only if the query returns a char value; any other type
                // throws InvalidCastException.
                chExtraCharge = (char)o;
                nReturn++;
            }

            return nReturn;
        }

        public int GetRegisterInfo(string strHql, ref IHDRegisterInfo clsRegisterInfo)
        {
            int nReturn = 0;

            IQuery query = session.CreateQuery(strHql);
            IList<ClinicTypeDict> clinicTypeDict = query.List<ClinicTypeDict>();

            // Each row overwrites the caller's object, which must not be null; unlike Load, the
            // return is the number of rows rather than 1.
            foreach (ClinicTypeDict clinicTypeDictonary in clinicTypeDict)
            {
                clsRegisterInfo.dPrice = (double?)clinicTypeDictonary.Price;
                clsRegisterInfo.chRegClass = clinicTypeDictonary.RegClass;

                clsRegisterInfo.chRegRpiClass = clinicTypeDictonary.RegRcptClass;
                clsRegisterInfo.strRegCode = clinicTypeDictonary.RegCode;
                clsRegisterInfo.strRegItemName = clinicTypeDictonary.RegItemName;
                clsRegisterInfo.strClinicSpec = clinicTypeDictonary.ClinicSpec;
                clsRegisterInfo.strRegUnit = clinicTypeDictonary.RegUnit;
                nReturn++;
            }
            return nReturn;
        }




        public int Get(string strHql, ref IHDClinicMasterList clsClinicMasterList)
        {
            int nReturn = 0;

            IQuery query = session.CreateQuery(strHql);
            IList<ClinicMaster> outpMissionExecDetails = query.List<ClinicMaster>();

            // Each row becomes a new item appended to the caller's list. The list is not cleared
            // first, and the return counts only the rows added by this call.
            foreach (ClinicMaster outpMissionExecDetail in outpMissionExecDetails)
            {
                IHDClinicMaster clsClinicMaster = new IHDClinicMaster();

                // A row whose composite id is null gets an empty ClinicMasterId instance.
                if (outpMissionExecDetail.Id == null)
                    outpMissionExecDetail.Id = new ModelMapping.ClinicMasterId();

                clsClinicMaster.strVisitTimeDesc = outpMissionExecDetail.VisitTimeDesc;
                clsClinicMaster.nSerialNO = (int?)(outpMissionExecDetail.SerialNo);
                clsClinicMaster.strSex = outpMissionExecDetail.Sex;
                clsClinicMaster.nAge = (int?)outpMissionExecDetail.Age;
                clsClinicMaster.strIdentity = outpMissionExecDetail.Identity;

                clsClinicMaster.strChargeType = outpMissionExecDetail.ChargeType;
                clsClinicMaster.strClinicType = outpMissionExecDetail.ClinicType;
                clsClinicMaster.strVisitDept = outpMissionExecDetail.VisitDept;
                clsClinicMaster.strVisitSpecialClinic = outpMissionExecDetail.VisitSpecialClinic;
                clsClinicMaster.dClinicFee = (double?)outpMissionExecDetail.ClinicFee;

                clsClinicMaster.strOperator = outpMissionExecDetail.Operator;
                clsClinicMaster.dtReturnedDate = outpMissionExecDetail.ReturnedDate;
                clsClinicMaster.strReturnedOperator = outpMissionExecDetail.ReturnedOperator;
                // RegistrationStatus must be non-null for every row, since .Value throws
                // otherwise.
                clsClinicMaster.nRegisterationStatus = (int)outpMissionExecDetail.RegistrationStatus.Value;
                clsClinicMaster.nOutpId = (int?)outpMissionExecDetail.OutpId;

                clsClinicMaster.strNamePhonetic = outpMissionExecDetail.NamePhonetic;
                clsClinicMaster.strUnitInContract = outpMissionExecDetail.UnitInContract;
                clsClinicMaster.dtRegisteringDate = outpMissionExecDetail.RegisteringDate;
                clsClinicMaster.strDiagCode = outpMissionExecDetail.Diagcode;
                // Convert.ToChar needs PayWay to hold a value convertible to a single character,
                // or it throws and the whole call fails.
                clsClinicMaster.chPayWay = Convert.ToChar(outpMissionExecDetail.PayWay);
                clsClinicMaster.strClinicLabel = outpMissionExecDetail.ClinicLabel;
                clsClinicMaster.strInsuranceType = outpMissionExecDetail.InsuranceType;
                clsClinicMaster.strInsuranceNo = outpMissionExecDetail.InsuranceNo;
                clsClinicMaster.nFirstVisitIndicator = (int?)outpMissionExecDetail.FirstVisitIndicator;
                clsClinicMaster.strDoctor = outpMissionExecDetail.Doctor;
                clsClinicMaster.nMRProviderIndicator = (int?)outpMissionExecDetail.MrProvideIndicator;
                clsClinicMaster.strSymptom = outpMissionExecDetail.Symptom;
                clsClinicMaster.dRegistFee = (double?)outpMissionExecDetail.RegistFee;
                clsClinicMaster.dOtherFee = (double?)outpMissionExecDetail.OtherFee;
                clsClinicMaster.dClinicCharge = (double?)outpMissionExecDetail.ClinicCharge;

                clsClinicMasterList.Add(clsClinicMaster);
                nReturn++;
            }
            return nReturn;
        }

        /// <summary>
        /// Load 获取医疗证
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsInsuranceAccountsList"></param>
        /// <returns></returns>
        public int Get(string strHql, ref IHDInsuranceAccountsList clsInsuranceAccountsList)
        {
            int nReturn = 0;

            IQuery query = session.CreateQuery(strHql);
            IList<InsuranceAccounts> insuranceAccounts = query.List<InsuranceAccounts>();

            // Rows are appended to the caller's list, which must not be null; the return is the
            // number of rows added.
            foreach (InsuranceAccounts insuranceAccount in insuranceAccounts)
            {
                IHDInsuranceAccounts clsInsuranceAccounts = new IHDInsuranceAccounts();
                clsInsuranceAccounts.InsuranceNo = insuranceAccount.InsuranceNo;
                clsInsuranceAccounts.PatientId = insuranceAccount.PatientId;
                clsInsuranceAccounts.InsuranceType = insuranceAccount.InsuranceType;
                clsInsuranceAccountsList.Add(clsInsuranceAccounts);
                nReturn++;
            }
            return nReturn;
        }


        public int GetClinicTypeDict(string strHql, ref IHDTBClinicTypeDictList clsInsuranceAccountsList)
        {
            int nReturn = 0;

            IQuery query = session.CreateQuery(strHql);
            IList<ClinicTypeDict> clinicTypeDicts = query.List<ClinicTypeDict>();


            // Each clinic type row adds an entry to clsInsuranceAccountsList with only serial
            // number, clinic type and price set; the return is the number of rows added.
            foreach (ClinicTypeDict clinicTypeDict in clinicTypeDicts)
            {
                IHDTBClinicTypeDict clsClinicTypeDict = new IHDTBClinicTypeDict();
                clsClinicTypeDict.nSerialNO = (int?)clinicTypeDict.SerialNo;
                clsClinicTypeDict.strClinicType = clinicTypeDict.ClinicType;
                clsClinicTypeDict.dPrice = (double?)clinicTypeDict.Price;

                clsInsuranceAccountsList.Add(clsClinicTypeDict);
                nReturn++;
            }
            return nReturn;
        }



    }
}
