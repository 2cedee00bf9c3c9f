/*
 * Runs a caller-supplied HQL query through the shared session and copies each result row into the
 * caller's clinic-versus-charge list. It returns how many entries the list holds afterwards.
 * Column positions in each row decide which field gets which value, so the query text fixes the
 * mapping.
 */
using System.Collections.Generic;
using ModelMapping;
using NHibernate;
using NHibernate.SqlCommand;
using NHibernate.Criterion;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    public class ClinicVsChargeDAO: BaseDAO, IClinicVsCharge< ModelMapping.ClinicVsCharge >
    {
        public ClinicVsChargeDAO(ISession session)
            : base(session)
        { }

        public int Load(string strHql, ref IHDRISClinicVSChargeList clsListRISClinicVSCharge)
        {    int num = 0;

            System.Collections.IList iter = session.CreateQuery(strHql).List();

            // The caller's list is emptied before the null check, so it comes back empty even when
            // the query yields no result.
            clsListRISClinicVSCharge.Clear();
            if (iter == null)
                return num;
            IHDRISClinicVSCharge clinicVsCharge;
               // Each row is cast to IList, so the query must select several columns, for which
               // NHibernate returns an object array per row. Indexes 0 to 7 must match the select
               // order.
               foreach (System.Collections.IList row in iter)
                {
                    clinicVsCharge = new IHDRISClinicVSCharge();
                    clinicVsCharge.chChargeItemClass = DataTransactionMethod.GetCharValue(row[0]);
                    clinicVsCharge.nChargeItemNo = DataTransactionMethod.GetIntValue(row[1]);
                    clinicVsCharge.chClinicClass = DataTransactionMethod.GetCharValue(row[2]);
                    clinicVsCharge.nAmount = DataTransactionMethod.GetIntValue(row[3]);
                    clinicVsCharge.strChargeItemCode = DataTransactionMethod.GetStrValue(row[4]);
                    clinicVsCharge.strChargeItemSpec = DataTransactionMethod.GetStrValue(row[5]);
                    clinicVsCharge.strClinicItemCode = DataTransactionMethod.GetStrValue(row[6]);
                    clinicVsCharge.strUnits = DataTransactionMethod.GetStrValue(row[7]);

                    clsListRISClinicVSCharge.Add(clinicVsCharge);
                }
                num = clsListRISClinicVSCharge.Count;

            return num;
        }
    }
}
