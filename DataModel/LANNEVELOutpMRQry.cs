/*
 * Query criteria for outpatient medical-record sheets: patient id, visit date, visit number and
 * doctor, each nullable.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 门诊病历单查询条件
    /// </summary>
    public class LANNEVELOutpMRQry
    {
        public string strPatientID { get; set; }

        public DateTime? dtVisitDate { get; set; }

        public int? nVisitNO { get; set; }

        public string strDoctor { get; set; }
    }
}
