/*
 * Turns the rows of a caller-built native SQL query on outpatient prescriptions into IHDOutpPresc
 * objects. Each row is first read by position into an OutpPresc entity and a DrugStorageDept, with
 * DataTransactionMethod converting the raw column values. The values are then copied, with casts,
 * into the returned type. The SELECT must therefore list 29 columns in the fixed order read below,
 * from the visit date at index 0 to the upper storage code at index 28.
 */
using System.Collections.Generic;
using System.Collections;
using EMRS.DataModel;
using ModelMapping;
using NHibernate;

namespace DataDeal.IHDDiagTreatAdmin
{
    public class IHDOutpPrescDAO : BaseDAO
    {
        public IHDOutpPrescDAO(ISession session)
            : base(session)
        { 
        }

        public int Load(string strSql, ref IHDOutpPrescList clsListOutpPresc)
        {
            int nResult = 0;
            // CreateSQLQuery returns each row as a list of raw column values, which is why the
            // loop indexes m by position.
            IList lstRet = session.CreateSQLQuery(strSql).List();
            clsListOutpPresc = new IHDOutpPrescList();
            foreach (IList m in lstRet)
            {
                // The entity and storage department objects are not saved here; they only hold
                // converted values between reading and copying.
                OutpPresc t = new OutpPresc();
                t.Id = new OutpPrescId();
                DrugStorageDept DrugStorageDept = new DrugStorageDept();
                t.VisitDate = DataTransactionMethod.GetDateTimeValue(m[0]);
                t.VisitNo = DataTransactionMethod.GetDecimalValue(m[1]);
                t.Id.SerialNo = DataTransactionMethod.GetStrValue(m[2]);
                t.PrescNo = DataTransactionMethod.GetDecimalValue(m[3]);
                t.ItemClass = DataTransactionMethod.GetStrValue(m[4]);
                t.DrugCode = DataTransactionMethod.GetStrValue(m[5]);
                t.DrugName = DataTransactionMethod.GetStrValue(m[6]);
                t.DrugSpec = DataTransactionMethod.GetStrValue(m[7]);
                t.FirmId = DataTransactionMethod.GetStrValue(m[8]);
                t.Units = DataTransactionMethod.GetStrValue(m[9]);
                t.Amount = DataTransactionMethod.GetDecimalValue(m[10]);
                t.Dosage = DataTransactionMethod.GetDecimalValue(m[11]);
                t.Administration = DataTransactionMethod.GetStrValue(m[12]);
                t.Frequency = DataTransactionMethod.GetStrValue(m[13]);
                t.ProvidedIndicator = DataTransactionMethod.GetDecimalValue(m[14]);
                t.Costs = DataTransactionMethod.GetDecimalValue(m[15]);
                t.Charges = DataTransactionMethod.GetDecimalValue(m[16]);
                t.ChargeIndicator = DataTransactionMethod.GetDecimalValue(m[17]);
                t.Dispensary = DataTransactionMethod.GetStrValue(m[18]);
                t.DosageUnits = DataTransactionMethod.GetStrValue(m[19]);
                t.PrescId = DataTransactionMethod.GetStrValue(m[20]);
                t.Repetition = DataTransactionMethod.GetDecimalValue(m[21]);
                t.Meno = DataTransactionMethod.GetStrValue(m[22]);
                t.PrescClass = DataTransactionMethod.GetStrValue(m[23]);
                // A null item number becomes 0 through GetValueOrDefault before it is stored in
                // the key.
                t.Id.ItemNo = DataTransactionMethod.GetDecimalValue(m[24]).GetValueOrDefault();
                DrugStorageDept.StorageCode = DataTransactionMethod.GetStrValue(m[25]);
                DrugStorageDept.StorageName = DataTransactionMethod.GetStrValue(m[26]);
                DrugStorageDept.StorageType = DataTransactionMethod.GetStrValue(m[27]);
                DrugStorageDept.UpperStorageCode = DataTransactionMethod.GetStrValue(m[28]);

                IHDOutpPresc tRet = new IHDOutpPresc();
                tRet.dtVisitDate = t.VisitDate;
                // The decimal-to-double and decimal-to-int casts keep nulls as null. The int casts
                // drop the fraction, so a prescription number of 12.9 becomes 12, and a value
                // outside the int range throws OverflowException.
                tRet.dAmount = (double?)t.Amount;
                tRet.nChargeIndicator = (int?)t.ChargeIndicator;
                tRet.dCharges = (double?)t.Charges;
                tRet.dCost = (double?)t.Costs;
                tRet.dDosage = (double?)t.Dosage;
                tRet.nItemNO = (int?)t.Id.ItemNo;
                tRet.nPrescNO = (int?)t.PrescNo;
                tRet.nProvidedIndicator = (int?)t.ProvidedIndicator;
                tRet.nRepetition = (int?)t.Repetition;
                tRet.nVisitNO = (int?)t.VisitNo;
                tRet.strAdministration = t.Administration;
                tRet.strDispensary = t.Dispensary;
                tRet.strDosageUnits = t.DosageUnits;
                tRet.strDrugCode = t.DrugCode;
                tRet.strDrugName = t.DrugName;
                tRet.strDrugSpec = t.DrugSpec;
                tRet.strFirmID = t.FirmId;
                tRet.strFrequency = t.Frequency;
                // Only the first character of ItemClass selects the enum value, so "AB" is
                // converted from 'A'. A null or empty class leaves eChargeItemClass null.
                if (!string.IsNullOrEmpty(t.ItemClass))
                    tRet.eChargeItemClass = DataTransactionMethod.GetEnumValue<IHDEnumChargeItemClass>(t.ItemClass[0]);
                else
                    tRet.eChargeItemClass = null;
                tRet.strMeno = t.Meno;
                tRet.strPrescClass = t.PrescClass;
                tRet.strPrescID = t.PrescId;
                tRet.strSerialNO = t.Id.SerialNo;
                tRet.strUnits = t.Units;
                // The dispensary name comes from the storage name read at column 26.
                tRet.strDispensaryName = DrugStorageDept.StorageName;

                clsListOutpPresc.Add(tRet);
            }
            // The return value is the number of rows mapped, which is 0 for an empty result.
            nResult = clsListOutpPresc.Count;

            return nResult;
        }
    }
}
