/*
 * Manages the items of a lab test template: inserting one item, listing all items of a template,
 * and deleting all items of a template. Insert builds a LabTestTemplateItems entity whose
 * composite key is the template ID plus the item code. List and delete instead pass the DAO a
 * dictionary keyed "lLabTestTemplateID". Work inside each try block is logged and rethrown as
 * CIHDDBException. The last four methods forward entity operations straight to the DAO.
 */
using System;
using System.Collections.Generic;
using EMRS.DataModel;
using DataDeal.LANNEVELCheckDeal;
using ModelMapping;
using NHibernate;

namespace DataDeal.IHDCheckDeal
{
    /// <summary>
    /// 检验模板项目实现类
    /// </summary>
    public class LabTestTemplateItemsRules : CIHDDBBase, IValidatenable<LabTestTemplateItemsValidate>
    {
        /// <summary>
        /// This DAO is supplied once by the constructor and used by every method.
        /// </summary>
        LabTestTemplateItemsDAO classDictDAO = null;
        LabTestTemplateItemsValidate classDictValidate = null;
        /// <summary>
        /// 类型构造函数
        /// </summary>
        /// <param name="classDictDAO"></param>
        public LabTestTemplateItemsRules(LabTestTemplateItemsDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        /// <summary>
        /// 设置数据验证实体类
        /// </summary>
        public void SetValidate(LabTestTemplateItemsValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }

        /// <summary>
        /// 新增检验模板项目
        /// </summary>
        public int InsertLabTestTemplateItem(IHDLabTestTemplateItem clsLabTestTemplateItem)
        {
            int iResult = 0;
            try
            {
                #region ---新增前类型检查与切换转换加工
                if (clsLabTestTemplateItem == null)
                {
                    // A null item is thrown inside the try block, so the caller receives it logged
                    // and wrapped as CIHDDBException.
                    throw new CIHDDBInvalidParamExp("clsLabTestTemplateItem");
                }
                // The template ID is required because it is cast to long for the first part of the
                // composite key.
                if (clsLabTestTemplateItem.lLabTestTemplateID == (long?)null)
                {
                    throw new CIHDDBInvalidParamExp("clsLabTestTemplateItem.lLabTestTemplateID");
                }
                // The item code is the second part of the key and must be non-empty. Name, number
                // and the charge fields are optional.
                if (clsLabTestTemplateItem.strLabTestItemCode == null || clsLabTestTemplateItem.strLabTestItemCode == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("clsLabTestTemplateItem.strLabTestItemCode");
                }
                //1.构造对象
                LabTestTemplateItems classSource = new LabTestTemplateItems()
                {
                    Id = new LabTestTemplateItemsId()
                    {
                        LabTestTemplateId = (long)clsLabTestTemplateItem.lLabTestTemplateID,
                        LabTestItemCode = clsLabTestTemplateItem.strLabTestItemCode,
                    },
                    LabTestItemName = clsLabTestTemplateItem.strLabTestItemName,
                    LabTestItemNo = (decimal?)clsLabTestTemplateItem.nLabTestItemNo,
                    ChargeItemClass = ((char?)clsLabTestTemplateItem.eChargeItemClass).ToString(),
                    ChargeItemCode = clsLabTestTemplateItem.strChargeItemCode
                };
                #endregion
                //2.保存
                classDictDAO.Save(classSource);
            }
            catch (Exception err)
            {
                // Save failures are logged and wrapped. On success nothing changes iResult, so the
                // method returns 0.
                CIHDDBBase.AddLog(err);
                throw new CIHDDBException(err);
            }
            return iResult;
        }

        
        /// <summary>
        /// 根据检验模板ID查找模板项目列表
        /// </summary>
        public int GetLabTestTemplateItemList(long lLabTestTemplateID, ref IHDLabTestTemplateItemList clsListLabTestTemplateItem)
        {
            int iResult = 0;
            // The argument check below sits outside the try block. A negative ID therefore reaches
            // the caller as a bare CIHDDBInvalidParamExp, without being logged or wrapped, unlike
            // in the insert method.
            Dictionary<string, object> queryInfo = new Dictionary<string, object>();
            #region ---构造查询语句
            // Only negative IDs are rejected, so an ID of 0 is accepted and simply queried.
            if (lLabTestTemplateID < 0)
            {
                throw new CIHDDBInvalidParamExp("lLabTestTemplateID");
            }
            // The list is passed by ref, so a null list is replaced and the caller receives the
            // new one.
            if (clsListLabTestTemplateItem == null)
            {
                clsListLabTestTemplateItem = new IHDLabTestTemplateItemList();
            }
            queryInfo.Add("lLabTestTemplateID", lLabTestTemplateID);
            #endregion
            try
            {
                IList<LabTestTemplateItems> classSource = classDictDAO.Load(queryInfo);

 
                // The list is cleared first, so it ends up holding only the rows of this template.
                clsListLabTestTemplateItem.Clear();
                foreach (LabTestTemplateItems classSourceItem in classSource)
                {     

                  
                    IHDLabTestTemplateItem clsLabTestTemplateItem = new IHDLabTestTemplateItem();

                    clsLabTestTemplateItem.lLabTestTemplateID = (long?)classSourceItem.Id.LabTestTemplateId;
                    // The decimal item number is narrowed to a nullable int.
                    clsLabTestTemplateItem.nLabTestItemNo = (int?)classSourceItem.LabTestItemNo;
                    // The stored charge class string is turned back into the enum, mirroring the
                    // char-to-string conversion used on insert.
                    clsLabTestTemplateItem.eChargeItemClass = (IHDEnumChargeItemClass?)DataTransactionMethod.GetEnumValue<IHDEnumChargeItemClass>((char?)DataTransactionMethod.GetCharValue(classSourceItem.ChargeItemClass));
                    clsLabTestTemplateItem.strChargeItemCode = (string)classSourceItem.ChargeItemCode;
                    clsLabTestTemplateItem.strLabTestItemCode = (string)classSourceItem.Id.LabTestItemCode;
                    clsLabTestTemplateItem.strLabTestItemName = (string)classSourceItem.LabTestItemName;

                    clsListLabTestTemplateItem.Add(clsLabTestTemplateItem);
                }
                // The number of items found is returned, which is 0 for a template with no items.
                iResult = clsListLabTestTemplateItem.Count;
            }
            catch (Exception err)
            {
                CIHDDBBase.AddLog(err);
                throw new CIHDDBException(err);
            }
            return iResult;
        }


        /// <summary>
        /// 根据检验模板ID删除模板项目
        /// </summary>
        /// <param name="lLabTestTemplateID">检验模板ID</param>
        /// <returns></returns>
        public int DeleteLabTestTemplateItem(long lLabTestTemplateID)
        {
            // The template ID is not checked here, and iResult is never changed, so a successful
            // call returns 0.
            int iResult = 0;
            Dictionary<string, object> queryInfo = new Dictionary<string, object>();
            queryInfo.Add("lLabTestTemplateID", lLabTestTemplateID);
            try
            {
                // The DAO removes the rows matching the template ID given under the
                // "lLabTestTemplateID" key.
                classDictDAO.Delete(queryInfo);
            }
            catch (Exception err)
            {
                CIHDDBBase.AddLog(err);
                throw new CIHDDBException(err);
            }
            return iResult;
        }






        #region 暂未使用的方法
        #region 未使用的方法
        /// <summary>
        /// These four methods forward directly to the DAO without logging or wrapping, so any
        /// exception reaches the caller unchanged.
        /// </summary>
        public ModelMapping.LabTestTemplateItems Load(ModelMapping.LabTestTemplateItemsId id)
        {
            return classDictDAO.Load(id);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="entity"></param>
        public ModelMapping.LabTestTemplateItems Save(ModelMapping.LabTestTemplateItems entity)
        {
            return classDictDAO.Save(entity);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="entity"></param>
        public ModelMapping.LabTestTemplateItems Update(ModelMapping.LabTestTemplateItems entity)
        {
            return classDictDAO.Update(entity);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="entity"></param>
        public void Del(ModelMapping.LabTestTemplateItems entity)
        {
            classDictDAO.Del(entity);
        }
        #endregion
        #endregion
    }
}
