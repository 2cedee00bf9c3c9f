/*
 * Fills the caller's medical record quality list from an HQL projection. The list is cleared
 * first. Each result row is read as an IList by position: serial number, quality code, quality
 * name, input code. The returned value is the list count after filling.
 */
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 说明：病历质量字典数据感知类
    /// </summary>
    public class MrQualityDictDAO : BaseDAO, IMrQualityDict<MrQualityDict>
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="session">会话</param>
        public MrQualityDictDAO(ISession session)
            : base(session)
        {
        }

        #region IMrQualityDict<MrQualityDict> 成员

        /// <summary>
        /// 查询病历质量列表。
        /// </summary>
        /// <param name="strHql">hql。</param>
        /// <param name="clsListMRQuatity">输出参数，病历质量列表。</param>
        /// <returns>影响的行数。</returns>
        public int Load(string strHql, ref IHDMRQualityList clsListMRQuatity)
        {
            //影响的行数
            int nSuccess = 0;
            //执行HQL
            IList iltQuery = base.session.CreateQuery(strHql).List();
            //清空集合
            clsListMRQuatity.Clear();
            //如果结果集为NULL，返回
            if (iltQuery == null)
            {
                // With no result list, 0 is returned and the cleared list stays empty.
                return nSuccess;
            }
            //在结果集添加数据
            foreach (IList row in iltQuery)
            {
                // Rows are projections, so fields are taken by index; the HQL must select exactly
                // these four columns in this order, as MrQualityDictRules does.
                IHDMRQuality clsMRQuatity = new IHDMRQuality();
                clsMRQuatity.nSerialNO = DataTransactionMethod.GetIntValue(row[0]);//序号
                clsMRQuatity.chQualityCode = DataTransactionMethod.GetCharValue(row[1]);//病历质量编码
                clsMRQuatity.strQualityName = DataTransactionMethod.GetStrValue(row[2]);//病历质量名称
                clsMRQuatity.strInputCode = DataTransactionMethod.GetStrValue(row[3]);//输入码
                clsListMRQuatity.Add(clsMRQuatity);
            }
            //影响行数
            nSuccess = clsListMRQuatity.Count;
            // Equals the number of rows mapped, since the list was cleared before filling.
            return nSuccess;
        }
        #endregion
    }
}
