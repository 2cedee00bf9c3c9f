/*
 * A pre-discharge entry for one patient ID, with the time the entry was created and the expected
 * discharge date.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 预出院病人基本信息
    /// </summary>
    public class IHDBasicPreDischargePat
    {
        public DateTime? dtCreateDatetime { get; set; }

        public DateTime? dtDischargedDateExpected { get; set; }

        public string strPatientID { get; set; }
    }
}
