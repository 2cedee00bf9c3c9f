/*
 * Declares a class for the IMedicalQcMsgValidater interface whose only member is an empty
 * constructor.
 */
using ModelMapping;
using NHibernate;

namespace DataDeal.IHDCaseHistory
{
    public class MedicalQcMsgValidater:IMedicalQcMsgValidater
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MedicalQcMsgValidater()
        {
            
        }

    }
}
