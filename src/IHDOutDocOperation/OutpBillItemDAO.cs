/*
 * Moves outpatient billing and prescription data between IHDTBD business objects and NHibernate
 * entities through the session inherited from BaseDAO. Saving methods turn each business object
 * into a new entity keyed by visit date and visit number, plus item number for bill items, and
 * call Save then Flush one entity at a time, so each insert reaches the database before the next
 * object is built. Query methods run caller-supplied HQL, copy entity properties back into
 * business objects and report how many they produced. The Temp methods either save an entity
 * passed in as-is or map a reduced set of bill fields.
 */
using System;
using System.Collections.Generic;
using EMRS.DataModel;
using NHibernate;
using ModelMapping;
namespace DataDeal.IHDOutDocOperation
{
	public class OutpBillItemDAO : BaseDAO
	{
		public OutpBillItemDAO(ISession session) : base(session)
		{
			
		}

		/// <summary>
		/// 保存一组门诊流水帐
		/// </summary>
		/// <param name="clsListOutpBillItem">门诊流水帐列表</param>
		/// <returns>返回保存的记录数</returns>
		public int SaveList(IHDTBDOutpBillItemsList clsListOutpBillItem)
		{
			int nResult = 0;
			// Because Flush follows every Save, a failure on the fifth item comes after the first
			// four inserts were already sent; the returned count is the list's length and is
			// reached only when every item saved.
			foreach(IHDTBDOutpBillItems bill in clsListOutpBillItem)
			{
				// The double-to-decimal casts keep null as null; a value outside decimal's range,
				// or NaN, makes the cast throw OverflowException before Save is called.
				OutpBillItems outpBillItems = new OutpBillItems
				{
					Id = new OutpBillItemsId
					               	{
					               		VisitDate = bill.dtVisitDate,
					               		VisitNo = bill.nVisitNO,
					               		ItemNo = bill.nItemNO,
					               	},
				    RcptNo = bill.strRcptNo,
					ItemClass = bill.strItemClass,
					ClassOnRcpt = bill.strClassOnRcpt,
					ItemCode = bill.strItemCode,
					ItemName = bill.strItemName,
					ItemSpec = bill.strItemSpec,
					Amount = (decimal?) bill.dAmount,
					Units = bill.strUnit,
					PerformedBy = bill.strPerformedBy,
					Costs = (decimal?) bill.dCost,
					Charges = (decimal?) bill.dCharge,
					SpecialCharges = (decimal?) bill.dSpecialCharge,
					PurchasePrice = (decimal?) bill.dPurchasePrice,
					MinusFlag = bill.strMinusFlag,
				};
				session.Save(outpBillItems);
				session.Flush();
			}

			nResult = clsListOutpBillItem.Count;

			return nResult;
		}
		/// <summary>
		/// 保存流水账
		/// </summary>
		/// <param name="clsOutpBillItem">流水账业务对象</param>
		/// <returns>成功返回1</returns>
		public int Update(IHDTBDOutpBillItems clsOutpBillItem)
		{
			int nResult = 0;
						
			// Update attaches this newly built object under the composite key without loading or
			// merging the stored row, so the values written are those of the argument.
			OutpBillItems outpBillItems = new OutpBillItems()
			                              	{
			                              		Id = new OutpBillItemsId()
			                              		     	{
			                              		     		VisitDate = clsOutpBillItem.dtVisitDate,
			                              		     		VisitNo = clsOutpBillItem.nVisitNO,
			                              		     		ItemNo = clsOutpBillItem.nItemNO,
			                              		     	},
			                              		RcptNo = clsOutpBillItem.strRcptNo,
			                              		ItemClass = clsOutpBillItem.strItemClass,
			                              		ClassOnRcpt = clsOutpBillItem.strClassOnRcpt,
			                              		ItemCode = clsOutpBillItem.strItemCode,
			                              		ItemName = clsOutpBillItem.strItemName,
			                              		ItemSpec = clsOutpBillItem.strItemSpec,
			                              		Amount = (decimal?) clsOutpBillItem.dAmount,
			                              		Units = clsOutpBillItem.strUnit,
			                              		PerformedBy = clsOutpBillItem.strPerformedBy,
			                              		Costs = (decimal?) clsOutpBillItem.dCost,
			                              		Charges = (decimal?) clsOutpBillItem.dCharge,
			                              		SpecialCharges = (decimal?) clsOutpBillItem.dSpecialCharge,
			                              		PurchasePrice = (decimal?) clsOutpBillItem.dPurchasePrice,
			                              		MinusFlag = clsOutpBillItem.strMinusFlag,
			                              	};
			session.Update(outpBillItems);
			session.Flush();

			// 1 is returned whenever Update and Flush do not throw.
			nResult = 1;
			
			return nResult;
		}

		/// <summary>
		/// 通过dele语句删除记录
		/// </summary>
		/// <param name="strQry">dele语句</param>
		/// <returns>返回删除的记录数</returns>
		public int Del(string strQry)
		{
			int nResult = 0;
			// ISession.Delete with a string treats it as an HQL query, loads the objects it
			// selects and deletes each one, returning how many there were; strQry must be a
			// selecting query such as a from clause with a where condition, not a SQL DELETE
			// statement.
			nResult = session.Delete(strQry);
			session.Flush();

			return nResult;
		}
		/// <summary>
		/// 通过hql查询门诊流水账
		/// </summary>
		/// <param name="strHql">hql语句</param>
		/// <param name="clsListOutpBillItem">门诊流水账列表</param>
		/// <returns>查询失败返回0,返回列表长度</returns>
		public int Load(string strHql,ref IHDTBDOutpBillItemsList clsListOutpBillItem)
		{
			int nResult = 0;
			IQuery query = session.CreateQuery(strHql);
			IList<OutpBillItems> colllstOutpBillItem = query.List<OutpBillItems>();
			// The ref argument is replaced with a new list, so anything the caller passed in is
			// discarded and an empty result leaves an empty, non-null list.
			clsListOutpBillItem = new IHDTBDOutpBillItemsList();
			IHDTBDOutpBillItems clsOutpBillItem;
			foreach (OutpBillItems outpbillitem in colllstOutpBillItem)
			{
				clsOutpBillItem = new IHDTBDOutpBillItems();
				// Amounts convert from decimal back to double, which can lose precision in the
				// last digits.
				clsOutpBillItem.dAmount = (double?)outpbillitem.Amount;
				clsOutpBillItem.dCharge = (double?)outpbillitem.Charges;
				clsOutpBillItem.dCost = (double?)outpbillitem.Costs;
				clsOutpBillItem.dPurchasePrice = (double?)outpbillitem.PurchasePrice;
				clsOutpBillItem.dSpecialCharge = (double?)outpbillitem.SpecialCharges;
				clsOutpBillItem.dtVisitDate = outpbillitem.Id.VisitDate;
				// The key numbers are cast to int? and a null key part becomes 0; a row with no
				// ItemNo yields nItemNO = 0.
				clsOutpBillItem.nItemNO = (int?)outpbillitem.Id.ItemNo ?? 0;
				clsOutpBillItem.nVisitNO = (int?)outpbillitem.Id.VisitNo ?? 0;
				clsOutpBillItem.strClassOnRcpt = outpbillitem.ClassOnRcpt;
				clsOutpBillItem.strItemClass = outpbillitem.ItemClass;
				clsOutpBillItem.strItemCode = outpbillitem.ItemCode;
				clsOutpBillItem.strItemName = outpbillitem.ItemName;
				clsOutpBillItem.strItemSpec = outpbillitem.ItemSpec;
				clsOutpBillItem.strMinusFlag = outpbillitem.MinusFlag;
				clsOutpBillItem.strPerformedBy = outpbillitem.PerformedBy;
				clsOutpBillItem.strRcptNo = outpbillitem.RcptNo;
				clsOutpBillItem.strUnit = outpbillitem.Units;
				clsListOutpBillItem.Add(clsOutpBillItem);
			}
			nResult = clsListOutpBillItem.Count;
			return nResult;
		}

		/// <summary>
		/// 通过hql查询门诊项目费用
		/// </summary>
		/// <param name="strHql">hql语句</param>
		/// <param name="clsChargeList">门诊项目费用列表</param>
		/// <returns>查询失败返回0,返回列表长度</returns>
		public int GetItemCosts(string strHql, ref IHDTBDOutpPriceInfoList clsChargeList)
		{
			int nResult = 0;
			IQuery query = session.CreateQuery(strHql);
			IList<OutpPriceInfo> collctOutpPriceInfo = query.List<OutpPriceInfo>();
			// As in Load, the caller's list is replaced before mapping; item code, class, spec and
			// units come from the composite key of OutpPriceInfo, while price, performer and
			// receipt class are plain properties.
			clsChargeList = new IHDTBDOutpPriceInfoList();
			IHDTBDOutpPriceInfo clsOutpPriceInfo;
			foreach (OutpPriceInfo outpriceinfo in collctOutpPriceInfo)
			{
				clsOutpPriceInfo = new IHDTBDOutpPriceInfo();
				clsOutpPriceInfo.strItemSpec = outpriceinfo.Id.ItemSpec;
				clsOutpPriceInfo.strUnits = outpriceinfo.Id.Units;
				clsOutpPriceInfo.dPrice = outpriceinfo.Price;
				clsOutpPriceInfo.strPerformanceBy = outpriceinfo.PerformanceBy;
				clsOutpPriceInfo.chClassOnOutpRcpt = outpriceinfo.ClassOnOutpRcpt;
				clsOutpPriceInfo.strItemCode = outpriceinfo.Id.ItemCode;
				clsOutpPriceInfo.chItemClass = outpriceinfo.Id.ItemClass;
				clsChargeList.Add(clsOutpPriceInfo);
			}
			nResult = clsChargeList.Count;
			return nResult;
		}

		/// <summary>
		/// 查询项目最大序号
		/// </summary>
		/// <param name="strHql">hql语句</param>
		/// <param name="nItemCode">最大序号</param>
		/// <returns>查询失败返回0,查询成功返回1</returns>
		public int GetMaxItemCode(string strHql, ref int nItemCode)
		{
			int nResult = 0;
			// Reset first, so nItemCode reads 0 whenever the method returns 0.
			nItemCode = 0;
			IQuery query = session.CreateQuery(strHql);
			System.Collections.IList colletc = query.List();
			if (colletc.Count == 0)
			{
				return nResult;
			}
			else
			{
				// The query runs a second time here: List only decided that a row exists, and
				// UniqueResult must find exactly one row holding a non-null Int32, since the
				// unboxing cast accepts nothing else; a max over an int property returning 42 sets
				// nItemCode to 42 and returns 1.
				nItemCode = (int)query.UniqueResult();
				nResult = 1;
			}
			return nResult;
		}

		/// <summary>
		/// 获取病人上次就诊时间
		/// </summary>
		/// <param name="strHql">hql语句</param>
		/// <param name="nVisitNo">门诊次数</param>
		/// <param name="dtVisitDate">就诊时间</param>
		/// <returns>返回1/返回0</returns>
		public int GetClinicIndexAndTime(string strHql, ref int nVisitNo, ref DateTime dtVisitDate)
		{
			int nResult = 0;
			IQuery query = session.CreateQuery(strHql);
			IList<OutpDoctorAssistant> collocts = query.List<OutpDoctorAssistant>();
			// With no rows, the ref arguments keep whatever the caller passed in and 0 is
			// returned.
			if (collocts.Count == 0)
			{
				return nResult;
			}
			else
			{
				// Every row overwrites both outputs, so the last row wins and the query's ordering
				// decides which visit is reported; for rows with visit numbers 1, 2, 3 in that
				// order, nVisitNo ends as 3. VisitNo.Value and the DateTime cast need both values
				// present.
				foreach (OutpDoctorAssistant collect in collocts)
				{
					nVisitNo = (int)collect.VisitNo.Value;
					dtVisitDate = (DateTime)collect.VisitDate;

				}
				nResult = 1;
			}
			return nResult;
		}

		/// <summary>
		/// 保存门诊处方附加信息
		/// </summary>
		/// <param name="clsClinicOrder">门诊处方附加信息集合</param>
		/// <returns>保存成功返回1</returns>
		public int SaveClinicOrderInfo(IHDTBDOutpOrderDescList clsClinicOrder)
		{
			int nResult = 0;
			// Each description is keyed by visit date and visit number only and is flushed as it
			// is saved; the method returns 1 even for an empty collection, since it does not count
			// items.
			foreach(IHDTBDOutpOrderDesc clinicOrder in clsClinicOrder)
			{
				OutpOrderDesc clinicOrderInfo = new OutpOrderDesc
				{
					Id = new OutpOrderDescId
					               	{
					               		VisitDate = clinicOrder.dtVisitDate,
					               		VisitNo = clinicOrder.nVisitNO
					               	},
				   PatientId = clinicOrder.strPatientID,
			       OrderedByDept = clinicOrder.strOrderedByDept,   
			       OrderedByDoctor = clinicOrder.strOrderedByDoctor,
			       RcptNo = clinicOrder.strRcptNo,
				   PrescIndicator = clinicOrder.nPrescIndicator,
				   OutpId = clinicOrder.nOutpID
				};
				session.Save(clinicOrderInfo);
				session.Flush();
			}
			nResult = 1;
			return nResult;
		}

		/// <summary>
		/// 保存患者门诊医嘱信息到临时信息表
		/// </summary>
		/// <param name="clsOutpDoctorAssistant">门诊医嘱信息</param>
		/// <returns>成功返回1</returns>
		public int SaveOutpDoctorAssistant(OutpDoctorAssistant clsOutpDoctorAssistant)
		{
			// Only PatientId inside IdX is checked; apart from that the entity is saved exactly as
			// the caller built it.
			if (clsOutpDoctorAssistant.IdX.PatientId == null)
			{
				throw new CIHDDBInvalidParamExp("clsClinicOrder.PatientId");
			}
			int nResult = 0;
			session.Save(clsOutpDoctorAssistant);
			session.Flush();
			nResult = 1;
			return nResult;
		}

		/// <summary>
		/// 保存患者门诊附加信息到临时信息表
		/// </summary>
		/// <param name="clsOutpOrderDescTemp">门诊附加信息</param>
		/// <returns>成功返回1</returns>
		public int SaveOutpOrderDescTemp(OutpOrderDesc clsOutpOrderDescTemp)
		{
			int nResult = 0;
			// The entity arrives already built, so no field mapping takes place and Save makes the
			// caller's own object the one the session tracks.
			session.Save(clsOutpOrderDescTemp);
			session.Flush();
			nResult = 1;
			return nResult;
		}

		/// <summary>
		/// 保存患者门诊流水帐到临时信息表
		/// </summary>
		/// <param name="clsOutpBillItemsTemp">门诊流水帐列表</param>
		/// <returns>成功返回1</returns>
		public int SaveOutpBillItemsTemp(IHDTBDOutpBillItemsList clsOutpBillItemsTemp)
		{
			int nResult = 0;
			foreach(IHDTBDOutpBillItems outpBillItemTemp in clsOutpBillItemsTemp)
			{
				// Unlike SaveList, this mapping leaves RcptNo, SpecialCharges, PurchasePrice and
				// MinusFlag unset, so they keep the defaults of OutpBillItems; the return is 1
				// whatever the item count.
				OutpBillItems outpbilltemp = new OutpBillItems
				{
					Id = new OutpBillItemsId
					               	{
					               		VisitDate = outpBillItemTemp.dtVisitDate,
					               		VisitNo = outpBillItemTemp.nVisitNO,
					               		ItemNo = outpBillItemTemp.nItemNO,
									},
					ItemClass = outpBillItemTemp.strItemClass,
					ClassOnRcpt = outpBillItemTemp.strClassOnRcpt,
					ItemCode = outpBillItemTemp.strItemCode,
					ItemName = outpBillItemTemp.strItemName,
					ItemSpec = outpBillItemTemp.strItemSpec,
					Amount = (decimal?)outpBillItemTemp.dAmount,
					Units = outpBillItemTemp.strUnit,
					PerformedBy = outpBillItemTemp.strPerformedBy,
					Costs = (decimal?)outpBillItemTemp.dCost,
					Charges = (decimal?)outpBillItemTemp.dCharge
				};

				session.Save(outpbilltemp);
				session.Flush();
			}
			nResult = 1;
			return nResult;
		}
		/// <summary>
		/// 获取患者门诊流水账信息
		/// </summary>
		/// <param name="strHql">hql语句</param>
		/// <param name="clsOutpBillItemList">门诊流水账列表</param>
		/// <returns>失败返回0;成功返回列表长度</returns>
		public int GetOutBillItemsTemp(string strHql,ref IHDTBDOutpBillItemsList clsOutpBillItemList)
		{
			int nResult = 0;
			IQuery query = session.CreateQuery(strHql);
			IList<OutpBillItems> collects = query.List<OutpBillItems>();
			// With no rows, the caller's list is left as passed in rather than replaced with an
			// empty one as Load does, so a list handed in survives a 0 result.
			if (collects.Count == 0)
			{
				return nResult;
			}
			else
			{
				clsOutpBillItemList = new IHDTBDOutpBillItemsList();
				IHDTBDOutpBillItems outpBillItemsBus;
				foreach (OutpBillItems outpbillItems in collects)
				{
					outpBillItemsBus = new IHDTBDOutpBillItems();
					// These int and DateTime casts have no fallback like the ?? 0 in Load, so
					// where a key part can be null, a null throws here. Only the fields that
					// SaveOutpBillItemsTemp writes are copied back.
					outpBillItemsBus.nItemNO = (int)outpbillItems.Id.ItemNo;
					outpBillItemsBus.nVisitNO = (int)outpbillItems.Id.VisitNo;
					outpBillItemsBus.dtVisitDate = (DateTime)outpbillItems.Id.VisitDate;
					outpBillItemsBus.strItemClass = outpbillItems.ItemClass;
					outpBillItemsBus.strClassOnRcpt = outpbillItems.ClassOnRcpt;
					outpBillItemsBus.strItemCode = outpbillItems.ItemCode;
					outpBillItemsBus.strItemName = outpbillItems.ItemName;
					outpBillItemsBus.strItemSpec = outpbillItems.ItemSpec;
					outpBillItemsBus.dAmount = (double?)outpbillItems.Amount;
					outpBillItemsBus.strUnit = outpbillItems.Units;
					outpBillItemsBus.strPerformedBy = outpbillItems.PerformedBy;
					outpBillItemsBus.dCost = (double?)outpbillItems.Costs;
					outpBillItemsBus.dCharge = (double?)outpbillItems.Charges;
					clsOutpBillItemList.Add(outpBillItemsBus);
				}
				nResult = clsOutpBillItemList.Count;
			}
			return nResult;

		}
	
	}
}
