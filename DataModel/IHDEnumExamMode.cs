namespace EMRS.DataModel
{
    /// <summary>
    /// 检查方式: the one-letter code of EXAM_MODE, read and written as a character. The code
    /// names no member.
    /// </summary>
    public enum IHDEnumExamMode
    {
    }
}
