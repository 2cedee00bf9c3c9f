/*
 * Header record of an outpatient order, keyed by patient ID, visit date, visit number and serial
 * number, with who ordered it, the doctor and the order date.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 门诊医嘱主记录
    /// </summary>
    public class IHDOutpOrder
    {
        public string strPatientID { get; set; }

        public DateTime? dtVisitDate { get; set; }

        public int? nVisitNO { get; set; }

        public string strSerialNO { get; set; }

        public string strOrderedBy { get; set; }

        public string strDoctor { get; set; }

        public DateTime? dtOrderDate { get; set; }
    }
}
