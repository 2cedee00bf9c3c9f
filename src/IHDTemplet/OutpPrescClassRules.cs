/*
 * Fetches the outpatient prescription class list through the DAO. Any exception is logged and then
 * passed to a new CIHDDBException.
 */
using EMRS.DataModel;
using DataDeal.LANNEVELTemplet;
using System;

namespace DataDeal.IHDTemplet
{
	public class OutpPrescClassRules : CIHDDBBase, IValidatenable<OutpPrescClassValidate>
	{
		private OutpPrescClassDAO clsDAO;
		private OutpPrescClassValidate clsValidate;

		public OutpPrescClassRules(OutpPrescClassDAO clsDAO)
		{
			this.clsDAO = clsDAO;
		}

		public void SetValidate(OutpPrescClassValidate validateClass)
		{
			this.clsValidate = validateClass;
		}

		/// <summary>
		/// Returns the count that the DAO's Load gives back. The list itself is filled through the
		/// ref parameter.
		/// </summary>
		public int GetOutpPrescClass(ref IHDOutpPrescClassList clsListOutpPresClass)
		{
			int nRes = 0;
			try
			{
				nRes = clsDAO.Load(ref clsListOutpPresClass);
			}
			catch (Exception exp)
			{
				CIHDDBBase.AddLog(exp);
				throw new CIHDDBException(exp);
			}

			return nRes;
		}
	}
}
