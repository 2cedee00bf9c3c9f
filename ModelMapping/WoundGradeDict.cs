/*
 * One row of the wound-grade dictionary: a nullable serial number, a grade code, a grade name and
 * an input code.
 */
namespace ModelMapping
{
    /// <summary>
    /// WOUND_GRADE_DICT
    /// </summary>
    public class WoundGradeDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string WoundGradeCode { get; set; }

        public virtual string WoundGradeName { get; set; }

        public virtual string InputCode { get; set; }
    }
}
