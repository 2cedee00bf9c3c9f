/*
 * Inserts and lists the items of a patient exam. InsertPatExamItem checks the transfer object,
 * exam number and item number, maps them to an ExamItems entity keyed by ExamItemsId, and saves it
 * through the DAO. GetPatExamItems builds an HQL query on the exam number and lets the DAO fill
 * the caller's list, creating the list in one branch. Both methods need SetValidate first and wrap
 * every failure, validation included, in a logged CIHDDBException.
 */
using System;
using System.Linq;
using EMRS.DataModel;
using System.Diagnostics.Contracts;
using ModelMapping;

namespace DataDeal.IHDExamInfo
{
    /// <summary>    
    /// 检查数据访问实现类    
    /// 功能描述:负责检查项目的数据业务实现，不允许绕开两个层面调用数据访问层    
    /// </summary>    
    public class ExamItemsRules : CIHDDBBase, IValidatenable<ExamItemsValidate>
    {
        private ExamItemsDAO examItemDAO; //项目次数据访问层
        private ExamItemsValidate examItemValidate;

        /// <summary>        
        /// 类构造函数        
        /// 方法描述:利用数据访问层的程序集来构造检查项目数据访问类        
        /// </summary>        
        /// <param name="_examItemDAO">检查类项目数据访问层程序集名</param>
        public ExamItemsRules(ExamItemsDAO _examItemDAO)
        {
            examItemDAO = _examItemDAO;
        }

        /// <summary>        
        /// 初始化接口函数        
        /// 方法描述:初始化校验类        
        /// </summary>        
        /// <param name="validateClass">校验类</param>
        /// <returns>没有返回值</returns>
        public void SetValidate(ExamItemsValidate validateClass)
        {
            examItemValidate = validateClass;
        }

        /// <summary>        
        /// 保存检查申请单费用明细接口函数        
        /// 方法描述:    
        /// </summary>        
        /// <param name="clsPatExamItem">检查项目实体类</param>
        /// <returns>成功插入数据的条数</returns>
        public int InsertPatExamItem(IHDPatExamItem clsPatExamItem)
        {
            int nReturn = 0;

            try
            {
                // The parameter checks are inside the try, so their exceptions are logged and
                // reach the caller wrapped in CIHDDBException.
                if (examItemValidate.NullValueOfValidate(clsPatExamItem))
                {
                    throw new CIHDDBInvalidParamExp("clsPatExamItem");
                }

                if (examItemValidate.NullValueOfValidate(clsPatExamItem.strExamNo) || examItemValidate.NullValueOfValidate(clsPatExamItem.strExamNo))
                {
                    throw new CIHDDBInvalidParamExp("clsPatExamItem.strExamNo");
                }

                if (examItemValidate.NullValueOfValidate(clsPatExamItem.nExamItemNo))
                {
                    throw new CIHDDBInvalidParamExp("clsPatExamItem.nExamItemNo");
                }

                ExamItems examItem = new ExamItems();
                examItem.Id = new ExamItemsId();
                if (clsPatExamItem.strExamNo != null)
                    examItem.Id.ExamNo = clsPatExamItem.strExamNo;
                // .Value throws InvalidOperationException when the item number is null; that
                // exception is caught below and wrapped.
                examItem.Id.ExamItemNo = clsPatExamItem.nExamItemNo.Value;
                examItem.ExamItem = clsPatExamItem.strExamItem;
                examItem.ExamItemCode = clsPatExamItem.strExamItemCode;
                // Costs is assigned only when a value exists; otherwise the entity keeps its
                // default.
                if (clsPatExamItem.dCosts.HasValue)
                    examItem.Costs = (decimal?)clsPatExamItem.dCosts.Value;
                examItem.ExamSubClass = clsPatExamItem.strExamSubClass;
                examItemDAO.Save(examItem);

                // Returns 1 once the DAO's Save finishes without an exception.
                nReturn = 1;
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }

            return nReturn;
        }

        /// <summary>        
        /// 查询检查项目接口函数        
        /// 方法描述:    
        /// </summary>        
        /// <param name="strExamNo">检查单号</param>
        /// <param name="clsListPatExamItem">检查项目实体类集合</param>
        /// <returns>返回查询到检查项目费用明细数量</returns>
        public int GetPatExamItems(string strExamNo, ref IHDPatExamItemList clsListPatExamItem)
        {
            int nReturn = 0;

            try
            {
                if (examItemValidate.NullValueOfValidate(strExamNo))
                {
                    throw new CIHDDBInvalidParamExp("strExamNo");
                }

                if (examItemValidate.NullValueOfValidate(clsListPatExamItem))
                {
                    // When this branch runs, the caller's ref is pointed at a fresh list, which
                    // the DAO then fills.
                    clsListPatExamItem = new IHDPatExamItemList();
                }

                // Selects whole ExamItems entities whose exam number matches. Quotes are doubled,
                // so an exam number E'1 is written as 'E''1'.
                string hql = "from ExamItems a where a.Id.ExamNo = '" + strExamNo.Replace("'", "''") + "'";

                nReturn = examItemDAO.Load(hql, ref clsListPatExamItem);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }

            return nReturn;
        }
    }
}
