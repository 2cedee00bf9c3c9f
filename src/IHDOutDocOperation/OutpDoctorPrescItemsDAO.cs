/*
 * Converts outpatient prescription item objects to NHibernate entities and back, using the session
 * held by BaseDAO. SaveList copies each item's four-part key (visit date, visit number, item
 * number, item sub-number) and its drug, dosage and cost fields into a new entity, then saves and
 * flushes it. Load runs an HQL query supplied by the caller and builds a new list from the
 * entities it returns. Nullable numbers stay null in both directions. Integers widen to decimal
 * exactly, but decimals narrowed back to int lose any fraction.
 */
using System.Collections.Generic;
using ModelMapping;
using System.Collections;
using NHibernate;
using EMRS.DataModel;

namespace DataDeal.IHDOutDocOperation
{
	public class OutpDoctorPrescItemsDAO : BaseDAO
	{
		public OutpDoctorPrescItemsDAO(NHibernate.ISession session)
			: base(session)
		{ }

		/// <summary>
		/// Returns the count of the input list, not a count read back from the database. Because
		/// Flush runs inside the loop, each insert reaches the database before the next item is
		/// built. If a later item throws, the earlier items have already been flushed, and the
		/// caller's transaction decides whether they are kept.
		/// </summary>
		public int SaveList(IHDTBDOutpDoctorPrescItemsList clsListOutpDoctorPrescItems)
		{
			int nRes = 0;
			foreach (IHDTBDOutpDoctorPrescItems clsOuPrescItems in clsListOutpDoctorPrescItems)
			{
				OutpDoctorPrescItems outpDoctorPrescItems = new OutpDoctorPrescItems();
				// The key object has to exist before its parts are set, or the next lines would
				// throw NullReferenceException.
				outpDoctorPrescItems.Id = new OutpDoctorPrescItemsId();
				outpDoctorPrescItems.Id.VisitDate = clsOuPrescItems.dtVisitDate;
				outpDoctorPrescItems.Id.VisitNo = (decimal)clsOuPrescItems.nVisitNO;
				outpDoctorPrescItems.Id.ItemNo = (decimal)clsOuPrescItems.nItemNO;
				outpDoctorPrescItems.Id.ItemSubNo = (decimal)clsOuPrescItems.nItemSubNO;
				outpDoctorPrescItems.PhamClass = clsOuPrescItems.strPhamClass;
				outpDoctorPrescItems.PhamName = clsOuPrescItems.strPhamName;
				outpDoctorPrescItems.PhamCode = clsOuPrescItems.strPhamCode;
				outpDoctorPrescItems.PhamSpec = clsOuPrescItems.strPhamSpec;
				outpDoctorPrescItems.FirmId = clsOuPrescItems.strFirmID;
				// A double becomes a decimal here. NaN, infinity or a value outside the decimal
				// range makes the conversion throw OverflowException. The same holds for Amount,
				// Costs and Payments.
				outpDoctorPrescItems.PerAmount = clsOuPrescItems.dPerAmount.HasValue ? (decimal?)(double)(double)clsOuPrescItems.dPerAmount.Value : null;
				outpDoctorPrescItems.PUnits = clsOuPrescItems.strPUnit;
				outpDoctorPrescItems.Frequency = clsOuPrescItems.strFrequency;
				outpDoctorPrescItems.Days = clsOuPrescItems.nDays.HasValue ? (decimal?)clsOuPrescItems.nDays.Value : null;
				outpDoctorPrescItems.Amount = clsOuPrescItems.nAmount.HasValue ? (decimal?)(double)(double)clsOuPrescItems.nAmount.Value : null;
				outpDoctorPrescItems.Repetition = clsOuPrescItems.nRepetition.HasValue ? (decimal?)clsOuPrescItems.nRepetition.Value : null;
				outpDoctorPrescItems.Units = clsOuPrescItems.strUnit;
				outpDoctorPrescItems.Numbers = clsOuPrescItems.nNumbers.HasValue ? (decimal?)clsOuPrescItems.nNumbers.Value : null;
				outpDoctorPrescItems.NUnits = clsOuPrescItems.strNUnit;
				outpDoctorPrescItems.NumberPerPackage = clsOuPrescItems.nNumberPerPackage.HasValue ? (decimal?)clsOuPrescItems.nNumberPerPackage.Value : null;
				outpDoctorPrescItems.Administration = clsOuPrescItems.strAdministration;
				outpDoctorPrescItems.PerformedBy = clsOuPrescItems.strPerformedBy;
				outpDoctorPrescItems.Costs = clsOuPrescItems.dCosts.HasValue ? (decimal?)(double)(double)clsOuPrescItems.dCosts.Value : null;
				outpDoctorPrescItems.Payments = clsOuPrescItems.dPayments.HasValue ? (decimal?)(double)(double)clsOuPrescItems.dPayments.Value : null;
				outpDoctorPrescItems.Notes = clsOuPrescItems.strNotes;

				session.Save(outpDoctorPrescItems);
				session.Flush();
			}
			// An empty input list saves nothing and returns 0.
			nRes = clsListOutpDoctorPrescItems.Count;
			return nRes;
		}

		/// <summary>
		/// The HQL must select OutpDoctorPrescItems entities, since the results are read with
		/// List&lt;OutpDoctorPrescItems&gt;. The ref list is replaced, never appended to. The
		/// return value is the number of rows converted, and 0 means the query matched nothing.
		/// </summary>
		public int Load(string strHql, ref IHDTBDOutpDoctorPrescItemsList clsListOutpDoctorPrescItems)
		{
			int nRes = 0;
			IQuery query = session.CreateQuery(strHql);
			IList<OutpDoctorPrescItems> outpDoctorPrescItemList = query.List<OutpDoctorPrescItems>();
			clsListOutpDoctorPrescItems = new IHDTBDOutpDoctorPrescItemsList();
			foreach (OutpDoctorPrescItems outpDoctorPrescItems in outpDoctorPrescItemList)
			{
				IHDTBDOutpDoctorPrescItems clsOutpDoctorPrescItems = new IHDTBDOutpDoctorPrescItems();
				clsOutpDoctorPrescItems.dtVisitDate = outpDoctorPrescItems.Id.VisitDate;
				// The decimal-to-int casts drop any fraction, so 12.7 becomes 12. A value outside
				// the int range throws OverflowException.
				clsOutpDoctorPrescItems.nVisitNO = (int)outpDoctorPrescItems.Id.VisitNo;
				clsOutpDoctorPrescItems.nItemNO = (int)outpDoctorPrescItems.Id.ItemNo;
				clsOutpDoctorPrescItems.nItemSubNO = (int)outpDoctorPrescItems.Id.ItemSubNo;
				clsOutpDoctorPrescItems.strPhamClass = outpDoctorPrescItems.PhamClass;
				clsOutpDoctorPrescItems.strPhamName = outpDoctorPrescItems.PhamName;
				clsOutpDoctorPrescItems.strPhamCode = outpDoctorPrescItems.PhamCode;
				clsOutpDoctorPrescItems.strPhamSpec = outpDoctorPrescItems.PhamSpec;
				clsOutpDoctorPrescItems.strFirmID = outpDoctorPrescItems.FirmId;
				// Decimal to double can lose precision beyond about 15 significant digits.
				clsOutpDoctorPrescItems.dPerAmount = outpDoctorPrescItems.PerAmount.HasValue ? (double?)(double)outpDoctorPrescItems.PerAmount.Value : null;
				clsOutpDoctorPrescItems.strPUnit = outpDoctorPrescItems.PUnits;
				clsOutpDoctorPrescItems.strFrequency = outpDoctorPrescItems.Frequency;
				clsOutpDoctorPrescItems.nDays = outpDoctorPrescItems.Days.HasValue ? (int?)outpDoctorPrescItems.Days.Value : null;
				clsOutpDoctorPrescItems.nAmount = outpDoctorPrescItems.Amount.HasValue ? (double?)(double)outpDoctorPrescItems.Amount.Value : null;
				clsOutpDoctorPrescItems.nRepetition = outpDoctorPrescItems.Repetition.HasValue ? (int?)outpDoctorPrescItems.Repetition.Value : null;
				clsOutpDoctorPrescItems.strUnit = outpDoctorPrescItems.Units;
				clsOutpDoctorPrescItems.nNumbers = outpDoctorPrescItems.Numbers.HasValue ? (int?)outpDoctorPrescItems.Numbers.Value : null;
				clsOutpDoctorPrescItems.strNUnit = outpDoctorPrescItems.NUnits;
				clsOutpDoctorPrescItems.nNumberPerPackage = outpDoctorPrescItems.NumberPerPackage.HasValue ? (int?)outpDoctorPrescItems.NumberPerPackage.Value : null;
				clsOutpDoctorPrescItems.strAdministration = outpDoctorPrescItems.Administration;
				clsOutpDoctorPrescItems.strPerformedBy = outpDoctorPrescItems.PerformedBy;
				clsOutpDoctorPrescItems.dCosts = outpDoctorPrescItems.Costs.HasValue ? (double?)(double)outpDoctorPrescItems.Costs.Value : null;
				clsOutpDoctorPrescItems.dPayments = outpDoctorPrescItems.Payments.HasValue ? (double?)(double)outpDoctorPrescItems.Payments.Value : null;
				clsOutpDoctorPrescItems.strNotes = outpDoctorPrescItems.Notes;

				clsListOutpDoctorPrescItems.Add(clsOutpDoctorPrescItems);
			}
			nRes = clsListOutpDoctorPrescItems.Count;
			return nRes;
		}
	}
}
