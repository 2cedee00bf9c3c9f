/*
 * One blood component entry: type code and name, a sort number, a match flag, useful life as an
 * integer, a stop date, and temperature and unit as text.
 */
using System;

namespace EMRS.DataModel
{
    public class IHDBloodComponent
    {
        public bool? bBloodMatch { get; set; }

        public DateTime? dtStopDate { get; set; }

        public int? nSortNum { get; set; }

        public int? nUsefulLife { get; set; }

        public string strBloodType { get; set; }

        public string strBloodTypeName { get; set; }

        public string strTemperature { get; set; }

        public string strUnit { get; set; }
    }
}
