/*
 * Validates exam template items, maps them to stored entities and reads, writes or deletes them
 * through the DAO given to the constructor. Reads build an HQL query for one template ID, ordered
 * by item number, and let the DAO fill the caller's list. Writes check the required fields and
 * copy them onto a new ExamTemplateItems whose composite Id holds the template ID and item number,
 * then call Merge or Save. Deletes remove every item of one template by HQL. Each method logs any
 * exception with CIHDDBBase.AddLog and rethrows it wrapped in CIHDDBException.
 */
using System;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDExamInfo
{
    public class ExamTemplateItemsRules : CIHDDBBase, IValidatenable<ExamTemplateItemsValidate>
    {
        /// <summary>
        /// Supplied by the constructor; every query and write in this class goes through it.
        /// </summary>
        private ExamTemplateItemsDAO examTemplateItemsDAO;
        private ExamTemplateItemsValidate examTemplateItemsValidate;
        /// <summary>
        /// The DAO is stored without a check, so a null one fails on the first call, and that
        /// failure is also logged and wrapped in CIHDDBException.
        /// </summary>
        public ExamTemplateItemsRules(ExamTemplateItemsDAO _examItemDAO)
        {
            examTemplateItemsDAO = _examItemDAO;            
        }

        /// <summary>
        /// Meets IValidatenable&lt;ExamTemplateItemsValidate&gt;; a later call replaces the
        /// validator stored by an earlier one.
        /// </summary>
        public void SetValidate(ExamTemplateItemsValidate validateClass)
        {
            examTemplateItemsValidate = validateClass;
        }

        /// <summary>
        /// 根据检验模板申请编码取得检验模板申请项目
        /// </summary>
        /// <param name="lExamTemplateID">检验模板申请编码</param>
        /// <param name="clsListExamTemplateItem">检验模板申请项目列表</param>
        /// <returns>大于等于0成功，小于0失败</returns>
        public int GetExamTemplateItemList(long lExamTemplateID, ref IHDExamTemplateItemList clsListExamTemplateItem)
        {
            int nResult = 0;
            // The ID is a long, so it prints as digits only; for template 42 the query is "from
            // ExamTemplateItems a where a.Id.ExamTemplateId=42 order by a.Id.ExamItemNo", giving
            // the items in item-number order.
            string strSQL = "from ExamTemplateItems a where a.Id.ExamTemplateId=" + lExamTemplateID.ToString()
                            + " order by a.Id.ExamItemNo";
            try
            {
                // A null list is replaced so the caller's ref gets a usable list, and an existing
                // one is cleared so the results do not pile up on entries from an earlier call.
                if (null == clsListExamTemplateItem)
                {
                    clsListExamTemplateItem = new IHDExamTemplateItemList();
                }
                clsListExamTemplateItem.Clear();
               
                // The DAO's return value goes back to the caller as it is.
                nResult = examTemplateItemsDAO.GetExamTemplateItemList(strSQL, ref clsListExamTemplateItem);
            }
            catch (Exception e)
            {
                // Any failure in this try, the DAO's included, is logged and rethrown, so the
                // return below runs only on success.
                CIHDDBBase.AddLog(e);

                throw new CIHDDBException(e);
            }

            return nResult;
        }
       
        /// <summary>
        /// 添加或更新检验模板申请项目信息
        /// </summary>
        /// <param name="clsExamTemplateItem">检验模板申请项目信息</param>
        /// <returns>大于等于0成功，小于0失败</returns>
        public int MergeExamTemplateItem(IHDExamTemplateItem clsExamTemplateItem)
        {
            // nResult never changes, so success returns 0 and every failure is thrown instead of
            // returned as a negative number.
            int nResult = 0;
            try
            {
                // The checks run in this order and the first field that fails is named in the
                // exception; it is thrown inside the try, so it reaches the caller wrapped in
                // CIHDDBException.
                if (null == clsExamTemplateItem)
                {
                    throw new CIHDDBInvalidParamExp("clsExamTemplateItem");
                }
                //验证检验项目序号
                if (!clsExamTemplateItem.nExamItemNo.HasValue)
                {
                    throw new CIHDDBInvalidParamExp("clsExamTemplateItem.nExamItemNo");
                }
                //验证检验模板申请编码
                if (!clsExamTemplateItem.lExamTemplateID.HasValue)
                {
                    throw new CIHDDBInvalidParamExp("clsExamTemplateItem.lExamTemplateID"); 
                }
                //验证检验项目代码
                if (null == clsExamTemplateItem.strExamItemCode || clsExamTemplateItem.strExamItemCode == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("clsExamTemplateItem.strExamItemCode"); 
                }
                //验证检验项目名称
                if (null == clsExamTemplateItem.strExamItemName || clsExamTemplateItem.strExamItemName == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("clsExamTemplateItem.strExamItemName"); 
                }
                //验证检验项目子类名称
                if (null == clsExamTemplateItem.strExamSubclassName || clsExamTemplateItem.strExamSubclassName == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("clsExamTemplateItem.strExamSubclassName"); 
                }

                ExamTemplateItems objExamTemplateItems = new ExamTemplateItems();
                objExamTemplateItems.Id = new ModelMapping.ExamTemplateItemsId();
                // Both key parts are converted to decimal for the entity's composite Id; the
                // HasValue checks above make .Value safe here.
                objExamTemplateItems.Id.ExamItemNo = (decimal)clsExamTemplateItem.nExamItemNo.Value;
                objExamTemplateItems.ExamItemCode = clsExamTemplateItem.strExamItemCode;
                objExamTemplateItems.ExamItemName = clsExamTemplateItem.strExamItemName;
                objExamTemplateItems.ExamSubclassName = clsExamTemplateItem.strExamSubclassName;
                objExamTemplateItems.Id.ExamTemplateId = (decimal)clsExamTemplateItem.lExamTemplateID.Value;

                // Merge is the only step that differs from InsertExamTemplateItem, which checks
                // and maps in the same way and then calls Save.
                examTemplateItemsDAO.Merge(objExamTemplateItems);
                
            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);

                throw new CIHDDBException(e);
            }

            return nResult;
        }

        /// <summary>
        /// 插入检验模板申请项目信息
        /// </summary>
        /// <param name="clsExamTemplateItem">检验模板申请项目信息</param>
        /// <returns>大于等于0成功，小于0失败</returns>
        public int InsertExamTemplateItem(IHDExamTemplateItem clsExamTemplateItem)
        {
            int nResult = 0;
            try
            {
                if (null == clsExamTemplateItem)
                {
                    throw new CIHDDBInvalidParamExp("clsExamTemplateItem");
                }
                //验证检验项目序号
                if (!clsExamTemplateItem.nExamItemNo.HasValue)
                {
                    throw new CIHDDBInvalidParamExp("clsExamTemplateItem.nExamItemNo");
                }
                //验证检验模板申请编码
                if (!clsExamTemplateItem.lExamTemplateID.HasValue)
                {
                    throw new CIHDDBInvalidParamExp("clsExamTemplateItem.lExamTemplateID");
                }

                //验证检验项目代码
                if (null == clsExamTemplateItem.strExamItemCode || clsExamTemplateItem.strExamItemCode == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("clsExamTemplateItem.strExamItemCode");
                }
                //验证检验项目名称
                if (null == clsExamTemplateItem.strExamItemName || clsExamTemplateItem.strExamItemName == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("clsExamTemplateItem.strExamItemName");
                }
                //验证检验项目子类名称
                if (null == clsExamTemplateItem.strExamSubclassName || clsExamTemplateItem.strExamSubclassName == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("clsExamTemplateItem.strExamSubclassName");
                }

                ExamTemplateItems objExamTemplateItems = new ExamTemplateItems();
                objExamTemplateItems.Id = new ModelMapping.ExamTemplateItemsId();
                objExamTemplateItems.Id.ExamItemNo = (decimal)clsExamTemplateItem.nExamItemNo.Value;
                objExamTemplateItems.ExamItemCode = clsExamTemplateItem.strExamItemCode;
                objExamTemplateItems.ExamItemName = clsExamTemplateItem.strExamItemName;
                objExamTemplateItems.ExamSubclassName = clsExamTemplateItem.strExamSubclassName;
                objExamTemplateItems.Id.ExamTemplateId = (decimal)clsExamTemplateItem.lExamTemplateID.Value;

                // Save is used here where MergeExamTemplateItem calls Merge.
                examTemplateItemsDAO.Save(objExamTemplateItems);

            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);

                throw new CIHDDBException(e);
            }

            return nResult;
        }

        /// <summary>
        /// 删除检验模板申请项目信息
        /// </summary>
        /// <param name="lExamTemplateID">检验模板申请编码</param>
        /// <returns>大于等于0成功，小于0失败</returns>
        public int DeleteExamTemplateItem(long lExamTemplateID)
        {
            int nResult = 0;
            // Matches every item of the template; for template 7 the HQL is "from
            // ExamTemplateItems a where a.Id.ExamTemplateId =7".
            string strSQL = "from  ExamTemplateItems a where a.Id.ExamTemplateId =" + lExamTemplateID.ToString();

            try
            {
                // DeletHQL's return value is passed back unchanged.
                nResult = examTemplateItemsDAO.DeletHQL(strSQL);
            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);

                throw new CIHDDBException(e);
            }

            return nResult;
        }
    }
}
