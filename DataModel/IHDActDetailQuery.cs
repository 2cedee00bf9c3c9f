/*
 * Criteria for act detail searches: an act time range with From and To bounds, an object ID, and
 * act code, subclass, status and keyword filters.
 */
using System;
namespace EMRS.DataModel
{
    /// <summary>
    /// 活动明细检索条件(生命体征、医嘱等活动)
    /// </summary>
    public class IHDActDetailQuery
    {
        public DateTime? dtActTimeFrom { get; set; }

        public DateTime? dtActTimeTo { get; set; }

        public string strObjectID { get; set; }

        public string strActCode { get; set; }

        public string strActSubClassCode { get; set; }

        public string strActStatusCode { get; set; }

        public string strActKeyWord { get; set; }
    }
}
