/*
 * Three optional string criteria named like the matching fields of IHDInpChargeItemTemp; none of
 * them is required.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 住院患者临时收费查询条件.
    /// </summary>
    public class IHDInpChargeItemTempQry
    {
        public string strSubject { get; set; }

        public string strIndex1 { get; set; }

        public string strIndex2 { get; set; }
    }
}
