/*
 * Implements IMrIndexValidater with only a parameterless constructor and adds no checks of its
 * own.
 */
using ModelMapping;
using NHibernate;
using System.Xml.Serialization;
using EMRS.DataModel;
using NHibernate.Criterion;


namespace DataDeal.IHDCaseHistory
{
    /// <summary>
    /// 病历首页检验
    /// </summary>
    public class MrIndexValidater : IMrIndexValidater
    {
        public MrIndexValidater()
        {
        }
    }
}
