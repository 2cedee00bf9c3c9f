/*
 * A result row of LAB_RESULT, found by test number and item number through the composite key in
 * Id; Result is text.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// 检验结果 LAB_RESULT
    /// </summary>
    public class LabResult
    {
        public virtual LabResultId Id { get; set; }

        public virtual string ReportItemName { get; set; }

        public virtual string Result { get; set; }

        public virtual string Units { get; set; }

        public virtual DateTime? ResultDateTime { get; set; }
    }
}
