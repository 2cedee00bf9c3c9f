/*
 * Reports whether a value counts as empty: a string counts when it has zero length, and any other
 * object only when it is null.
 */
using System.Collections;
using System.Collections.Generic;
namespace DataDeal
{
    public class BaseValidate
    {

        /// <summary>
        /// 空值检查
        /// </summary>
        public bool NullValueOfValidate(object obj)
        {
            bool flag = false;
            if (obj is string)
            {
                if (string.IsNullOrEmpty(obj.ToString()))
                    flag = true;
            }
            else if (obj is IList)
            {
                if (obj == null)
                    flag = true;
            }
            else
            {
                // A null argument fails both type tests, so it ends up here and is reported as
                // empty.
                if (obj == null)
                    flag = true;
            }

            return flag;
        }
    }
}
