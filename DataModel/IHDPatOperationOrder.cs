/*
 * Pairs an IHDOperation object, created on construction, with the patient's bed number and label,
 * name, sex, birth date, age, inpatient number and diagnosis.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 病人手术(手术室排班)
    /// </summary>
    public class IHDPatOperationOrder
    {
        public IHDOperation clsOperation { get; set; } = new IHDOperation();

        public DateTime? dtDateOfBirth { get; set; }

        /// <summary>
        /// nAge is stored beside dtDateOfBirth and is not computed from it here, so the two values
        /// can disagree.
        /// </summary>
        public int? nAge { get; set; }

        public int? nBedNo { get; set; }

        public string strBedLabel { get; set; }

        public string strDiagnosis { get; set; }

        public string strInpNo { get; set; }

        public string strName { get; set; }

        public string strSex { get; set; }
    }
}
