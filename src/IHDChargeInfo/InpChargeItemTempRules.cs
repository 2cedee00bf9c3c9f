/*
 * Handles inpatient temporary charge items: deleting by subject and index, inserting one item, and
 * searching with optional Index1, Index2 and Subject filters. Each method checks its arguments,
 * builds an HQL string with IHDFormatSQL, and escapes single quotes in values by doubling them. It
 * then hands the string or entity to the DAO supplied by the constructor. Insert maps the
 * IHDInpChargeItemTemp transfer object onto the ModelMapping entity, and search maps rows back the
 * other way. Every exception, including argument errors, is logged through AddLog and rethrown
 * wrapped in CIHDDBException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataDeal.IHDChargeInfo.Dao;
using ModelMapping;
using EMRS.DataModel;


namespace DataDeal.IHDChargeInfo
{ 
    /// <summary>
    /// 住院患者临时收费表实现类
    /// </summary>
    public class InpChargeItemTempRules : CIHDDBBase, IValidatenable<InpChargeItemTempValidate>
    {
        /// <summary>
        /// This DAO is set once in the constructor and is used by all three operations.
        /// </summary>
        InpChargeItemTempDAO classDictDAO = null;
        InpChargeItemTempValidate classDictValidate = null;
        /// <summary>
        /// 类型构造函数
        /// </summary>
        /// <param name="classDictDAO"></param>
        public InpChargeItemTempRules(InpChargeItemTempDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        /// <summary>
        /// 设置数据验证实体类
        /// </summary>
        public void SetValidate(InpChargeItemTempValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }

        /// <summary>
        /// 根据科目编码和分类索引编码删除住院患者临时收费信息
        /// </summary>
        public int DeleteInpChargeItemTemp(string strSubject, string strIndex1)
        {
            int iresult = 0;
            try
            {
                #region  参数检查


                // Null and empty are both rejected. The CIHDDBInvalidParamExp thrown here is
                // caught by the catch below, so the caller receives it logged and wrapped as a
                // CIHDDBException.
                if (strSubject == null || strSubject == string.Empty)
                    throw new CIHDDBInvalidParamExp("strSubject");

                if (strIndex1 == null || strIndex1 == string.Empty)
                    throw new CIHDDBInvalidParamExp("strIndex1");

                #endregion

                // The array on the next line fills the placeholders in order: the entity with
                // alias t, the two property paths, then the two values. Doubling quotes turns
                // O'Neil into O''Neil, so the value stays inside its quoted literal.
                string strSQL = " from {0} where {1}='{3}' and {2}='{4}'";
                strSQL = IHDFormatSQL.FormatSQL(strSQL, new object[] { "InpChargeItemTemp t", "t.Subject", "t.Index1", strSubject.Replace("'", "''"), strIndex1.Replace("'", "''") });

                // Whatever count the DAO's query-based delete reports is passed straight back to
                // the caller.
                iresult=classDictDAO.Del(strSQL);


            }
            catch (Exception err)
            {
                CIHDDBBase.AddLog(err);
                throw new CIHDDBException(err);
            }

            return iresult;

        }
        /// <summary>
        /// 新增住院患者临时收费信息
        /// </summary>
        public int InsertInpChargeItemTemp(IHDInpChargeItemTemp clsInpChargeItem)
        {
            int iresult = 0;

            try
            {
                #region 新增之前对象检查各属性是否为空 
                // All checks run before mapping. The nullable fields must be non-null because the
                // mapping below casts them to long, decimal and char, and a cast of null would
                // throw.
                if (clsInpChargeItem == null)
                    throw new CIHDDBInvalidParamExp("clsInpChargeItem");

                if (clsInpChargeItem.dAmount == null)
                    throw new CIHDDBInvalidParamExp("clsInpChargeItem.dAmount");

                if (clsInpChargeItem.eChargeItemClass == null)
                    throw new CIHDDBInvalidParamExp("clsInpChargeItem.eChargeItemClass");

                if (clsInpChargeItem.nVisitId == null)
                    throw new CIHDDBInvalidParamExp("clsInpChargeItem.nVisitId");

                if (clsInpChargeItem.lSerialNo == null)
                    throw new CIHDDBInvalidParamExp("clsInpChargeItem.lSerialNo");

                 
                // Only these strings are required. Subject, Index1, Index2, Costs and Charges are
                // copied below without checks and may be null.
                if (clsInpChargeItem.strChargeType == null || clsInpChargeItem.strChargeType == string.Empty)
                    throw new CIHDDBInvalidParamExp("clsInpChargeItem.strChargeType");

                if (clsInpChargeItem.strItemCode == null || clsInpChargeItem.strItemCode == string.Empty)
                    throw new CIHDDBInvalidParamExp("clsInpChargeItem.strItemCode");

                if (clsInpChargeItem.strItemName == null || clsInpChargeItem.strItemName == string.Empty)
                    throw new CIHDDBInvalidParamExp("clsInpChargeItem.strItemName");

                if (clsInpChargeItem.strItemSpec == null || clsInpChargeItem.strItemSpec == string.Empty)
                    throw new CIHDDBInvalidParamExp("clsInpChargeItem.strItemSpec");

                if (clsInpChargeItem.strOperatorNo == null || clsInpChargeItem.strOperatorNo == string.Empty)
                    throw new CIHDDBInvalidParamExp("clsInpChargeItem.strOperatorNo");

                if (clsInpChargeItem.strOrderedBy == null || clsInpChargeItem.strOrderedBy == string.Empty)
                    throw new CIHDDBInvalidParamExp("clsInpChargeItem.strOrderedBy");

                if (clsInpChargeItem.strPatientId == null || clsInpChargeItem.strPatientId == string.Empty)
                    throw new CIHDDBInvalidParamExp("clsInpChargeItem.strPatientId");

                if (clsInpChargeItem.strPerformedBy == null || clsInpChargeItem.strPerformedBy == string.Empty)
                    throw new CIHDDBInvalidParamExp("clsInpChargeItem.strPerformedBy");

                if (clsInpChargeItem.strUnits == null || clsInpChargeItem.strUnits == string.Empty)
                    throw new CIHDDBInvalidParamExp("clsInpChargeItem.strUnits");
                #endregion

                #region//--现场内联体 
              
                //master内联体
                ModelMapping.InpChargeItemTemp master = new InpChargeItemTemp()
                {
                    SerialNo = (long)clsInpChargeItem.lSerialNo,
                    PatientId = clsInpChargeItem.strPatientId,
                    VisitId = (long)clsInpChargeItem.nVisitId,
                    ChargeType = clsInpChargeItem.strChargeType,
                    Subject = clsInpChargeItem.strSubject,
                    Index1 = clsInpChargeItem.strIndex1,


                    ItemClass = ((char?)clsInpChargeItem.eChargeItemClass).ToString(),
                    ItemCode = clsInpChargeItem.strItemCode,
                    ItemName = clsInpChargeItem.strItemName,
                    ItemSpec = clsInpChargeItem.strItemSpec,
                    Units = clsInpChargeItem.strUnits,
                    Amount = (decimal)(double)clsInpChargeItem.dAmount,

                    OrderedBy = clsInpChargeItem.strOrderedBy,
                    PerformedBy = clsInpChargeItem.strPerformedBy,
                    OperatorNo = clsInpChargeItem.strOperatorNo,

                    Index2 = clsInpChargeItem.strIndex2,
                    Costs = (decimal?)clsInpChargeItem.dCosts,
                    Charges = (decimal?)clsInpChargeItem.dCharges
                };
                #endregion
                // In the entity built above, ItemClass holds the enum's char value as a
                // one-character string. Amount goes from the nullable double to decimal.
                classDictDAO.Save(master);

                // The method returns 1 only when Save completes. Any failure throws instead of
                // returning 0.
                iresult = 1;
            }
            catch (Exception err)
            {
                CIHDDBBase.AddLog(err);
                throw new CIHDDBException(err);
            }

            return iresult;
        }





        /// <summary>
        /// 查询住院患者临时收费表信息
        /// </summary>
        public int SearchInpChargeItemTemp(IHDInpChargeItemTempQry clsInpChargeItemQry, ref IHDInpChargeItemTempList clsListInpChargeItem)
        {
            int iresult = 0;

            try
            {
                #region 查询之前对象检查各属性是否为空 
                // The query object is required, but every filter inside it is optional.
                if (clsInpChargeItemQry == null)
                    throw new CIHDDBInvalidParamExp("clsInpChargeItemQry");

                // Because the list is passed by ref, a null list is replaced here and the caller
                // receives the new instance.
                if (clsListInpChargeItem == null)
                    clsListInpChargeItem = new IHDInpChargeItemTempList();
                #endregion

        
                 // The "where 1=1" lets each filter simply append " and ...". With only Subject
                 // set to X, the result is "from InpChargeItemTemp InpChargeItemTemp where 1=1 and
                 // InpChargeItemTemp.Subject='X'". With no filters set, every row is returned.
                 string strSQL = "from {0} where 1=1";
                strSQL = IHDFormatSQL.FormatSQL(strSQL, new object[] { "InpChargeItemTemp InpChargeItemTemp"});


                if (clsInpChargeItemQry.strIndex1 != null && clsInpChargeItemQry.strIndex1 != string.Empty)
                {
                    strSQL += IHDFormatSQL.FormatSQL(" and {0}='{1}'", new object[] { "InpChargeItemTemp.Index1", ((string)clsInpChargeItemQry.strIndex1).Replace("'", "''") });
                }

                if (clsInpChargeItemQry.strIndex2 != null && clsInpChargeItemQry.strIndex2 != string.Empty)
                {
                    strSQL += IHDFormatSQL.FormatSQL(" and {0}='{1}'", new object[] { "InpChargeItemTemp.Index2", ((string)clsInpChargeItemQry.strIndex2).Replace("'", "''") });
                }

                if (clsInpChargeItemQry.strSubject != null && clsInpChargeItemQry.strSubject != string.Empty)
                {
                    strSQL += IHDFormatSQL.FormatSQL(" and {0}='{1}'", new object[] { "InpChargeItemTemp.Subject", ((string)clsInpChargeItemQry.strSubject).Replace("'", "''") });
                }


                // Anything the caller already had in the list is discarded, so after the call it
                // holds only this query's results.
                clsListInpChargeItem.Clear( );

                IList<ModelMapping.InpChargeItemTemp> claInpChargeItemList = classDictDAO.Get(strSQL);


                foreach (ModelMapping.InpChargeItemTemp claInpChargeItem in claInpChargeItemList)
                {
                    IHDInpChargeItemTemp clsInpChargeItem = new IHDInpChargeItemTemp();
                    clsInpChargeItem.dAmount = (double?)claInpChargeItem.Amount;
                    // This reverses the insert mapping: the stored one-character ItemClass string
                    // is turned back into a char and then into the enum.
                    clsInpChargeItem.eChargeItemClass = (IHDEnumChargeItemClass?)DataTransactionMethod.GetEnumValue<IHDEnumChargeItemClass>((char?)DataTransactionMethod.GetCharValue(claInpChargeItem.ItemClass));
                    clsInpChargeItem.nVisitId = (int?)claInpChargeItem.VisitId;
                    clsInpChargeItem.strChargeType = (string)claInpChargeItem.ChargeType;
                    clsInpChargeItem.strIndex1 = (string)claInpChargeItem.Index1;
                    clsInpChargeItem.strIndex2 = (string)claInpChargeItem.Index2;
                    clsInpChargeItem.strItemCode = (string)claInpChargeItem.ItemCode;
                    clsInpChargeItem.strItemName = (string)claInpChargeItem.ItemName;
                    clsInpChargeItem.strItemSpec = (string)claInpChargeItem.ItemSpec;
                    clsInpChargeItem.strOperatorNo = (string)claInpChargeItem.OperatorNo;
                    clsInpChargeItem.strOrderedBy = (string)claInpChargeItem.OrderedBy;
                    clsInpChargeItem.strPatientId = (string)claInpChargeItem.PatientId;
                    clsInpChargeItem.strPerformedBy = (string)claInpChargeItem.PerformedBy;
                    clsInpChargeItem.strSubject = (string)claInpChargeItem.Subject;
                    clsInpChargeItem.strUnits = (string)claInpChargeItem.Units;
                    clsInpChargeItem.lSerialNo = (long?)claInpChargeItem.SerialNo;
                    clsInpChargeItem.dCosts = (double?)claInpChargeItem.Costs;
                    clsInpChargeItem.dCharges = (double?)claInpChargeItem.Charges;
                    clsListInpChargeItem.Add(clsInpChargeItem);
                }

                // The count of mapped rows is returned, which is 0 when nothing matches.
                iresult = clsListInpChargeItem.Count;
               
                
            }
            catch (Exception err)
            {
                CIHDDBBase.AddLog(err);
                throw new CIHDDBException(err);
            }

            return iresult;
        }
    }
}
