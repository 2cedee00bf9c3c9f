/*
 * Indexes one medical record file for a patient visit: file number, file name, topic, creator ID
 * and creation time.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 病历文件索引
    /// </summary>
    public class IHDDBMrFileIndex
    {
        public string strPatientID { get; set; }

        public int? nVisitID { get; set; }

        public int? nFileNo { get; set; }

        public string strFileName { get; set; }

        public string strTopic { get; set; }

        public string strCreatorID { get; set; }

        public DateTime? dtCreateDateTime { get; set; }
    }
}
