/*
 * Looks up the class assigned to a lab test item code through LabItemVsClassDAO, using the item
 * code as the key. When a mapping is found, GetItemClassByItemCode passes its class back through
 * the ref argument and returns 1. When none exists, it sets that argument to null and returns 0.
 * Errors, including an empty code, are logged and rethrown as CIHDDBException.
 */
using System;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDCheckDeal
{
    /// <summary>
    /// 检验项目与项目类型的对应关系类 规则处理 
    /// </summary>
    public class LabItemVsClassRules : CIHDDBBase, IValidatenable<LabItemVsClassValidate>
    {
        LabItemVsClassDAO classDictDAO;
        private LabItemVsClassValidate classDictValidate;


        #region IValidatenable<LabItemVsClassValidate> 成员
        /// <summary>
        /// 设置有效性检查
        /// </summary>
        public void SetValidate(LabItemVsClassValidate validateClass)
        {
            classDictValidate = validateClass;
        }

        #endregion

        /// <summary>
        /// 构造函数传入DAO
        /// </summary>
        public LabItemVsClassRules(LabItemVsClassDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }



        #region ILabItemVsClassRules 成员

        /// <summary>
        /// 根据检验项目代码获取项目类型
        /// </summary>
        public int GetItemClassByItemCode(string strItemCode,ref string strItemClass)
        {
            int nRtn = 0;
            try
            {
                if (strItemCode == null || strItemCode == string.Empty) throw new CIHDDBInvalidParamExp("strItemCode");

                LabItemVsClass labItemVsClass = classDictDAO.Load(strItemCode);

                if (labItemVsClass != null)
                {
                    strItemClass = labItemVsClass.ItemClass;
                    nRtn = 1;
                }
                else
                {
                    // The ref value is reset to null, so a caller reusing a variable cannot
                    // mistake an earlier class for this code's result.
                    strItemClass = null;
                }


            }
            catch (System.Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }

            return nRtn;
        }

        #endregion
    }
}
