using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;

namespace DataDeal.IHDOperationTreat
{
    /// <summary>
    /// 会诊手术邀请表的数据操作类: T is the entity (OperationApply)
    /// </summary>
    public class FZOperationApplyDAO<T> : BaseDAO, IFZOperationApplyDAO<T>
    {
        public FZOperationApplyDAO(ISession session) : base(session) { }

        /// <summary>
        /// 根据条件查询会诊手术邀请表
        /// </summary>
        /// <param name="hqlCriteria">属性名(如 Id.PatientId)和它应等于的值</param>
        /// <returns>符合全部条件的实体</returns>
        public IList<T> Load(Dictionary<string, object> hqlCriteria)
        {
            ICriteria criteria = session.CreateCriteria(typeof(T));
            criteria.Add(Restrictions.AllEq(hqlCriteria));
            return criteria.List<T>();
        }
    }
}
