/*
 * Holds the filters for a clinical item lookup; each scalar filter is nullable or a reference, so
 * it can be left unset.
 */
using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 临床项目查询条件.
    /// </summary>
    public class IHDClinicItemQry
    {
        /// <summary>
        /// Starts as an empty list rather than null, so callers can add classes directly.
        /// </summary>
        public List<IHDEnumClinicItemClass> eListClinicItemClass { get; set; } = new List<IHDEnumClinicItemClass>();

        public IHDEnumStdIndicator? eStdIndicator { get; set; }

        public string strInputCode { get; set; }

        public string strItemCode { get; set; }

        public string strItemName { get; set; }
    }
}
