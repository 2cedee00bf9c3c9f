/*
 * Declares a class for the IMrOnLineValidater interface whose only member is an empty constructor.
 */
using ModelMapping;
using System.Windows.Forms;
using NHibernate;

namespace DataDeal.IHDCaseHistory
{
    public class MrOnLineValidater:IMrOnLineValidater
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MrOnLineValidater()
        {

        }        
    }
}
