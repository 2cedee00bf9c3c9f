/*
 * Declares one small generic interface per dictionary table. Each interface runs a lookup from
 * query text, returns an int and hands its data back through a ref argument. A caller builds the
 * query, passes it with an already assigned variable, and reads that variable after the call. The
 * interfaces hold no state and need no call order among themselves. Where an interface has several
 * Load overloads, the type of the ref variable picks the one that runs, because a ref argument
 * must have exactly its parameter's type.
 */
using EMRS.DataModel;
using System.Collections.Generic;
using NHibernate;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// Loads the drug administration dictionary.
    /// </summary>
    public interface IAdministrationDict<T>
    {
        /// <summary>
        /// The list is passed by ref, so the caller's variable must be assigned before the call,
        /// even if only to null. After the call it may point to a different instance from the one
        /// passed in.
        /// </summary>
        int Load(string strHql, ref IHDDrugAdminList clsListDrugAdmin);
    }

    /// <summary>
    /// Loads the anaesthesia dictionary.
    /// </summary>
    public interface IAnaesthesiaDict<T>
    {
        int Load(string strHql, ref IHDAnaesthesiaList clsListAnaesthesia);
    }

    /// <summary>
    /// Writes one area name into the ref string.
    /// </summary>
    public interface IAreaDict<T>
    {
        /// <summary>
        /// With ref, the variable keeps whatever it held before the call unless the implementation
        /// assigns it, so a caller should not treat its old value as a fresh result.
        /// </summary>
        int Load(string strHql, ref string strAreaName);
    }

    /// <summary>
    /// Loads bed approved types.
    /// </summary>
    public interface IBedApprovedTypeDict<T>
    {
        int Load(string strHql, ref IHDBedApprovedTypeList clsListBedApproveType);
    }

    /// <summary>
    /// Loads bed classes.
    /// </summary>
    public interface IBedClassDict<T>
    {
        int Load(string strHql, ref IHDBedClassList clsListBedClass);
    }

    /// <summary>
    /// Loads bed types.
    /// </summary>
    public interface IBedTypeDict<T>
    {
        int Load(string strHql, ref IHDBedTypeList clsListBedType);
    }

    /// <summary>
    /// Loads bill item classes.
    /// </summary>
    public interface IBillItemClassDict<T>
    {
        int Load(string strHql, ref IHDBillItemClassDictInfoList clsListBillItemClassDictInfo);
    }

    /// <summary>
    /// Loads bill units.
    /// </summary>
    public interface IBillUnitsDict<T>
    {
        int Load(string strHql, ref IHBillUnitsList clsListBillUnits);
    }

    /// <summary>
    /// Loads blood components.
    /// </summary>
    public interface IBloodComponent<T>
    {
        /// <summary>
        /// Only the list comes back through the ref argument, and the int return is a separate
        /// value from it.
        /// </summary>
        int Load(string strHql, ref IHDBloodComponentList clsListBloodComponent);
    }

    /// <summary>
    /// Loads blood types.
    /// </summary>
    public interface IBloodTypeDict<T>
    {
        int Load(string strHql, ref IHDBloodTypeList clsListBloodType);
    }

    /// <summary>
    /// Hospital code to medical insurance code mapping, as a list or as entities.
    /// </summary>
    public interface IBzdmVsYbdm<T>
    {
        int Load(string strHql, ref IHDBZDMVSYBDMList clsListBZDMVSYBDM);

        /// <summary>
        /// Get returns its rows directly as IList&lt;T&gt; instead of through a ref argument, so
        /// here T sets the element type the caller receives.
        /// </summary>
        IList<T> Get(string strQry);
    }

    /// <summary>
    /// Charge type dictionary access, with the visit number sequence.
    /// </summary>
    public interface IChargeTypeDict<T>
    {
        int Load(string strHql, ref IHDChargeTypeList clsListChargeType);

        /// <summary>
        /// The number comes back in nVisitNo. The int return is a separate value, not the visit
        /// number.
        /// </summary>
        int FetchVisitNo(string strHql, ref int nVisitNo);

        int GetChargeTypeByName(string strHql, ref int nChargeType);

        /// <summary>
        /// This overload differs from the list form of Load only in its ref type. Passing a char
        /// variable binds here, and passing an IHDChargeTypeList variable binds the list form.
        /// </summary>
        int Load(string strHql, ref char chCheckDrug);
    }

    /// <summary>
    /// Clinic item dictionary lookups, chosen by the ref argument type.
    /// </summary>
    public interface IClinicItemDict<T>
    {
        /// <summary>
        /// A ref argument needs an identical type, so only an int variable binds this overload. A
        /// long or short variable will not compile against it.
        /// </summary>
        int Load(string strHql, ref int nBillingByOrder);

        int Load(string strHql, ref string strItemDATAWIN);
    }

    /// <summary>
    /// Loads clinic items against their charge items.
    /// </summary>
    public interface IClinicVsCharge<T>
    {
        int Load(string strHql, ref IHDRISClinicVSChargeList clsListRISClinicVSCharge);
    }

    /// <summary>
    /// Loads delivery ranks.
    /// </summary>
    public interface IDeliverRankDict<T>
    {
        int Load(string strHql, ref IHDDeliverRankInfoList clsListDeliverRankInfo);
    }

    /// <summary>
    /// Department dictionary access, as a list or as one department code.
    /// </summary>
    public interface IDeptDict<T>
    {
        int Load(string strHql, ref IHDDeptInfoList clsListDeptInfo);

        /// <summary>
        /// This overload returns a single department code instead of a list. Passing a string
        /// variable selects it.
        /// </summary>
        int Load(string strHql, ref string strDeptCode);
    }

    /// <summary>
    /// Loads diagnosis correspondences.
    /// </summary>
    public interface IDiagCorrDict<T>
    {
        int Load(string strHql, ref IHDDiagCorrList clsListDiagCorr);
    }

    /// <summary>
    /// Returns old diagnosis codes as plain strings.
    /// </summary>
    public interface IDiagnosisCodeCompare<T>
    {
        /// <summary>
        /// A null list variable counts as assigned for the ref argument, so the call compiles with
        /// null. The implementation then has to supply the instance.
        /// </summary>
        int Load(string strHql, ref List<string> strListOldCode);
    }

    /// <summary>
    /// Diagnosis dictionary lookups: one code, or a list of strings.
    /// </summary>
    public interface IDiagnosisDict<T>
    {
        int Load(string strHql, ref string strDiagnosisCode);

        /// <summary>
        /// Passing a List&lt;string&gt; variable selects this overload, and passing a string
        /// variable selects the single-code form above it.
        /// </summary>
        int Load(string strHql, ref List<string> strInfectIndicatorList);
    }

    /// <summary>
    /// Loads diagnosis types.
    /// </summary>
    public interface IDiagnosisTypeDict<T>
    {
        int Load(string strHql, ref IHDDiagnosisTypeList clsListDiagnosisType);
    }

    /// <summary>
    /// Fills the discharge-type list named by the ref argument from the caller's query text.
    /// </summary>
    public interface IDischargeDispositionDict<T>
    {
        int Load(string strHql,
                 ref IHDDischargeTypeList clsListDischargeType);
    }

    public interface IDosageUnitsDict<T>
    {
        int Load(string strHql,
                 ref IHDDosageUnitList clsListDosageUnit);

        /// <summary>
        /// Passing a single IHDDosageUnit variable selects this one-item overload instead of the
        /// list form.
        /// </summary>
        int Load(string strHql,
            ref IHDDosageUnit clsDosageUnit);

        /// <summary>
        /// GetDosageUnit has the same parameter types as the list Load, so it could not be declared
        /// as another Load overload. The caller must choose it by name.
        /// </summary>
        int GetDosageUnit(string strHql,
            ref IHDDosageUnitList clsListDosageUnit);
    }

    public interface IDrugNameDict<T>
    {
        int Load(string strHql,
                 ref char chYBApplyFlag);
    }

    public interface IDrugStorageDept<T>
    {
        /// <summary>
        /// Passing an IHDDrugStorage variable selects this single-record overload, and an
        /// IHDDrugStorageDeptList variable selects the list overload below.
        /// </summary>
        int Load(string strHql,
                ref IHDDrugStorage clsDrugStorageDept);

        int Load(string strHql,
                 ref IHDDrugStorageDeptList clsListDrugStorageDept);
    }

    public interface IHealDict<T>
    {
        int Load(string strHql,
                 ref IHDHealList clsListHeal);
    }

    /// <summary>
    /// Has the same signature as the int overload of IClinicItemDict.Load, but as its own interface
    /// it can be implemented on its own.
    /// </summary>
    public interface IIHDBillingByOrder<T>
    {
        int Load(string strHql, ref int nBillingByOrder);

    }

    public interface IIHDDeptInfo<T>
    {
        int Load(string strHql,
                ref IHDDeptInfoList clsListDeptInfo);
    }

    public interface IIHDDictConfig<T>
    {
        /// <summary>
        /// Both members take the config by ref, so one IHDCodeConfig variable can be passed to Load
        /// and then to GetDictInfoByTableName.
        /// </summary>
        int Load(string strHql, ref IHDCodeConfig clsDictConfig);

        /// <summary>
        /// Runs the given native SQL and appends the items it finds to the config's item list.
        /// </summary>
        int GetDictInfoByTableName(string strSql, ref IHDCodeConfig clsDictConfig);
    }

    public interface IIHDListDrugSpec<T>
    {
        int Load(string strHql,
                ref List<string> strListDrugSpec);
    }

    public interface IIHDListICD<T>
    {
        int Load(string strHql,
                 ref IHDICDList clsListICD);
    }

    public interface IIHDRISCurrentPrice<T>
    {
        int Load(string strHql,
                 ref IHDRISCurrentPriceList clsListRISCurrentPrice);
    }


    public interface IIdentityDict<T>
    {
        int Load(string strHql,
                 ref IHDIdentityList clsListIdentity);
    }

    public interface IInpRcptFeeDict<T>
    {
        int Load(string strHql,
                 ref IHDInpRcptFeeList clsListInpRcptFee);
    }

    public interface IIsolationIndicatorDict<T>
    {
        int Load(string strHql,
                 ref IHDIsolationIndicatorList clsListIsolationIndicator);
    }

    public interface IMediaDict<T>
    {
        int Load(string strHql,
                 ref IHDMediaInfoList clsListMediaInfo);

        /// <summary>
        /// Passing a single IHDMediaInfo variable selects this overload, and an IHDMediaInfoList
        /// variable selects the list form.
        /// </summary>
        int Load(string strHql,
            ref IHDMediaInfo clsMediaInfo);
    }

    public interface IMediaTypeDict<T>
    {
        int Load(string strHql,
                 ref IHDMediaTypeList clsListMediaType);
    }

    public interface IMedicalPayWayDict<T>
    {
        int Load(string strHql,
                 ref IHDMedicalPayWayList clsListMedicalPayWay);
    }

    public interface IMrQualityDict<T>
    {
        int Load(string strHql,
                 ref IHDMRQualityList clsListMRQuatity);
    }

    public interface IMrValueDict<T>
    {
        int Load(string strHql,
                 ref IHDMRValueList clsListMRValue);
    }

    public interface INurseRankDict<T>
    {
        int Load(string strHql,
                 ref IHDRankInfoList clsListRankInfo);
    }

    public interface INursingClassDict<T>
    {
        int Load(string strHql,
                ref IHDNursingClassList clsListNursingClass);
    }

    public interface IOfficialDrugCatalog<T>
    {
        /// <summary>
        /// The level comes back through nConLevel. The int return is a separate value.
        /// </summary>
        int Load(string strHql, ref int nConLevel);
    }

    public interface IOperationDict<T>
    {
        int Load(string strHql,
                 ref string strOperationCode);

        /// <summary>
        /// GetOpScaleByOpCode and GetOperationScaleByName share the (string, ref string) shape with
        /// Load. They therefore carry their own names, and the caller picks among the three by
        /// method name, not by argument type.
        /// </summary>
        int GetOpScaleByOpCode(string strHql,
                            ref string strOperationScale);

        int GetOperationScaleByName(string strHql,
                            ref string strOperationScale);
    }

    public interface IOperationResultStatusDict<T>
    {
        int Load(string strHql,
                 ref IHDOperationResultStatusList clsListOperationResultStatus);
    }

    public interface IOperationScaleDict<T>
    {
        int Load(string strHql,
                 ref IHDOperationScaleList clsListOperationScale);
    }

    public interface IOperationSchedule<T>
    {
        /// <summary>
        /// Gives the notes back as plain strings in the ref list, not as entity objects.
        /// </summary>
        int Load(string strHql,
                 ref List<string> strListNote);
    }

    public interface IOtherExamClassDict<T>
    {
        int Load(string strHql,
                 ref IHDOtherExamClassDictList clsListOtherExamClass);
    }

    public interface IPatAdmConditionDict<T>
    {
        int Load(string strHql,
                 ref IHDPatAdmConditionList clsListPatAdmCondition);
    }

    public interface IPatientClassDict<T>
    {
        int Load(string strHql,
                 ref IHDPatClassList clsListPatClass);
    }

    public interface IPatientStatusChgDict<T>
    {
        int Load(string strHql,
                 ref IHDPatStatusChgList clsListPatStatusChg);
    }

    public interface IPatientStatusDict<T>
    {
        int Load(string strHql,
                 ref IHDPatientStatusList clsListPatientStatus);
    }

    public interface IPerformFreqDict<T>
    {
        int Load(string strHql,
                 ref IHDPerformFreqList clsListPerformFreq);
    }

    public interface IPriceItemNameDict<T>
    {
        int Load(string strHql, ref string strInputCode);
    }

    public interface IPrintNotice<T>
    {
        int Load(string strHql,
                 ref string strNotice);
    }

    public interface IReckItemClassDict<T>
    {
        int Load(string strHql,
                ref IHDReckItemClassDictInfoList clsListReckItemClassDictInfo);
    }

    public interface ISexDict<T>
    {
        int Load(string strHql, ref IHDSexList clsListSex);
    }

    public interface ISyncflag<T>
    {
        /// <summary>
        /// The flag is handed back as an int through nEMRRISFlag.
        /// </summary>
        int Load(string strHql, ref int nEMRRISFlag);

        /// <summary>
        /// Takes only query text and has no ref output, so its int return is all it gives back.
        /// </summary>
        int STOPEMRRISFlag(string strHql);
    }

    public interface ITreatingResultDict<T>
    {
        int Load(string strHql,
                ref IHDTreatingResultList clsListTreatingResult);
    }

    public interface IWoundGradeDict<T>
    {
        int Load(string strHql,
               ref IHDWoundGradeList clsListWoundGrade);
    }
}
