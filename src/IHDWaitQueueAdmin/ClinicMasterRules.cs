/*
 * Sets the doctor on one clinic visit row, found by visit date and visit number. It builds an SQL
 * update string and runs it through the DAO, logging any exception and passing it to a new
 * CIHDDBException.
 */
using EMRS.DataModel;
using System;
using ModelMapping;
using DataDeal.IHDPatInfo;

namespace DataDeal.IHDWaitQueueAdmin
{
	public class ClinicMasterRules : CIHDDBBase, IValidatenable<ClinicMasterValidate>
	{
		private ClinicMasterDAO clsDAO;
		private ClinicMasterValidate clsValidate;

		public ClinicMasterRules(ClinicMasterDAO clsDAO) : base()
		{
			this.clsDAO = clsDAO;
		}

		public void SetValidate(ClinicMasterValidate validateClass)
		{
			this.clsValidate = validateClass;
		}

		public int UpdateDoctorByDateAndNO(DateTime dtVisitDate, int nVisitNo, string strDoctor)
		{
			int nRes = 0;

			try
			{
				string stringSQL = "update {0} set {1}='{2}' where {3}={4} and {5}={6}";
				// Doubling each single quote keeps the name inside the quoted SQL literal. For
				// example, O'Neil becomes O''Neil.
				string strSafeDoctor = strDoctor == null ? null : strDoctor.Replace("'", "''");
				// The date is written with DATE_TIME_FORMAT and parsed by Oracle's to_date with
				// the pattern given here. The two formats must match, or the comparison fails or
				// finds no row.
				object[] objArray = {"Clinic_Master T1", "T1.Doctor", strSafeDoctor, 
									 "T1.Visit_Date", "to_date('" + dtVisitDate.ToString(CIHDDBBase.DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')", 
									 "T1.Visit_No", nVisitNo};
				stringSQL = IHDFormatSQL.FormatSQL(stringSQL, objArray);

				// Returns whatever the DAO's Update reports for the statement.
				nRes = clsDAO.Update(stringSQL);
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
