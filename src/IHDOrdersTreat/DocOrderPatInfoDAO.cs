/*
 * Runs a caller-built native SQL query through the NHibernate session inherited from BaseDAO and
 * turns each returned row into an IHDDocOrderPatInfo. The row's columns fill the bed, doctor-order
 * and patient-basic parts strictly by position, so the SELECT's column order is the contract
 * between the query text and this mapping. Every column passes through a DataTransactionMethod
 * converter picked for the target field's type, and three order fields are then turned into enum
 * values. Built objects are appended to a list the caller owns, and the row count is returned.
 * PatReminderRecValidate holds no fields or logic.
 */
using System.Collections;
using System.Collections.Generic;
using ModelMapping;
using EMRS.DataModel;
using NHibernate;

namespace DataDeal.IHDOrdersTreat
{
	/// <summary>
	/// Declares only a parameterless constructor with an empty body, so an instance carries no
	/// state.
	/// </summary>
	public class PatReminderRecValidate
	{
		public PatReminderRecValidate()
		{ }
	}
	public class DocOrderPatInfoDAO : BaseDAO
	{
		/// <summary>
		/// The session is handed to BaseDAO, and the method below reads it through the inherited
		/// session member.
		/// </summary>
		public DocOrderPatInfoDAO(ISession session)
			: base(session)
		{

		} 
		/// <summary>
		/// Despite the parameter name, the text runs as native SQL through CreateSQLQuery, so it
		/// must use database table and column names. Results are appended to clsListDocOrderPatInfo
		/// without clearing or replacing it, so the caller must pass a non-null list; a list
		/// already holding 3 items and a query returning 2 rows ends with 5 items while the method
		/// returns 2.
		/// </summary>
		public int SearchInHospitalDoctorOrderList(string strHql,ref IHDDocOrderPatInfoList clsListDocOrderPatInfo)
		{
			int nResult = 0;
			IList colDocOrderPatInfoList = session.CreateSQLQuery(strHql).List();
			// A null result yields 0 and leaves the list unchanged.
			if (colDocOrderPatInfoList == null)
			{
				return nResult;
			}

			IHDDocOrderPatInfo clsDocOrderPatInfo;
			// Each row is cast to IList, which holds for multi-column rows that come back as
			// object arrays; the query must select at least 62 columns (indexes 0 to 61), since a
			// shorter row makes the indexer throw.
			foreach (IList ilDocOrderPatInfo in colDocOrderPatInfoList)
			{
				// A fresh object is needed per row because each one is added to the list by
				// reference; its nested clsBedInfo, clsDocOrder and clsPatBasicInfo parts are
				// written to directly, so the constructor must create them.
				clsDocOrderPatInfo = new IHDDocOrderPatInfo();
				// Columns 0 to 8 fill the bed part: approval type, sex type and status as single
				// characters, bed number as an integer, then class, label, department, room and
				// ward as strings.
				clsDocOrderPatInfo.clsBedInfo.chBedApprovedType = DataTransactionMethod.GetCharValue(ilDocOrderPatInfo[0]);
				clsDocOrderPatInfo.clsBedInfo.chBedSexType = DataTransactionMethod.GetCharValue(ilDocOrderPatInfo[1]);
				clsDocOrderPatInfo.clsBedInfo.chBedStatus = DataTransactionMethod.GetCharValue(ilDocOrderPatInfo[2]);
				clsDocOrderPatInfo.clsBedInfo.nBedNo = DataTransactionMethod.GetIntValue(ilDocOrderPatInfo[3]);
				clsDocOrderPatInfo.clsBedInfo.strBedClass = DataTransactionMethod.GetStrValue(ilDocOrderPatInfo[4]);
				clsDocOrderPatInfo.clsBedInfo.strBedLabel = DataTransactionMethod.GetStrValue(ilDocOrderPatInfo[5]);
				clsDocOrderPatInfo.clsBedInfo.strDeptCode = DataTransactionMethod.GetStrValue(ilDocOrderPatInfo[6]);
				clsDocOrderPatInfo.clsBedInfo.strRoomNo = DataTransactionMethod.GetStrValue(ilDocOrderPatInfo[7]);
				clsDocOrderPatInfo.clsBedInfo.strWardCode = DataTransactionMethod.GetStrValue(ilDocOrderPatInfo[8]);
				// Columns 9 to 39 fill the order part; column 61, read last, also belongs to it.
				clsDocOrderPatInfo.clsDocOrder.nOrderNo = DataTransactionMethod.GetIntValue(ilDocOrderPatInfo[9]);
				clsDocOrderPatInfo.clsDocOrder.nOrderSubNo = DataTransactionMethod.GetIntValue(ilDocOrderPatInfo[10]);
				clsDocOrderPatInfo.clsDocOrder.nStartStopIndicator = DataTransactionMethod.GetIntValue(ilDocOrderPatInfo[11]);
				clsDocOrderPatInfo.clsDocOrder.dtStartDateTime = DataTransactionMethod.GetDateTimeValue(ilDocOrderPatInfo[12]);
				// The repeat indicator is read as an integer before enum conversion, while order
				// class (column 14) and order status (column 30) are read as characters, so each
				// enum type is matched from a different kind of raw value.
				clsDocOrderPatInfo.clsDocOrder.eRepeatIndicator = (IHDEnumOrderRepeatIndicator?)DataTransactionMethod.GetEnumValue<IHDEnumOrderRepeatIndicator>(DataTransactionMethod.GetIntValue(ilDocOrderPatInfo[13]));
				clsDocOrderPatInfo.clsDocOrder.eOrderClass = (IHDEnumOrderClass?)DataTransactionMethod.GetEnumValue<IHDEnumOrderClass>(DataTransactionMethod.GetCharValue(ilDocOrderPatInfo[14]));
				clsDocOrderPatInfo.clsDocOrder.strOrderText = DataTransactionMethod.GetStrValue(ilDocOrderPatInfo[15]);
				clsDocOrderPatInfo.clsDocOrder.strOrderCode = DataTransactionMethod.GetStrValue(ilDocOrderPatInfo[16]);
				clsDocOrderPatInfo.clsDocOrder.dDosage = DataTransactionMethod.GetDoubleValue(ilDocOrderPatInfo[17]);
				clsDocOrderPatInfo.clsDocOrder.strDosageUnits = DataTransactionMethod.GetStrValue(ilDocOrderPatInfo[18]);
				clsDocOrderPatInfo.clsDocOrder.strAdministration = DataTransactionMethod.GetStrValue(ilDocOrderPatInfo[19]);
				clsDocOrderPatInfo.clsDocOrder.nDuration = DataTransactionMethod.GetIntValue(ilDocOrderPatInfo[20]);
				clsDocOrderPatInfo.clsDocOrder.strDurationUnits = DataTransactionMethod.GetStrValue(ilDocOrderPatInfo[21]);
				clsDocOrderPatInfo.clsDocOrder.strFrequency = DataTransactionMethod.GetStrValue(ilDocOrderPatInfo[22]);
				clsDocOrderPatInfo.clsDocOrder.nFreqCounter = DataTransactionMethod.GetIntValue(ilDocOrderPatInfo[23]);
				clsDocOrderPatInfo.clsDocOrder.nFreqInterval = DataTransactionMethod.GetIntValue(ilDocOrderPatInfo[24]);
				clsDocOrderPatInfo.clsDocOrder.strFreqIntervalUnit = DataTransactionMethod.GetStrValue(ilDocOrderPatInfo[25]);
				clsDocOrderPatInfo.clsDocOrder.strFreqDetail = DataTransactionMethod.GetStrValue(ilDocOrderPatInfo[26]);
				clsDocOrderPatInfo.clsDocOrder.strOrderingDept = DataTransactionMethod.GetStrValue(ilDocOrderPatInfo[27]);
				clsDocOrderPatInfo.clsDocOrder.strDoctor = DataTransactionMethod.GetStrValue(ilDocOrderPatInfo[28]);
				clsDocOrderPatInfo.clsDocOrder.strNurse = DataTransactionMethod.GetStrValue(ilDocOrderPatInfo[29]);
				clsDocOrderPatInfo.clsDocOrder.eOrderStatus = (IHDEnumOrderStatus?)DataTransactionMethod.GetEnumValue<IHDEnumOrderStatus>(DataTransactionMethod.GetCharValue(ilDocOrderPatInfo[30]));
				clsDocOrderPatInfo.clsDocOrder.dtEnterDateTime = DataTransactionMethod.GetDateTimeValue(ilDocOrderPatInfo[31]);
				clsDocOrderPatInfo.clsDocOrder.dtProcessingDateTime = DataTransactionMethod.GetDateTimeValue(ilDocOrderPatInfo[32]);
				clsDocOrderPatInfo.clsDocOrder.nDrugBillingAttr = DataTransactionMethod.GetIntValue(ilDocOrderPatInfo[33]);
				clsDocOrderPatInfo.clsDocOrder.nBillingAttr = DataTransactionMethod.GetIntValue(ilDocOrderPatInfo[34]);
				clsDocOrderPatInfo.clsDocOrder.nOrderPrintIndicator = DataTransactionMethod.GetIntValue(ilDocOrderPatInfo[35]);
				clsDocOrderPatInfo.clsDocOrder.nRelatedOrderNo = DataTransactionMethod.GetIntValue(ilDocOrderPatInfo[36]);
				clsDocOrderPatInfo.clsDocOrder.nRelatedOrderSubNo = DataTransactionMethod.GetIntValue(ilDocOrderPatInfo[37]);
				// The patient ID is stored twice, here in the order part from column 38 and in the
				// patient part from column 53; nothing here checks that the two agree.
				clsDocOrderPatInfo.clsDocOrder.strPatientID = DataTransactionMethod.GetStrValue(ilDocOrderPatInfo[38]);
				clsDocOrderPatInfo.clsDocOrder.nVisitID = DataTransactionMethod.GetIntValue(ilDocOrderPatInfo[39]);
				// Columns 40 to 60 fill the patient-basic part with dates and strings, except the
				// sex code in column 60, which is read as a character.
				clsDocOrderPatInfo.clsPatBasicInfo.dtDateOfBirth = DataTransactionMethod.GetDateTimeValue(ilDocOrderPatInfo[40]);
				clsDocOrderPatInfo.clsPatBasicInfo.strBirthPlace = DataTransactionMethod.GetStrValue(ilDocOrderPatInfo[41]);
				clsDocOrderPatInfo.clsPatBasicInfo.strChargeType = DataTransactionMethod.GetStrValue(ilDocOrderPatInfo[42]);
				clsDocOrderPatInfo.clsPatBasicInfo.strPhoneNumberHome = DataTransactionMethod.GetStrValue(ilDocOrderPatInfo[43]);
				clsDocOrderPatInfo.clsPatBasicInfo.strIdentity = DataTransactionMethod.GetStrValue(ilDocOrderPatInfo[44]);
				clsDocOrderPatInfo.clsPatBasicInfo.strInpNo = DataTransactionMethod.GetStrValue(ilDocOrderPatInfo[45]);
				clsDocOrderPatInfo.clsPatBasicInfo.strMailingAddress = DataTransactionMethod.GetStrValue(ilDocOrderPatInfo[46]);
				clsDocOrderPatInfo.clsPatBasicInfo.strName = DataTransactionMethod.GetStrValue(ilDocOrderPatInfo[47]);
				clsDocOrderPatInfo.clsPatBasicInfo.strNamePhonetic = DataTransactionMethod.GetStrValue(ilDocOrderPatInfo[48]);
				clsDocOrderPatInfo.clsPatBasicInfo.strNation = DataTransactionMethod.GetStrValue(ilDocOrderPatInfo[49]);
				clsDocOrderPatInfo.clsPatBasicInfo.strNextOfKin = DataTransactionMethod.GetStrValue(ilDocOrderPatInfo[50]);
				clsDocOrderPatInfo.clsPatBasicInfo.strNextOfKinPhone = DataTransactionMethod.GetStrValue(ilDocOrderPatInfo[51]);
				clsDocOrderPatInfo.clsPatBasicInfo.strNextOfKinZipCode = DataTransactionMethod.GetStrValue(ilDocOrderPatInfo[52]);
				clsDocOrderPatInfo.clsPatBasicInfo.strPatientID = DataTransactionMethod.GetStrValue(ilDocOrderPatInfo[53]);
				clsDocOrderPatInfo.clsPatBasicInfo.strSex = DataTransactionMethod.GetStrValue(ilDocOrderPatInfo[54]);
				clsDocOrderPatInfo.clsPatBasicInfo.strZipCode = DataTransactionMethod.GetStrValue(ilDocOrderPatInfo[55]);
				clsDocOrderPatInfo.clsPatBasicInfo.strNationCode = DataTransactionMethod.GetStrValue(ilDocOrderPatInfo[56]);
				clsDocOrderPatInfo.clsPatBasicInfo.strPhoneNumberBusiness = DataTransactionMethod.GetStrValue(ilDocOrderPatInfo[57]);
				clsDocOrderPatInfo.clsPatBasicInfo.strUnitInContrName = DataTransactionMethod.GetStrValue(ilDocOrderPatInfo[58]);
				clsDocOrderPatInfo.clsPatBasicInfo.strCityzenShipName = DataTransactionMethod.GetStrValue(ilDocOrderPatInfo[59]);
				clsDocOrderPatInfo.clsPatBasicInfo.chSexCode = DataTransactionMethod.GetCharValue(ilDocOrderPatInfo[60]);
				// Inserting a column in the middle of the SELECT shifts every later index here, so
				// a new column belongs after column 61.
				clsDocOrderPatInfo.clsDocOrder.strOrderTypeName = DataTransactionMethod.GetStrValue(ilDocOrderPatInfo[61]);
				clsListDocOrderPatInfo.Add(clsDocOrderPatInfo);
			}
			// The count is the number of rows returned, which equals the items this call appended,
			// not the list's total length.
			nResult = colDocOrderPatInfoList.Count;
			return nResult;
		}
	}
}
