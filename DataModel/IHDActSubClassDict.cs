/*
 * One act subclass dictionary entry: its code and name, and the code of the class it sits under.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 活动子类字典
    /// </summary>
    public class IHDActSubClassDict
    {
        public string strActClassCode { get; set; }

        public string strActSubClassCode { get; set; }

        public string strActSubClassName { get; set; }
    }
}
