/*
 * Copies an IHDHuanyaoRec into a HuanyaoRec and saves it. It also updates and deletes HuanyaoRec
 * records, running each one through the validator first. For an IHDHuanyaoRecQry, it builds a
 * filter on patient id, visit id and a date range, then deletes, counts or fetches the matching
 * rows. The DAO comes in through the constructor, and SetValidate must run before Save, Update or
 * Del, since those three call the validator without checking it. Every failure is passed to AddLog
 * and rethrown wrapped in CIHDDBException.
 */
using System;
using ModelMapping;

using EMRS.DataModel;

namespace DataDeal.IHDOrdersTreat
{
	/// <summary>
	/// 换药处理
	/// </summary>
	public class HuanyaoRecRules : CIHDDBBase, IValidatenable<HuanyaoRecValidate>
	{
		/// <summary>
		/// Receives every persistence call, whether it takes an entity or a built query string.
		/// </summary>
		private HuanyaoRecDAO classDictDAO;
		/// <summary>
		/// Stays null until SetValidate is called.
		/// </summary>
		private HuanyaoRecValidate classDictValidate;

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="classDictDAO">HuanyaoRecDAO</param>
		public HuanyaoRecRules(HuanyaoRecDAO classDictDAO)
		{
			this.classDictDAO = classDictDAO;
		}
			
		/// <summary>
		/// 设置验证类
		/// </summary>
		/// <param name="validateClass">HuanyaoRecValidate</param>
		public void SetValidate(HuanyaoRecValidate validateClass)
		{
			classDictValidate = validateClass;
		}

		/// <summary>
		/// 保存
		/// </summary>
		/// <param name="entity">IHDHuanyaoRec</param>
		public void Save(IHDHuanyaoRec entity)
		{
			// Copies each field of the input entity onto the same field of the stored record, one
			// to one.
			HuanyaoRec classDict = new HuanyaoRec();
			classDict.Age = entity.nAge;
			classDict.BedNo = entity.nBedNo;
			classDict.BillFlag = entity.strBillFlag;
			classDict.DeptStayed = entity.strDeptStayed;
			classDict.Dfl = entity.strDFL;
			classDict.DflAmount = entity.nDFLAmount;
			classDict.Dhy = entity.strDHY;
			classDict.Diagnosis = entity.strDiagnosis;
			classDict.DoctorInCharge = entity.strDoctorInCharge;
			classDict.HuanyaoDept = entity.strHuanyaoDept;
			
			classDict.Id = new HuanyaoRecId();
			// Patient id, visit id and this date form the record's key. Calling .Value on an empty
			// nullable date throws before validation runs.
			classDict.Id.HuanyaoDate = entity.dtHuanyaoDate.Value;
			classDict.Id.PatientId = entity.strPatientId;
			// Convert.ToInt32 turns a null visit id into 0 instead of throwing.
			classDict.Id.VisitId = Convert.ToInt32(entity.nVisitId);
			
			classDict.Name = entity.strName;
			classDict.Sex = entity.strSex;
			classDict.Tdfl = entity.strTDFL;
			classDict.TdflAmount = entity.nTDFLAmount;
			classDict.Tdhy = entity.strTDHY;
			classDict.WardCode = entity.strWardCode;
			classDict.Xfl = entity.strXFL;
			classDict.XflAmount = entity.nXFLAmount;
			classDict.Xhy = entity.strXHY;
			classDict.Zdyfl = entity.strZDYFL;
			classDict.ZdyflAmount = entity.nZDYFLAmount;
			classDict.ZdyflCode = entity.strZDYFLCode;
			classDict.ZdyflSpec = entity.strZDYFLSpec;
			classDict.ZdyflUnits = entity.strZDYFLUnits;
			classDict.Zfl = entity.strZFL;
			classDict.ZflAmount = entity.nZFLAmount;
			classDict.Zhy = entity.strZHY;
			
			string strMsg = string.Empty;
			try
			{
				// The validator writes the reason for any failure into strMsg, and that text
				// becomes the message of the exception thrown below.
				if (classDictValidate.CompleteOfValidate(classDict, ref strMsg))
				{
					classDictDAO.Save(classDict);
				}
				else
				{
					throw new Exception(strMsg);
				}
			}
			catch(Exception E)
			{
				// The catch also takes the validation exception thrown in the try, so callers only
				// ever see a CIHDDBException.
				AddLog(E);
				throw new CIHDDBException(E);
			}
		}

		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="entity">HuanyaoRec</param>
		/// <returns>HuanyaoRec</returns>
		public HuanyaoRec Update(HuanyaoRec entity)
		{
			string strMsg = string.Empty;
			try
			{
				if (classDictValidate.CompleteOfValidate(entity, ref strMsg))
				{
					// Returns the entity that the DAO's Update gives back.
					return classDictDAO.Update(entity);
				}
				else
				{
					throw new Exception(strMsg);
				}
			}
			catch(Exception E)
			{
				AddLog(E);
				throw new CIHDDBException(E);
			}
		}
		
		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="entity">HuanyaoRec</param>
		public void Del(HuanyaoRec entity)
		{
			string strMsg = string.Empty;
			try
			{
				// Del checks the whole entity with the same validation as Save, so an entity that
				// fails validation is never deleted.
				if (classDictValidate.CompleteOfValidate(entity, ref strMsg))
				{
					classDictDAO.Del(entity);
				}
				else
				{
					throw new Exception(strMsg);
				}
			}
			catch(Exception E)
			{
				AddLog(E);
				throw new CIHDDBException(E);
			}
		}
		
		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="clsHuanyaoRecQry">IHDHuanyaoRecQry</param>
		/// <returns>int</returns>
		public int DeleteHuanyaoRec(IHDHuanyaoRecQry clsHuanyaoRecQry)
		{
			int nCount = 0;
			try
			{
				if (clsHuanyaoRecQry == null) throw new CIHDDBInvalidParamExp("clsHuanyaoRecQry");
				
				// Starting with "where 1=1" lets each filter add " and ..." without tracking
				// whether it is the first. If no filter is set, the statement has no conditions
				// and removes every row.
				string sqlwhere = @"delete from Huanyao_Rec where 1=1";
				if (clsHuanyaoRecQry.strPatientId != null && clsHuanyaoRecQry.strPatientId != string.Empty)
				{
					// Single quotes are doubled before quoting, so an id of a'b is written as
					// 'a''b'.
					sqlwhere += " and Huanyao_Rec.Patient_Id='" + clsHuanyaoRecQry.strPatientId.Replace("'", "''") + "'";
				}
				if (clsHuanyaoRecQry.nVisitId != null)
				{
					// The visit id is appended as plain text and left unquoted, because it is
					// compared as a number.
					sqlwhere += " and Huanyao_Rec.Visit_Id=" + clsHuanyaoRecQry.nVisitId;
				}
				if (clsHuanyaoRecQry.dtHuanyaoDateStart != null)
				{
					// DATE_TIME_FORMAT is inherited from the base class and has to produce text
					// that the Oracle mask 'yyyy-MM-dd hh24:mi:ss' can read.
					sqlwhere += " AND Huanyao_Rec.Huanyao_Date >= TO_DATE('" + clsHuanyaoRecQry.dtHuanyaoDateStart.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')";
				}
				if (clsHuanyaoRecQry.dtHuanyaoDateEnd != null)
				{
					// The start bound is inclusive and the end bound is exclusive. A start at
					// midnight of one day and an end at midnight of the next selects exactly that
					// day.
					sqlwhere += " AND Huanyao_Rec.Huanyao_Date < TO_DATE('" + clsHuanyaoRecQry.dtHuanyaoDateEnd.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')";
				}
				
				// Returns the row count reported by the DAO.
				nCount = classDictDAO.DeleteHuanyaoRec(sqlwhere);
			}
			catch(Exception E)
			{
				AddLog(E);
				throw new CIHDDBException(E);
			}
			return nCount;
		}
		
		/// <summary>
		/// 取记录数
		/// </summary>
		/// <param name="clsHuanyaoRecQry">IHDHuanyaoRecQry</param>
		/// <param name="nCount">int</param>
		/// <returns>int</returns>
		public int GetHuanyaoRecCount(IHDHuanyaoRecQry clsHuanyaoRecQry, ref int nCount)
		{
			int oCount = 0;
			try
			{
				if (clsHuanyaoRecQry == null) throw new CIHDDBInvalidParamExp("clsHuanyaoRecQry");
				
				// Uses the same filters as DeleteHuanyaoRec on the alias a, but counts matching
				// rows instead of deleting them.
				string sqlwhere = @"select count(*) from Huanyao_Rec a where 1=1";
				if (clsHuanyaoRecQry.strPatientId != null && clsHuanyaoRecQry.strPatientId != string.Empty)
				{
					sqlwhere += " and a.Patient_Id='" + clsHuanyaoRecQry.strPatientId.Replace("'", "''") + "'";
				}
				if (clsHuanyaoRecQry.nVisitId != null)
				{
					sqlwhere += " and a.Visit_Id=" + clsHuanyaoRecQry.nVisitId;
				}
				if (clsHuanyaoRecQry.dtHuanyaoDateStart != null)
				{
					sqlwhere += " AND a.Huanyao_Date >= TO_DATE('" + clsHuanyaoRecQry.dtHuanyaoDateStart.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')";
				}
				if (clsHuanyaoRecQry.dtHuanyaoDateEnd != null)
				{
					sqlwhere += " AND a.Huanyao_Date < TO_DATE('" + clsHuanyaoRecQry.dtHuanyaoDateEnd.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')";
				}
				
				// nCount is handed to the DAO by reference. The method returns whatever the DAO
				// returns.
				oCount = classDictDAO.GetHuanyaoRecCount(sqlwhere, ref nCount);
			}
			catch(Exception E)
			{
				AddLog(E);
				throw new CIHDDBException(E);
			}
			return oCount;
		}
		
		/// <summary>
		/// 取记录数及对象
		/// </summary>
		/// <param name="clsHuanyaoRecQry">IHDHuanyaoRecQry</param>
		/// <param name="list">IHDHuanyaoRecList</param>
		/// <returns>int</returns>
		public int GetHuanyaoRecCount(IHDHuanyaoRecQry clsHuanyaoRecQry, ref IHDHuanyaoRecList list)
		{
			int nCount = 0;
			try
			{
				if (clsHuanyaoRecQry == null) throw new CIHDDBInvalidParamExp("clsHuanyaoRecQry");
				
				// This filter uses the mapped entity HuanyaoRec and its key paths such as
				// a.Id.PatientId, not table and column names. It starts at "from" and leaves any
				// select part to GetHuanyaoRec.
				string sqlwhere = @" from HuanyaoRec a where 1=1";
				if (clsHuanyaoRecQry.strPatientId != null && clsHuanyaoRecQry.strPatientId != string.Empty)
				{
					sqlwhere += " and a.Id.PatientId='" + clsHuanyaoRecQry.strPatientId.Replace("'", "''") + "'";
				}
				if (clsHuanyaoRecQry.nVisitId != null)
				{
					sqlwhere += " and a.Id.VisitId=" + clsHuanyaoRecQry.nVisitId;
				}
				if (clsHuanyaoRecQry.dtHuanyaoDateStart != null)
				{
					sqlwhere += " AND a.Id.HuanyaoDate >= TO_DATE('" + clsHuanyaoRecQry.dtHuanyaoDateStart.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')";
				}
				if (clsHuanyaoRecQry.dtHuanyaoDateEnd != null)
				{
					sqlwhere += " AND a.Id.HuanyaoDate < TO_DATE('" + clsHuanyaoRecQry.dtHuanyaoDateEnd.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')";
				}
				
				// GetHuanyaoRec fills list by reference, and its return value becomes the count
				// this method returns.
				nCount = classDictDAO.GetHuanyaoRec(sqlwhere, ref list);
			}
			catch(Exception E)
			{
				AddLog(E);
				throw new CIHDDBException(E);
			}
			return nCount;
		}
	}
}
