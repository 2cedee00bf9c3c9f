/*
 * Stores, deletes and searches critical nurse record sheets by converting between the
 * IHDCriticalNurseRecord transfer object and the CriticalNurserecordSheet entity handled by the
 * injected DAO. A caller builds the rules with a DAO and sets a validator with SetValidate. It may
 * then draw a new serial number from the database sequence and insert, delete or search by serial
 * number and patient. Every public method logs any exception, including its own parameter errors,
 * and rethrows it wrapped in CIHDDBException, so callers see one exception type.
 */
namespace DataDeal.IHDNurseTreat
{
    using EMRS.DataModel;
    using ModelMapping;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class CriticalNurserecordSheetRules : CIHDDBBase, IValidatenable<CriticalNurserecordSheetValidate>
    {
        /// <summary>
        /// Data access object supplied at construction; every database call goes through it.
        /// </summary>
        private CriticalNurserecordSheetDAO clsDAO;
        /// <summary>
        /// Checker used by Insert and Search. It stays null until SetValidate is called, so calling
        /// those methods earlier ends in a wrapped null reference error.
        /// </summary>
        private CriticalNurserecordSheetValidate clsValidate;

        /// <summary>
        /// The DAO is kept as given; nothing is checked here.
        /// </summary>
        public CriticalNurserecordSheetRules(CriticalNurserecordSheetDAO classDA0)
        {
            this.clsDAO = classDA0;
        }

        public void SetValidate(CriticalNurserecordSheetValidate validateClass)
        {
            this.clsValidate = validateClass;
        }

        /// <summary>
        /// Builds a transfer object from a stored entity. Each column passes through a
        /// DataTransactionMethod helper that turns the stored value into the string, double, long,
        /// int, char or DateTime the transfer object expects.
        /// </summary>
        private IHDCriticalNurseRecord ConverEntityToIHD(CriticalNurserecordSheet entity)
        {
            IHDCriticalNurseRecord record = new IHDCriticalNurseRecord {
                strAdministration = DataTransactionMethod.GetStrValue(entity.Administration),
                dBloodPressureHigh = DataTransactionMethod.GetDoubleValue(entity.BloodPressureHigh),
                dBloodPressureLow = DataTransactionMethod.GetDoubleValue(entity.BloodPressureLow),
                strConscious = DataTransactionMethod.GetStrValue(entity.Conscious),
                dCVP = DataTransactionMethod.GetDoubleValue(entity.Cvp),
                dDosage = DataTransactionMethod.GetDoubleValue(entity.Dosage),
                dHeartRate = DataTransactionMethod.GetDoubleValue(entity.HeartRate),
                dInputFluidOrFoodCumulant = DataTransactionMethod.GetDoubleValue(entity.InputfluidOrFoodCumulant),
                strInputFluidOrFoodName = DataTransactionMethod.GetStrValue(entity.InputfluidOrFoodName),
                dOxygen = DataTransactionMethod.GetDoubleValue(entity.Oxygen),
                strPatientID = DataTransactionMethod.GetStrValue(entity.PatientId),
                dPulse = DataTransactionMethod.GetDoubleValue(entity.Pulse),
                strPupilPhotoreactionLeft = DataTransactionMethod.GetStrValue(entity.PupilPhotoreactionL),
                strPupilPhotoreactionRight = DataTransactionMethod.GetStrValue(entity.PupilPhotoreactionR),
                dPupilSizeLeft = DataTransactionMethod.GetDoubleValue(entity.PupilSizeL),
                dPupilSizeRight = DataTransactionMethod.GetDoubleValue(entity.PupilSizeR),
                dtRecordTime = DataTransactionMethod.GetDateTimeValue(entity.RecordTime),
                strRespire = DataTransactionMethod.GetStrValue(entity.Respire),
                lSerialNo = DataTransactionMethod.GetLongValue(entity.SerialNo),
                dSPO2 = DataTransactionMethod.GetDoubleValue(entity.Spo2),
                dTemperature = DataTransactionMethod.GetDoubleValue(entity.Temperature),
                dTranspirationAmount = DataTransactionMethod.GetDoubleValue(entity.TranspirationAmount),
                strTranspirationColor = DataTransactionMethod.GetStrValue(entity.TranspirationColor),
                dTranspirationCumulant = DataTransactionMethod.GetDoubleValue(entity.TranspirationCumulant),
                strTranspirationName = DataTransactionMethod.GetStrValue(entity.TranspirationName),
                strTreatment = DataTransactionMethod.GetStrValue(entity.Treatment),
                strUserName = DataTransactionMethod.GetStrValue(entity.UserName),
                nVisitID = DataTransactionMethod.GetIntValue(entity.VisitId),
                dtSignTime = DataTransactionMethod.GetDateTimeValue(entity.SignTime),
                chStatus = DataTransactionMethod.GetCharValue(entity.Status),
                dtOtherTime = DataTransactionMethod.GetDateTimeValue(entity.OtherTime),
                strOtherUser = DataTransactionMethod.GetStrValue(entity.OtherUser),
                nOrderNO = DataTransactionMethod.GetIntValue(entity.OrderNo),
                nSubOrderNO = DataTransactionMethod.GetIntValue(entity.SubOrderNo)
            };
            return record;
        }

        /// <summary>
        /// Reverses ConverEntityToIHD for saving. Strings and times are copied as they are, and
        /// numeric fields go back to decimal. The int identifiers become nullable decimals, so a
        /// null visit, order or sub-order number is written as null rather than zero. SerialNo
        /// reads .Value of the converted serial number, which relies on
        /// InsertCriticalNurseRecordSheet having rejected a missing serial number first.
        /// </summary>
        private CriticalNurserecordSheet CoverIHDToEntity(IHDCriticalNurseRecord clsCriticalNurseRecord)
        {
            CriticalNurserecordSheet sheet = new CriticalNurserecordSheet {
                Administration = clsCriticalNurseRecord.strAdministration,
                BloodPressureHigh = DataTransactionMethod.GetDecimalValue(clsCriticalNurseRecord.dBloodPressureHigh),
                BloodPressureLow = DataTransactionMethod.GetDecimalValue(clsCriticalNurseRecord.dBloodPressureLow),
                Conscious = clsCriticalNurseRecord.strConscious,
                Cvp = DataTransactionMethod.GetDecimalValue(clsCriticalNurseRecord.dCVP),
                Dosage = DataTransactionMethod.GetDecimalValue(clsCriticalNurseRecord.dDosage),
                HeartRate = DataTransactionMethod.GetDecimalValue(clsCriticalNurseRecord.dHeartRate),
                InputfluidOrFoodCumulant = DataTransactionMethod.GetDecimalValue(clsCriticalNurseRecord.dInputFluidOrFoodCumulant),
                InputfluidOrFoodName = clsCriticalNurseRecord.strInputFluidOrFoodName,
                Oxygen = DataTransactionMethod.GetDecimalValue(clsCriticalNurseRecord.dOxygen),
                PatientId = clsCriticalNurseRecord.strPatientID,
                Pulse = DataTransactionMethod.GetDecimalValue(clsCriticalNurseRecord.dPulse),
                PupilPhotoreactionL = clsCriticalNurseRecord.strPupilPhotoreactionLeft,
                PupilPhotoreactionR = clsCriticalNurseRecord.strPupilPhotoreactionRight,
                PupilSizeL = DataTransactionMethod.GetDecimalValue(clsCriticalNurseRecord.dPupilSizeLeft),
                PupilSizeR = DataTransactionMethod.GetDecimalValue(clsCriticalNurseRecord.dPupilSizeRight),
                RecordTime = clsCriticalNurseRecord.dtRecordTime,
                Respire = clsCriticalNurseRecord.strRespire,
                SerialNo = DataTransactionMethod.GetDecimalValue(clsCriticalNurseRecord.lSerialNo).Value,
                Spo2 = DataTransactionMethod.GetDecimalValue(clsCriticalNurseRecord.dSPO2),
                Temperature = DataTransactionMethod.GetDecimalValue(clsCriticalNurseRecord.dTemperature),
                TranspirationAmount = DataTransactionMethod.GetDecimalValue(clsCriticalNurseRecord.dTranspirationAmount),
                TranspirationColor = clsCriticalNurseRecord.strTranspirationColor,
                TranspirationCumulant = DataTransactionMethod.GetDecimalValue(clsCriticalNurseRecord.dTranspirationCumulant),
                TranspirationName = clsCriticalNurseRecord.strTranspirationName,
                Treatment = clsCriticalNurseRecord.strTreatment,
                UserName = clsCriticalNurseRecord.strUserName,
                VisitId = (clsCriticalNurseRecord.nVisitID != null) ? new decimal?((decimal)clsCriticalNurseRecord.nVisitID.Value) : null,
                Status = DataTransactionMethod.GetStrValue(clsCriticalNurseRecord.chStatus),
                SignTime = clsCriticalNurseRecord.dtSignTime,
                OtherUser = clsCriticalNurseRecord.strOtherUser,
                OtherTime = clsCriticalNurseRecord.dtOtherTime,
                OrderNo = (clsCriticalNurseRecord.nOrderNO != null) ? new decimal?((decimal)clsCriticalNurseRecord.nOrderNO.Value) : null,
                SubOrderNo = (clsCriticalNurseRecord.nSubOrderNO != null) ? new decimal?((decimal)clsCriticalNurseRecord.nSubOrderNO.Value) : null
            };
            return sheet;
        }

        /// <summary>
        /// Draws the next value of the Critical_Nurserecord_Sheet_Seq database sequence into
        /// lSerialNo for a record about to be inserted. It returns 1 on success and otherwise
        /// throws, so the return value is never 0.
        /// </summary>
        public int FetchNewCriticalNurseSheetID(ref long lSerialNo)
        {
            int num = 0;
            try
            {
                lSerialNo = Convert.ToInt64(this.clsDAO.UniqueData("select Critical_Nurserecord_Sheet_Seq.NEXTVAL from dual"));
                num = 1;
            }
            catch (Exception exception)
            {
                // Logging happens before wrapping, so each failure is recorded here whatever the
                // caller does with the CIHDDBException.
                AddLog(exception);
                throw new CIHDDBException(exception);
            }
            return num;
        }

        /// <summary>
        /// Saves one record and returns 1. The record and its serial number must be set, for
        /// example from FetchNewCriticalNurseSheetID.
        /// </summary>
        public int InsertCriticalNurseRecordSheet(IHDCriticalNurseRecord clsCriticalNurseRecord)
        {
            int num = 0;
            try
            {
                if (this.clsValidate.NullValueOfValidate(clsCriticalNurseRecord))
                {
                    throw new CIHDDBInvalidParamExp("clsCriticalNurseRecord");
                }
                if (this.clsValidate.NullValueOfValidate(clsCriticalNurseRecord.lSerialNo))
                {
                    throw new CIHDDBInvalidParamExp("clsCriticalNurseRecord.lSerialNo");
                }
                CriticalNurserecordSheet entity = this.CoverIHDToEntity(clsCriticalNurseRecord);
                // Merge lets the same call insert a new serial number or overwrite the row already
                // stored under it.
                this.clsDAO.Merge(entity);
                num = 1;
            }
            catch (Exception exception)
            {
                AddLog(exception);
                throw new CIHDDBException(exception);
            }
            return num;
        }

        public int DeleteCriticalNurseRecordSheet(long lSerialNo)
        {
            int num = 0;
            try
            {
                // The serial number is a long, so appending it gives a numeric literal: 42 yields
                // "from CriticalNurserecordSheet where SerialNo =42".
                string strHQL = "from CriticalNurserecordSheet where SerialNo =" + lSerialNo;
                // The DAO returns how many rows it removed, so 0 means nothing matched the serial
                // number.
                num = this.clsDAO.Delete(strHQL);
            }
            catch (Exception exception)
            {
                AddLog(exception);
                throw new CIHDDBException(exception);
            }
            return num;
        }

        /// <summary>
        /// Fills the caller's list with the records of one patient, optionally narrowed to one
        /// visit and a time window, ordered by record time. It returns how many records were found.
        /// </summary>
        public int SearchCriticalNurseRecordSheet(IHDCriticalNurseRecordSheetQry clsCNRQry, ref IHDCriticalNurseRecordSheetList clsListCriticalNurseRecordSheet)
        {
            int num = 0;
            try
            {
                if (this.clsValidate.NullValueOfValidate(clsCNRQry))
                {
                    throw new CIHDDBInvalidParamExp("clsCNRQry");
                }
                if (this.clsValidate.NullValueOfValidate(clsListCriticalNurseRecordSheet))
                {
                    throw new CIHDDBInvalidParamExp("clsListCriticalNurseRecordSheet");
                }
                if (this.clsValidate.NullValueOfValidate(clsCNRQry.strPatientID))
                {
                    throw new CIHDDBInvalidParamExp("clsCNRQry.strPatientID");
                }
                // The 1=1 clause lets every optional filter below start with "and".
                string str = "from {0} where 1=1";
                str = IHDFormatSQL.FormatSQL(str, new object[] { "CriticalNurserecordSheet T1" });
                if ((clsCNRQry.strPatientID != null) && (clsCNRQry.strPatientID != string.Empty))
                {
                    str = str + IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.PatientId", clsCNRQry.strPatientID);
                }
                if (clsCNRQry.nVisitID.HasValue)
                {
                    // The visit number is appended as a number, so no quotes surround it.
                    str = str + IHDFormatSQL.FormatSQL(" and {0}=" + clsCNRQry.nVisitID, new object[] { "T1.VisitId" });
                }
                if (clsCNRQry.dtStartTime.HasValue)
                {
                    // The start bound is inclusive and the end bound below is exclusive: a window
                    // from 08:00 to 09:00 keeps a record at 08:00 but not one at 09:00. The
                    // to_date pattern reads year-month-day 24-hour time, so DATE_TIME_FORMAT must
                    // render that layout.
                    str = str + IHDFormatSQL.FormatSQL(" and {0}>=to_date('" + clsCNRQry.dtStartTime.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')", new object[] { "T1.RecordTime" });
                }
                if (clsCNRQry.dtEndTime.HasValue)
                {
                    str = str + IHDFormatSQL.FormatSQL(" and {0}<to_date('" + clsCNRQry.dtEndTime.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')", new object[] { "T1.RecordTime" });
                }
                // Records that share a time are ordered by serial number.
                str = str + IHDFormatSQL.FormatSQL(" order by {0}", new object[] { "T1.RecordTime,T1.SerialNo" });
                // The list is cleared before loading so it holds only this search's rows. If the
                // load fails, the caller is left with an empty list.
                clsListCriticalNurseRecordSheet.Clear();
                IList<CriticalNurserecordSheet> list = this.clsDAO.Load<CriticalNurserecordSheet>(str);
                // A null result from the DAO is treated like no rows, leaving the list empty and
                // the count 0.
                if (!this.clsValidate.NullValueOfValidate(list))
                {
                    foreach (CriticalNurserecordSheet sheet in list)
                    {
                        IHDCriticalNurseRecord clsCriticalNurseRecord = this.ConverEntityToIHD(sheet);
                        clsListCriticalNurseRecordSheet.Add(clsCriticalNurseRecord);
                    }
                }
                num = clsListCriticalNurseRecordSheet.Count;
            }
            catch (Exception exception)
            {
                // The parameter errors thrown above are caught here too, so they reach the caller
                // wrapped in CIHDDBException.
                AddLog(exception);
                throw new CIHDDBException(exception);
            }
            return num;
        }
    }
}
