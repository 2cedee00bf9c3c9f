/*
 * Returns the items of blood-collection sheets, either for one sheet ID or for every sheet with a
 * given class name. Each method checks its argument and builds HQL with single quotes doubled. It
 * then fetches LabSheetItems entities through LabSheetItemsDAO, clears the caller's list and
 * refills it with IHDLabSheetItem objects ordered by item number. Failures are logged and rethrown
 * as CIHDDBException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDCheckDeal
{
    /// <summary>
    /// 采血单项目字典相关数据处理方法
    /// </summary>
    public class LabSheetItemsRules : CIHDDBBase, IValidatenable<LabSheetItemsValidate>
    {

        private LabSheetItemsDAO classDictDAO;
        private LabSheetItemsValidate classDictValidate;

        public LabSheetItemsRules(LabSheetItemsDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        public void SetValidate(LabSheetItemsValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }
        /// <summary>
        /// 获得采血单项目信息
        /// </summary>
        /// <param name="strSheetID"></param>
        /// <param name="clsListLabSheetItem"></param>
        /// <returns></returns>
        public int GetLabSheetItem(string strSheetID, ref IHDLabSheetItemList clsListLabSheetItem)
        {
            int nRet = 0;
            try
            {
                // A null or empty ID is rejected; whitespace is not.
                if (strSheetID == null || strSheetID == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("strSheetID");
                }
                if (clsListLabSheetItem == null)
                {
                    // Because the list is passed by ref, a null argument is replaced and the
                    // caller gets the new list back.
                    clsListLabSheetItem = new IHDLabSheetItemList();
                }
                // Doubling quotes keeps the ID inside the literal: ab'c is written as 'ab''c';
                // rows come back sorted by LabItemNo.
                string strQry = "from LabSheetItems m where m.Id.LabSheetId ='" + strSheetID.Replace("'", "''") + "'  order by m.LabItemNo";
                IList<LabSheetItems> listLabSheetItem = classDictDAO.Get(strQry);

                // The list is cleared only after the query returns, so a failed query leaves the
                // caller's old contents.
                clsListLabSheetItem.Clear();
                // Get's result is iterated with no null check; a null result would throw
                // NullReferenceException, which the catch wraps.
                foreach (var itemLabSheetItem in listLabSheetItem)
                {
                    IHDLabSheetItem itemClsLabSheetItem = new IHDLabSheetItem();
                    // LabItemNo is converted to int? by an explicit cast, and a null value stays
                    // null.
                    itemClsLabSheetItem.nLabItemNo = itemLabSheetItem.LabItemNo == null ? null : new int?((int)itemLabSheetItem.LabItemNo);
                    itemClsLabSheetItem.strLabItemCode = itemLabSheetItem.Id.LabItemCode;
                    itemClsLabSheetItem.strLabItemName = itemLabSheetItem.LabItemName;
                    clsListLabSheetItem.Add(itemClsLabSheetItem);
                }

                nRet = clsListLabSheetItem.Count;
            }
            catch (Exception theExep)
            {
                CIHDDBBase.AddLog(theExep);
                throw new CIHDDBException(theExep);
            }
            return nRet;
        }
        /// <summary>
        /// 根据护理单分类获得采血单项目信息
        /// </summary>
        /// <param name="strClassName"></param>
        /// <param name="clsListLabSheetItem"></param>
        /// <returns></returns>
        public int GetLabSheetItemByClassName(string strClassName, ref IHDLabSheetItemList clsListLabSheetItem)
        {
            int nRet = 0;
            try
            {
                if (strClassName == null || strClassName == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("strClassName");
                }
                if (clsListLabSheetItem == null)
                {
                    clsListLabSheetItem = new IHDLabSheetItemList();
                }
                // The where clause joins items to their master on sheet ID; items from all sheets
                // with this class name come back together, sorted only by LabItemNo, so items from
                // different sheets can interleave.
                string strQry = "select m from LabSheetItems m,LabSheetMaster n where m.Id.LabSheetId =n.LabSheetId and n.ClassName='" + strClassName.Replace("'", "''") + "'  order by m.LabItemNo";
                IList<LabSheetItems> listLabSheetItem = classDictDAO.GetSheetItems(strQry);

                clsListLabSheetItem.Clear();
                // A null DAO result gives 0 with the caller's list already emptied.
                if (listLabSheetItem == null)
                    return 0;
                foreach (var itemLabSheetItem in listLabSheetItem)
                {
                    IHDLabSheetItem itemClsLabSheetItem = new IHDLabSheetItem();
                    itemClsLabSheetItem.nLabItemNo = itemLabSheetItem.LabItemNo == null ? null : new int?((int)itemLabSheetItem.LabItemNo);
                    itemClsLabSheetItem.strLabItemCode = itemLabSheetItem.Id.LabItemCode;
                    itemClsLabSheetItem.strLabItemName = itemLabSheetItem.LabItemName;
                    clsListLabSheetItem.Add(itemClsLabSheetItem);
                }

                nRet = clsListLabSheetItem.Count;
            }
            catch (Exception theExep)
            {
                CIHDDBBase.AddLog(theExep);
                throw new CIHDDBException(theExep);
            }
            return nRet;
        }
    }
}
