/*
 * A rank entry: a code, serial number, description and input code, plus a nullable time range from
 * dtTimeFrom to dtTimeTo.
 */
using System;

namespace EMRS.DataModel
{
    public class IHDRankDict
    {
        public string strRankCode { get; set; }

        public int? nSerialNo { get; set; }

        public string strRankDiscription { get; set; }

        public string strInputCode { get; set; }

        public DateTime? dtTimeFrom { get; set; }

        public DateTime? dtTimeTo { get; set; }
    }
}
