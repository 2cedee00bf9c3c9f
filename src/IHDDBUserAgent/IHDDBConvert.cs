using System;


namespace DataDeal.IHDDBUserAgent
{
	/// <summary>
    /// 类型转换的类
	/// </summary>
    public class IHDDBConvert
	{
        /// <summary>
        /// 是否有效字段类型转换<see cref="EMRS.DataModel.IHDIsVaild"/>
        /// </summary>
        /// <param name="nIsValid">是否有效字段<see cref="EMRS.DataModel.IHDIsVaild"/></param>
        /// <returns>是否有效标志量</returns>
        public static bool? ChangebIsValid(int? nIsValid)
        {
            bool? bIsValid = null;
            // Only 0 and 1 map to a bool. Null or any other number, e.g. 2, gives null.
            switch (nIsValid)
            {
                case 0:
                    bIsValid = false;
                    break;
                case 1:
                    bIsValid = true;
                    break;
            }
            return bIsValid;
        }//public System.Nullable<bool> ChangebIsValid(System.Nullable<int>  nIsValid)
     }//public class IHDDBConvert

}
