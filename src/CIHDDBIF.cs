/*
 * Declares the contracts callers use to reach the data layer. Most interfaces expose one read-only
 * property that returns a rules object, such as a dictionary, order list, exam appointment,
 * prescription, follow-up plan or doctor message rules class. A caller gets that object first and
 * then calls its query methods. Two interfaces declare only a method, and PrintNoticeRules and
 * ActSubclassDictRules implement them. ICIHDDBIFDicts mixes both forms.
 */
using NHibernate;
using EMRS.DataModel;
using DataDeal.ELVARELDictAdmin;
using DataDeal.IHDDiagTreatAdmin;
using DataDeal.IHDExamInfo;
using DataDeal.IHDEventIndex;
namespace DataDeal
{
  public interface IHDDictMediaTypeDictMedia
  {
    MediaTypeDictRules GetMediaTypeDictMediaRules { get; }
  }

  public interface IHDDictMedicalPayWayDictMedicalPayWay
  {
    MedicalPayWayDictRules GetMedicalPayWayDictMedicalPayWayRules { get; }
  }

  public interface IHDDictClinicSystemClassDictClinicSystemClass
  {
    ClinicSystemClassDictRules GetClinicSystemClassDictClinicSystemClassRules { get; }
  }

  public interface IHDTreatingResult1
  {
    TreatingResultDictRules GetTreatingResultRules { get; }
  }

  public interface IHDPatAdmCondition1
  {
    PatAdmConditionRules GetPatAdmConditionRules { get; }
  }

  public interface IHDIsolationIndicator1
  {
    IsolationIndicatorDictRules GetIsolationIndicatorRules { get; }
  }

  public interface IHDHeal1
  {
    HealRules GetHealRules { get; }
  }

  public interface IHDDischargeDisposition1
  {
    DischargeDispositionDictRules GetDischargeDispositionRules { get; }
  }

  public interface IHDDictBloodComponent
  {
    BloodComponentRules GetBloodComponentRules { get; }
  }

  public interface IHDDictPrintNotice
  {
    /// <summary>
    /// PrintNoticeRules implements this: both text arguments must pass its validator, and the
    /// notice content it finds is written into strNotice.
    /// </summary>
    int GetPrintNotice(string strItem, string strNoticeType,ref string strNotice);

  }

  public interface IHDVisitOrderOfOrders
  {
    IHDOrderListRules GetOrderListRules { get; }
  }

  public interface IHDDictOrderListFunction2
  {
    IHDOrderListRules GetOrderListFunctionRules { get; }
  }

  public interface IHDActSubClassInt
  {
    int GetActSubClassDict(ref IHDActSubClassDictList clsListActSubClass);
  }

  public interface ICIHDDBIFExam
  {
    ExamAppointsRules GetELVARELExamAppointRule { get; }
  }

  public interface ICIHDDBIFDicts
  {
    BuildingRules GetBuildingRule { get; }

    /// <summary>
    /// The parameter is out, so an implementation must assign strItemDataWin on every return path.
    /// </summary>
    int GetItemDataWin(string strchargeItemCode, out string strItemDataWin);
  }

  public interface ICIHDDBIFDiag
  {
    IHDFollowupVisitPlanRules GetFollowupVisitPlanRules { get; }
    OutpPrescRules GetOutpPrescRules { get; }
    DoctorMessageInfoRules GetELVARELDoctorMessageInfoRule { get; }

  }


}
