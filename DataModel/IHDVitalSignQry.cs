/*
 * Filter for many patients: patient and visit pairs, a recording date and a list of sign names.
 */
using System;
using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 生命体征记录查询条件(多个病人及就诊次数、日期和体征项目)
    /// </summary>
    public class IHDVitalSignQry
    {
        public IHDPatientAndVisitIdList clsListPatientAndVisitId { get; set; }

        public DateTime? dtRecodingDate { get; set; }

        /// <summary>
        /// Neither list property has an initializer, so both are null until set.
        /// </summary>
        public List<string> strListVitalSigns { get; set; }
    }
}
