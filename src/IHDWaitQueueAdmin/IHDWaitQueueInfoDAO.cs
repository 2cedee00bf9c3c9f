/*
 * Runs an HQL query supplied by the caller. Each result row must hold an OutpWaitQueue at index 0
 * and a ClinicMaster at index 1. It merges the two into one IHDWaitQueueInfo: queue position,
 * state and registration details come from the queue entry, and patient and visit details come
 * from the clinic record. The return value is the number of rows merged.
 */
using System.Collections.Generic;
using NHibernate;
using System.Collections;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDWaitQueueAdmin
{
	public class IHDWaitQueueInfoDAO : BaseDAO
	{
		public IHDWaitQueueInfoDAO(NHibernate.ISession session)
			: base(session)
		{

		}

		public int Load(string strHql, ref IHDWaitQueueInfoList clsListWaitQueueInfo)
		{ 
            int nRes = 0;
			IList list = session.CreateQuery(strHql).List();
			// Replaces the caller's list rather than adding to it.
			clsListWaitQueueInfo = new IHDWaitQueueInfoList();
			// Each row of a two-entity projection comes back as an object array, which implements
			// IList.
			foreach (IList ilistItem in list)
			{
				// as returns null when the type does not match, so a query with a different select
				// order fails with NullReferenceException on the field reads below.
				OutpWaitQueue outp = ilistItem[0] as OutpWaitQueue;
				ClinicMaster cm = ilistItem[1] as ClinicMaster;

				IHDWaitQueueInfo waitQueueInfo = new IHDWaitQueueInfo();
				waitQueueInfo.dtRegisterDate = outp.Id.RegisterDate;
				waitQueueInfo.dtVisitDate = cm.Id.VisitDate;
				waitQueueInfo.eState = (IHDEnumWaitQueueState?)DataTransactionMethod.GetEnumValue<IHDEnumWaitQueueState>(outp.State);
				// The decimal casts to int drop any fraction.
				waitQueueInfo.nQueueSequence = (int?)outp.Id.QueueSequence;
				waitQueueInfo.nVisitNO = (int?)cm.Id.VisitNo;
				waitQueueInfo.eWorkedIndicator = (IHDEnumWorkedIndicator?)DataTransactionMethod.GetEnumValue<IHDEnumWorkedIndicator>(outp.WorkedIndicator);
				waitQueueInfo.strClinicLabel = outp.ClinicLabel;
				waitQueueInfo.strClinicName = outp.ClinicName;
				waitQueueInfo.strClinicType = cm.ClinicType;
				waitQueueInfo.strCounselNO = outp.CounselNo;
				waitQueueInfo.strDoctor = outp.Doctor;
				waitQueueInfo.strName = cm.Name;
				waitQueueInfo.strPatientID = cm.Id.PatientId;
				waitQueueInfo.strQueueName = outp.Id.QueueName;
				waitQueueInfo.strRegisterDept = outp.Id.RegisterDept;
				waitQueueInfo.nSerialNO = cm.SerialNo.HasValue ? (int?)cm.SerialNo.Value : null;
				waitQueueInfo.strSex = cm.Sex;
				waitQueueInfo.nAge = cm.Age.HasValue ? (int?)cm.Age.Value : null;
				waitQueueInfo.strChargeType = cm.ChargeType;
				waitQueueInfo.strIdentity = cm.Identity;
				waitQueueInfo.strInsuranceType = cm.InsuranceType;
				waitQueueInfo.strReferalTag = outp.ReferalTag;

				clsListWaitQueueInfo.Add(waitQueueInfo);			

			}
			nRes = clsListWaitQueueInfo.Count;
			return nRes;
		}
	}
}
