/*
 * Fills a caller-supplied bill item class list from an HQL query whose results are
 * BillItemClassDict entities. Each entity's serial number, class code, class name and input code
 * are copied into a new IHDBillItemClassDictInfo. The list is cleared before the result is
 * checked. The return value is the final list count.
 */
using System.Collections;
using System.Collections.Generic;
using ModelMapping;
using EMRS.DataModel;
using NHibernate;


namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// Data access for the bill item class dictionary; queries run on the session held by BaseDAO.
    /// </summary>
    public class BillItemClassDictDAO : BaseDAO,IBillItemClassDict<BillItemClassDict>
    {
	    //构造函数
        public BillItemClassDictDAO(ISession session)
            : base(session)
        {
        }

        #region IBillItemClassDict<BillItemClassDict> 成员
        /// <summary>
        /// 查询计费项目类别字典列表
        /// </summary>
        /// <param name="strHql">hql</param>
        /// <param name="clsListBillItemClassDictInfo">计费项目类别字典</param>
        /// <returns></returns>
        public int Load(string strHql, ref IHDBillItemClassDictInfoList clsListBillItemClassDictInfo)
        {
            //影响的行数
            int nSuccess = 0;
            //执行HQL
            IList iltQuery = base.session.CreateQuery(strHql).List();
            //清空集合
            clsListBillItemClassDictInfo.Clear();
            //如果结果集为NULL，返回
            if (iltQuery == null)
            {
                // Empty-result path: the cleared list stays empty and 0 is returned.
                return nSuccess;
            }
            //在结果集添加数据
            foreach (BillItemClassDict row in iltQuery)
            {
                IHDBillItemClassDictInfo clsBillItemClassDictInfo = new IHDBillItemClassDictInfo();
                clsBillItemClassDictInfo.nSerialNo = DataTransactionMethod.GetIntValue(row.SerialNo);//序号
                // The class code goes through GetCharValue and is stored as is, not mapped to an
                // enum as the bed-type code is.
                clsBillItemClassDictInfo.strClassCode = DataTransactionMethod.GetCharValue(row.ClassCode);//项目分类编码
                clsBillItemClassDictInfo.strClassName = DataTransactionMethod.GetStrValue(row.ClassName);//项目分类名称
                clsBillItemClassDictInfo.strInputCode = DataTransactionMethod.GetStrValue(row.InputCode);//输入码
                clsListBillItemClassDictInfo.Add(clsBillItemClassDictInfo);
            }
            //影响行数
            nSuccess = clsListBillItemClassDictInfo.Count;
            // Because the list was cleared first, this equals the number of entities just mapped.
            return nSuccess;
        }
        #endregion
    }
}
