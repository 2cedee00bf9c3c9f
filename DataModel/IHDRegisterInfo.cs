/*
 * Holds one registration item: a nullable double price and six string properties, all null until
 * assigned.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 挂号类别信息（挂号类别、收据类别为字典中的代码文字）
    /// </summary>
    public class IHDRegisterInfo
    {
        public double? dPrice { get; set; }

        /// <summary>
        /// Typed string despite the ch prefix, so it can hold more than one character.
        /// </summary>
        public string chRegClass { get; set; }

        public string chRegRpiClass { get; set; }

        public string strRegCode { get; set; }

        public string strRegItemName { get; set; }

        public string strClinicSpec { get; set; }

        public string strRegUnit { get; set; }
    }
}
