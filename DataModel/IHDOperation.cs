/*
 * Holds one operation for a patient visit: its names in clsListOperationName, seven nullable
 * timestamps, status and classification enums, blood and fluid quantities, departments and rooms,
 * diagnoses, and the names of the surgical, nursing and anesthesia staff. The name list is created
 * along with the object, so a new instance holds a fresh IHDOperationNameList rather than null.
 * Every other value-type property is nullable except eOperResultStatus.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 手术: an operation with its names
    /// </summary>
    public class IHDOperation
    {
        public IHDOperationNameList clsListOperationName { get; set; } = new IHDOperationNameList();

        /// <summary>
        /// The seven DateTime? values are set independently. A duration such as dtEndDateTime -
        /// dtStartDateTime is a TimeSpan? that is null when either time is unset; for example, a
        /// start at 09:00 and an end at 11:30 give 2 h 30 min.
        /// </summary>
        public DateTime? dtAnesStartDateTime { get; set; }

        public DateTime? dtArriveDateTime { get; set; }

        public DateTime? dtEndDateTime { get; set; }

        public DateTime? dtReqDateTime { get; set; }

        public DateTime? dtReturnDateTime { get; set; }

        public DateTime? dtScheduleDateTime { get; set; }

        public DateTime? dtStartDateTime { get; set; }

        public IHDEnumEmergencyIndicator? eEmergencyIndicator { get; set; }

        public IHDEnumIsolationIndicator? eIsolationIndicator { get; set; }

        public IHDEnumNurseShiftIndicator? eNurseShiftIndicator { get; set; }

        public IHDEnumOperationClass? eOperationClass { get; set; }

        /// <summary>
        /// This is the only non-nullable enum here. A new instance holds
        /// default(IHDEnumOperationResultStatus), the enum's value 0, so an unset status cannot be
        /// told apart from that value.
        /// </summary>
        public IHDEnumOperationResultStatus eOperResultStatus { get; set; }

        public IHDEnumSatisfactionDegree? eSatisfactionDegree { get; set; }

        public IHDEnumSmoothIndicator? eSmoothIndicator { get; set; }

        public int? nBedNo { get; set; }

        /// <summary>
        /// Blood and fluid amounts are int?, so nInFluidsAmount - nOutFluidsAmount is null if
        /// either is null; for example, 1500 and 600 give 900.
        /// </summary>
        public int? nBloodLossed { get; set; }

        public int? nBloodTransfered { get; set; }

        public int? nInFluidsAmount { get; set; }

        public int? nOperID { get; set; }

        public int? nOutFluidsAmount { get; set; }

        public int? nSequence { get; set; }

        public int? nVisitID { get; set; }

        public string strAnesthesiaAssistant { get; set; }

        public string strAnesthesiaDoctor { get; set; }

        public string strAnesthesiaMethod { get; set; }

        public string strBloodTranDoctor { get; set; }

        /// <summary>
        /// Each string is set on its own. For example, strDeptStayed and strDeptStayedName are
        /// separate values, and nothing here keeps them consistent.
        /// </summary>
        public string strDeptStayed { get; set; }

        public string strDeptStayedName { get; set; }

        public string strDiagAfterOperation { get; set; }

        public string strDiagBeforeOperation { get; set; }

        public string strErrorComment { get; set; }

        /// <summary>
        /// Staff are stored as one string per role: four assistants, two operation nurses, two
        /// supply nurses, the surgeon, the anesthesia doctor and assistant, and the blood
        /// transfusion doctor. Any role that is not filled stays null.
        /// </summary>
        public string strFirstAssistant { get; set; }

        public string strFirstOperationNurse { get; set; }

        public string strFirstSupplyNurse { get; set; }

        public string strFourthAssistant { get; set; }

        public string strNotesOnOperation { get; set; }

        public string strOperatingDept { get; set; }

        public string strOperatingRoom { get; set; }

        public string strOperatingRoomNo { get; set; }

        public string strOperationDeptName { get; set; }

        public string strOperationRoomName { get; set; }

        public string strOperationScale { get; set; }

        public string strPatientCondition { get; set; }

        public string strPatientID { get; set; }

        public string strReqBy { get; set; }

        public string strSecondAssistant { get; set; }

        public string strSecondOperationNurse { get; set; }

        public string strSecondSupplyNurse { get; set; }

        public string strSurgeon { get; set; }

        public string strThirdAssistant { get; set; }
    }
}
