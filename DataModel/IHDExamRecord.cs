/*
 * Exam history row with a nullable exam date, plus class, data type, ID and item strings.
 */
using System;

namespace EMRS.DataModel
{
    public class IHDExamRecord
    {
        public DateTime? dtExamDate { get; set; }

        public string strExamCLASS { get; set; }

        public string strExamDataType { get; set; }

        public string strExamID { get; set; }

        public string strExamItem { get; set; }
    }
}
