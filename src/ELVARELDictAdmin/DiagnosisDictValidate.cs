using EMRS.DataModel;


namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 诊断字典有效性检查的类
    /// </summary>
    public class DiagnosisDictValidate
    {
        /// <summary>
        /// 检查逻辑是否输入完整
        /// </summary>
        /// <param name="strInfo">待检查的字符串</param>
        /// <returns>逻辑有效：true；逻辑无效：false</returns>
        public bool NullValueOfValidate(string strInfo)
        {
            // Null and the empty string both fail. A string of only spaces passes.
            if (string.IsNullOrEmpty(strInfo))
                return false;
            return true;
        }
    }//public class DiagnosisDictValidate
}
