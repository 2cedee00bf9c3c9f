/*
 * Bundles one shift handover master record with its list of patient items; both start as new,
 * empty instances rather than null.
 */
using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 交班本: 总单与其病人项目.
    /// </summary>
    public class IHDDeliverRank
    {
        public IHDDeliverRankMaster clsDeliverRankMaster { get; set; } = new IHDDeliverRankMaster();

        public List<IHDDeliverRankItems> clsListDeliverRankItem { get; set; } = new List<IHDDeliverRankItems>();
    }
}
