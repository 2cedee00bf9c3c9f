/*
 * Reads lab report item definitions through LabReportItemDictDAO and copies them into
 * IHDLabReportItem objects for callers. One method fetches a single item by its code; the other
 * lists the items that match a fixed HQL filter. Both log failures and rethrow them wrapped in
 * CIHDDBException. Decimal limit columns are converted to nullable doubles on the way out.
 */
using System;
using System.Collections.Generic;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDCheckDeal
{
    /// <summary>
    /// 报告项目字典规则类
    /// </summary>
    public class LabReportItemDictRules : CIHDDBBase, IValidatenable<LabReportItemDictValidate>
    {

        /// <summary>
        /// Source of every entity read in this class.
        /// </summary>
        private LabReportItemDictDAO classDictDAO;

        private LabReportItemDictValidate classDictValidate;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="classDictDAO">报告项目字典数据访问对象类</param>
        public LabReportItemDictRules(LabReportItemDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }


        /// <summary>
        /// 设置报告项目字典数据验证类
        /// </summary>
        /// <param name="validateClass">报告项目字典数据验证类</param>
        public void SetValidate(LabReportItemDictValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }

        /// <summary>
        /// 取出一条指定编码的报告项目信息
        /// </summary>
        /// <param name="strItemCode">报告项目编码</param>
        /// <param name="clsLabReportItem">报告项目实体</param>
        /// <returns>int 类型 返回取出的报告项目个数</returns>
        public int GetLabReportItemInfo(string strItemCode, ref IHDLabReportItem clsLabReportItem)
        {
            int iReturnValue = 0;
            try
            {
                // This check throws inside the try, so a missing code reaches callers wrapped in
                // CIHDDBException after it has been logged.
                if (strItemCode == null || strItemCode == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("strItemCode");
                }

                // A caller-supplied object is filled in place; a null one is replaced with a new
                // instance that the caller sees through ref.
                if (clsLabReportItem == null) clsLabReportItem = new IHDLabReportItem();

                LabReportItemDict labReportItemDict = this.classDictDAO.Load(strItemCode);
                // When the code is unknown, the target is left untouched and 0 is returned; 1
                // means every field below was overwritten.
                if (labReportItemDict != null)
                {
                    // Each nullable decimal becomes a nullable double, so a null limit stays null
                    // instead of becoming 0.
                    clsLabReportItem.dLowerLimit = labReportItemDict.LowerLimit == null ? null : (double?)(double)labReportItemDict.LowerLimit;
                    clsLabReportItem.dMiniIncrement = labReportItemDict.MiniIncrement == null ? null : (double?)(double)labReportItemDict.MiniIncrement;
                    clsLabReportItem.dUpperLimit = labReportItemDict.UpperLimit == null ? null : (double?)(double)labReportItemDict.UpperLimit;
                    clsLabReportItem.strDefaultValue = labReportItemDict.DefaultValue;
                    clsLabReportItem.strItemCode = labReportItemDict.ItemCode;
                    clsLabReportItem.strItemName = labReportItemDict.ItemName;
                    clsLabReportItem.strNotes = labReportItemDict.Notes;
                    clsLabReportItem.strPrintContext = labReportItemDict.PrintContext;
                    clsLabReportItem.strResultType = labReportItemDict.ResultType;
                    clsLabReportItem.strUnits = labReportItemDict.Units;
                    iReturnValue = 1;
                }

            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iReturnValue;
        }
        /// <summary>
        /// 获取报告项目信息列表
        /// </summary>
        /// <param name="listLabReportItem">报告项目信息列表</param>
        /// <returns>int 类型 返回取出的报告项目个数</returns>
        public int GetReportItemList(ref IHDLabReportItemList listLabReportItem)
        {
            int iReturnValue = 0;
            // New items are appended to whatever the list already holds; a null list is first
            // replaced with a new one.
            if (listLabReportItem == null)
            {
                listLabReportItem = new IHDLabReportItemList();
            }
            try
            {
                // Selects items whose upper and lower limits differ and whose ResultType is null,
                // sorted by ItemName. Under SQL null rules, a row with either limit null fails the
                // <> test and is left out.
                string strSQL = "from {0} where {1}<>{2} and {3} is null order by {4}";
                strSQL = IHDFormatSQL.FormatSQL(strSQL, "LabReportItemDict T1", "T1.UpperLimit", "T1.LowerLimit", "T1.ResultType", "T1.ItemName");

                IList<LabReportItemDict> iter = classDictDAO.Get(strSQL);

                foreach (LabReportItemDict module in iter)
                {
                    IHDLabReportItem labReportItem = new IHDLabReportItem();

                    // Values here pass through the DataTransactionMethod helpers instead of the
                    // direct casts used in GetLabReportItemInfo.
                    labReportItem.dLowerLimit = DataTransactionMethod.GetDoubleValue((object)module.LowerLimit);
                    labReportItem.dMiniIncrement = DataTransactionMethod.GetDoubleValue((object)module.MiniIncrement);
                    labReportItem.dUpperLimit = DataTransactionMethod.GetDoubleValue((object)module.UpperLimit);
                    labReportItem.strDefaultValue = DataTransactionMethod.GetStrValue(module.DefaultValue);
                    labReportItem.strItemCode = DataTransactionMethod.GetStrValue(module.ItemCode);
                    labReportItem.strItemName = DataTransactionMethod.GetStrValue(module.ItemName);
                    labReportItem.strNotes = DataTransactionMethod.GetStrValue(module.Notes);
                    labReportItem.strPrintContext = DataTransactionMethod.GetStrValue(module.PrintContext);
                    labReportItem.strResultType = DataTransactionMethod.GetStrValue(module.ResultType);
                    labReportItem.strUnits = DataTransactionMethod.GetStrValue(module.Units);

                    listLabReportItem.Add(labReportItem);
                }

                // The count covers the whole list, so it includes any items that were already in
                // it before the call.
                iReturnValue = listLabReportItem.Count;
            }

            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iReturnValue;
        }
    }
}
