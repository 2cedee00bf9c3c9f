/*
 * Declares contracts for medical-record and case-history work. Rule interfaces return an int and
 * pass their result out through a ref argument. Where a matching DAO interface exists, it returns
 * that same result type directly. For example, IInHospitalPatMRListRule.GetInHospitalPatMR and
 * IInHospitalPatMRListDAO.GetInHospitalPatMR take the same query object and differ only in how the
 * IHDMRInfoList reaches the caller. DAOs that extend IDAO<T> inherit dictionary-driven Load
 * together with Save, Update and Del for one mapped entity, and some add HQL updates or raw record
 * reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EMRS.DataModel;
using ModelMapping;
using NHibernate;
using NHibernate.Criterion;
using DataDeal.IHDCheckDeal.IDAO;

namespace DataDeal.IHDCaseHistory
{
    public interface IInHospitalPatMRListRule
    {
        int GetInHospitalPatMR(IHDInHospitalMRQry clsInHospitalMRQry,
                               ref IHDMRInfoList clsListMRInfo);
    }

    public interface IInHospitalPatMRListDAO
    {
        IHDMRInfoList GetInHospitalPatMR(IHDInHospitalMRQry clsInHospitalMRQry);
    }

    /// <summary>
    /// Adds a lookup by patient id and visit number on top of the inherited IDAO members. The Rule
    /// below takes the same two keys and hands the same list type back by ref.
    /// </summary>
    public interface IInfectDiagReportDAO : IDAO<InfectDiagReport>
    {
        IHDInfectDiagRepInfoList GetInfectDiagRepInfo(string strPatientID,
                                                      int nVisitId);
    }

    public interface IInfectDiagReportRule : IValidatenable<IInfectDiagReportValidater>
    {
        int GetInfectDiagRepInfo(string strPatientID,
                                 int nVisitId,
                                 ref IHDInfectDiagRepInfoList
                                     clsLisInfectDiagRepInfo);

        int UpdateInfectDiagRepInfo(IHDInfectDiagRepInfo clsInfectDiagRepInfo);

        int InsertInfectDiagRepInfo(IHDInfectDiagRepInfo clsInfectDiagRepInfo);
    }

    public interface IMedicalQcMsgDAO : IDAO<MedicalQcMsg>
    {
        /// <summary>
        /// Updates from a criteria dictionary instead of from an entity, and returns an int instead
        /// of the updated object that the inherited Update returns.
        /// </summary>
        int UpdateWithHql(Dictionary<string, object> hqlCriteria);
     
    }

    public interface IMedicalQcMsgRule : IValidatenable<IMedicalQcMsgValidater>
    {
        int UpdateMedicalQCMSG(IHDMedicalQCMSG clsMedicalQCMSG);
    }

    public interface IMrFileIndexInfoListRule
    {
        int GetMrFileIndexInfo(IHDMrFileIndexQry clsMrFileIndexQry,
                            ref IHDDBMrFileIndexList clsListMrFileIndex);
    }

    public interface IMrFileIndexInfoListDAO
    {
        IHDDBMrFileIndexList GetMrFileIndexInfo(IHDMrFileIndexQry clsMrFileIndexQry);
    }

    public interface IMrIndexDAO : IDAO<MrIndex>
    {
        int UpdateWithHql(Dictionary<string, object> hqlCriteria);
        /// <summary>
        /// Returns a non-generic IList, so each element arrives as object and has to be cast by the
        /// caller.
        /// </summary>
        IList GetRecord(string strHql);
    }

    public interface IMrIndexRule : IValidatenable<IMrIndexValidater>
    {
        /// <summary>
        /// The status comes back as Nullable, so it can be null. A caller must check HasValue
        /// before reading Value, because reading Value on null throws InvalidOperationException.
        /// </summary>
        int GetMRIndexStatus(string strPatientID,
                             int nVisitID,
                             ref Nullable<IHDEnumMRIndexStatus> eMRIndexStatus);

        /// <summary>
        /// Here the status is a plain, non-nullable enum, so every update carries a definite value
        /// along with the submitting doctor id.
        /// </summary>
        int UpdateMRIndexStatus(string strPatientId,
                                int nVisitId,
                                string strSubmitDoctorId,
                                IHDEnumMRIndexStatus eMRIndexStatus);

        int InsertMrIndex(IHDMRIndex clsMRIndex);
    }

    public interface IMrOnLineDAO : IDAO<MrOnLine>
    {
        int UpdateWithHql(Dictionary<string, object> hqlCriteria);
        /// <summary>
        /// This adds a Del that takes SQL text alongside the inherited Del(MrOnLine). A string
        /// argument selects this one, and an entity argument selects the inherited one.
        /// </summary>
        void Del(string strSQL);
        IList GetRecord(string strHql);
        
    }

    public interface IMrOnLineRule : IValidatenable<IMrOnLineValidater>
    {
        int DeleteMROnLine(string strPatientId,
                        int nVisitId,
                        string strRequestDoctorId);

        int GetMROnLineStatus(IHDMROnLineQry clsMROnLineQry,
                            ref IHDMROnLineList clsListMROnLine);

        int InsertMROnLine(IHDMROnLine clsMROnLine);

        int UpdateMROnLine(IHDMROnLine clsMROnLine,
                        string strDoctorID);
    }

    public interface INewInPatsListRule
    {
        int GetNewInPats(IHDNewInPatsQry clsNewInPatsQry,
                        ref IHDInPatBasicInfoList clsListInPatBasicInfo);
    }

    public interface INewInPatsListDAO
    {
        IHDInPatBasicInfoList GetNewInPats(IHDNewInPatsQry clsNewInPatsQry);
    }

    public interface IPatMRReportRule
    {
        int GetUnArrangedInHospitalPatMR(string strRequestDoctorID,
                                    ref IHDUnArrangedInHospitalPatMRList
                                        clsListUnArrangedInHospitalPatMR);
        int GetDischargedPatMR(string strRequestDoctorID,
                                ref IHDDischargedMRlist clsListDischargedMR);
    }

    public interface IPatMRReportDAO
    {
        IHDUnArrangedInHospitalPatMRList GetUnArrangedInHospitalPatMR(string strRequestDoctorID);
        IHDDischargedMRlist GetDischargedPatMR(string strRequestDoctorID);
    }

    /// <summary>
    /// T is IList here, so the inherited Save, Update and Del take and return an IList rather than
    /// one mapped entity.
    /// </summary>
    public interface IPatRecordListDAO : IDAO<IList>
    {
        int SearchPatRecordCount(IHDPatRecordQry clsPatRecQry);
        IHDPatRecordList SearchPatRecord(IHDPatRecordQry clsPatRecQry);

        /// <summary>
        /// The paged form takes the total record count as input and returns the page count through
        /// nPageCount. SearchPatRecordCount gives a count for the same query type, which the caller
        /// can pass in.
        /// </summary>
        IHDPatRecordList SearchPatRecord(int nPageIndex,
                   int nPageSize,
                   int nRecordCount,
                   ref int nPageCount,
                   IHDPatRecordQry clsPatRecQry);
    }

    public interface IPatRecordListRule
    {
        /// <summary>
        /// The Rule returns its count through nCount, while the DAO returns the count as its int
        /// result.
        /// </summary>
        int SearchPatRecordCount(IHDPatRecordQry clsPatRecQry, ref int nCount);
        int SearchPatRecord(IHDPatRecordQry clsPatRecQry, ref IHDPatRecordList clsListPatRecord);
        int SearchPatRecord(int nPageIndex,
                      int nPageSize,
                      int nRecordCount,
                      ref int nPageCount,
                      IHDPatRecordQry clsPatRecQry,
                      ref IHDPatRecordList clsListPatRecord);
    }

    public interface IStudyMRListRule
    {
        int GetStudyMR(IHDStudyMRQry clsStudyMRQry,
                        ref IHDBasicMRInfoList clsListBasicMRInfo);
    }
    public interface IStudyMRListDAO
    {
        IHDBasicMRInfoList GetStudyMR(IHDStudyMRQry clsStudyMRQry);
    }

    public interface ITransferringMRListRule
    {
        int GetTransferringMR(IHDTransferringMRQry clsTransferringMRQry,
                            ref IHDMRInfoList clsListMRInfo);
    }

    public interface ITransferringMRListDAO
    {
        IHDMRInfoList GetTransferringMR(IHDTransferringMRQry clsTransferringMRQry);
    }
}
