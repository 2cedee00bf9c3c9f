/*
 * Reads, deletes and stores blood transfusion records through the NHibernate session handed to the
 * constructor. Reads run a caller-built HQL string and use only the first row. One overload copies
 * that row into an EMRS data model through the DataTransactionMethod converters; the other returns
 * the mapped entity, or null when nothing matches. Every write flushes the session at once, so the
 * change is sent to the database before the method returns.
 */
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using NHibernate.Criterion;
using ModelMapping;

namespace DataDeal.LANNEVELBloodTreat
{
    /// <summary>
    /// 输血管理数据支持层
    /// </summary>
    public class BloodTransfusionDAO : BaseDAO
    {
        public BloodTransfusionDAO(ISession session)
            : base(session)
        {

        }


        /// <summary>
        /// 获取输血记录
        /// </summary>
        /// <param name="strHql">条件语句</param>
        /// <param name="clsBloodTransfusion">输血记录类</param>
        public void GetBloodTransfusion(string strHql, ref EMRS.DataModel.LANNEVELBloodTransfusion clsBloodTransfusion)
        {
            // The caller's HQL must select whole BloodTransfusion entities, because the rows are
            // cast to that type below.
            System.Collections.IList o = this.session.CreateQuery(strHql).List();
            // When nothing matches, the ref object is returned untouched and keeps whatever values
            // the caller put in it.
            if (o == null || o.Count == 0)
                return;
            // Cast throws InvalidCastException if the query returns rows of any other type, such
            // as scalar columns.
            List<BloodTransfusion> list = new List<BloodTransfusion>(o.Cast<BloodTransfusion>());
            if (list.Count > 0)
            {
                // Only the first row is copied, so with several matches the query's own ordering
                // decides which one is used. The columns ending in 2 are converted to double; the
                // rest are converted to int or string.
                clsBloodTransfusion.dAutoTransfusion2 = DataTransactionMethod.GetDoubleValue(list[0].Autotransfusion2);
                clsBloodTransfusion.dOthers = DataTransactionMethod.GetDoubleValue(list[0].Others);
                clsBloodTransfusion.dPlasma2 = DataTransactionMethod.GetDoubleValue(list[0].Plasma2);
                clsBloodTransfusion.dPlatelet21 = DataTransactionMethod.GetDoubleValue(list[0].Platelet21);
                clsBloodTransfusion.dPlatelet22 = DataTransactionMethod.GetDoubleValue(list[0].Platelet22);
                clsBloodTransfusion.dPureRedCell2 = DataTransactionMethod.GetDoubleValue(list[0].PureRedCell2);
                clsBloodTransfusion.dRedCell2 = DataTransactionMethod.GetDoubleValue(list[0].RedCell2);
                clsBloodTransfusion.dWholeBlood2 = DataTransactionMethod.GetDoubleValue(list[0].WholeBlood2);
                clsBloodTransfusion.nAutoTransfusion = DataTransactionMethod.GetIntValue(list[0].Autotransfusion);
                clsBloodTransfusion.nCryoagglutinin = DataTransactionMethod.GetIntValue(list[0].Cryoagglutinin);
                clsBloodTransfusion.nPlasma = DataTransactionMethod.GetIntValue(list[0].Plasma);
                clsBloodTransfusion.nPlatelet = DataTransactionMethod.GetIntValue(list[0].Platelet);
                clsBloodTransfusion.nPureRedCell = DataTransactionMethod.GetIntValue(list[0].PureRedCell);
                clsBloodTransfusion.nRedCell = DataTransactionMethod.GetIntValue(list[0].RedCell);
                // Visit and patient identifiers come from the composite key Id, not from plain
                // columns.
                clsBloodTransfusion.nVisitId = DataTransactionMethod.GetIntValue(list[0].Id.VisitId);
                clsBloodTransfusion.nWholeBlood = DataTransactionMethod.GetIntValue(list[0].WholeBlood);
                clsBloodTransfusion.strOtherBloodName = DataTransactionMethod.GetStrValue(list[0].OtherBloodName);
                clsBloodTransfusion.strPatientId = DataTransactionMethod.GetStrValue(list[0].Id.PatientId);
            }
        }

        /// <summary>
        /// 获取输血记录
        /// </summary>
        public BloodTransfusion GetBloodTransfusion(string strHql)
        {
            System.Collections.IList o = this.session.CreateQuery(strHql).List();
            List<BloodTransfusion> list = new List<BloodTransfusion>(o.Cast<BloodTransfusion>());
            // The list is built fresh just above, so only its count decides the result.
            if (list != null && list.Count > 0)
            {
                return list[0];
            }
            // Callers must expect null when the query matches no row.
            return null;
        }

        /// <summary>
        /// 删除输血记录
        /// </summary>
        /// <param name="strHql">条件语句</param>
        public void DeleteBloodTransfusion(string strHql)
        {
            // NHibernate's Delete(string) runs the text as an HQL query and deletes every object
            // it returns, so the string must be a full query, not a bare condition.
            this.session.Delete(strHql);
            // Flushing here sends the pending DELETE statements before the method returns.
            this.session.Flush();
        }
        /// <summary>
        /// 删除输血信息
        /// </summary>
        public void DeleteBloodTransfusion(BloodTransfusion entity)
        {
            this.session.Delete(entity);
            this.session.Flush();
        }

        /// <summary>
        /// 插入输血记录
        /// </summary>
        public void InsertBloodTransfusion(BloodTransfusion entity)
        {
            // Merge copies the entity's state onto a persistent instance with the same identifier,
            // or inserts a new one if none exists. This makes the method an insert-or-update, and
            // the object passed in is not itself attached to the session.
            this.session.Merge(entity);
            this.session.Flush();
        }
    }
}
