/*
 * Converts order cost records between IHDOrderCost and the OrdersCosts entity and drives
 * OrdersCostsDAO to insert, delete, search and batch insert them. SetValidate must supply the
 * validator before InsertOrderCosts, DeleteOrderCost or SearchOrderCostList, which use it first;
 * DeleteOrderCosts and InsertOrderCosts1 do not. Single-row writes build an entity keyed by
 * patient, visit, order and item numbers. The search maps entities back to IHDOrderCost. The batch
 * insert packs each column into one separator-joined string. DAO errors are logged and rethrown as
 * CIHDDBException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDDoctorOrderPrice
{
    public class ordersCostsRules:CIHDDBBase,IValidatenable<OrdersCostsValidate>
    {
        private OrdersCostsDAO clsOrdersCostsDAO;
        /// <summary>
        /// Null until SetValidate; three of the public methods dereference it.
        /// </summary>
        private OrdersCostsValidate clsOrdersCostsValidate = null;
        public ordersCostsRules(OrdersCostsDAO clsDAO)
        {
            this.clsOrdersCostsDAO = clsDAO;
        }
        #region IValidatenable 成员
        /// <summary>
        /// 设置验证过类
        /// </summary>
        /// <param name="clsValidate"></param>
        public void SetValidate(OrdersCostsValidate clsValidate)
        {
            this.clsOrdersCostsValidate = clsValidate;
        }
        /// <summary>
        /// 插入医嘱计费记录
        /// </summary>
        /// <param name="clsOrderCost"></param>
        /// <returns></returns>
        public int InsertOrderCosts(IHDOrderCost clsOrderCost)
        {
            // The entity is built before validation, so the validator checks the mapped
            // OrdersCosts, not the IHDOrderCost input.
            ModelMapping.OrdersCosts clsOrdersCosts = new ModelMapping.OrdersCosts();
            clsOrdersCosts.Id = new ModelMapping.OrdersCostsId();
            clsOrdersCosts.Id.PatientId = clsOrderCost.strPatientID;
            // ItemNo, OrderNo and VisitId are read with .Value, so a null in any of them throws
            // InvalidOperationException before validation runs.
            clsOrdersCosts.Id.ItemNo = (decimal)clsOrderCost.nItemNo.Value;
            clsOrdersCosts.Id.OrderNo = (decimal)clsOrderCost.nOrderNo.Value;
            clsOrdersCosts.Id.VisitId = (decimal)clsOrderCost.nVisitID.Value;
            clsOrdersCosts.Amount = clsOrderCost.dAmount.HasValue ? (decimal?)clsOrderCost.dAmount.Value : null;
            clsOrdersCosts.Costs = clsOrderCost.dCosts.HasValue ? (decimal?)clsOrderCost.dCosts.Value : null;
            // The item class enum is cast to char and turned into a one-character string; with no
            // value, the null char? gives an empty string.
            clsOrdersCosts.ItemClass = (clsOrderCost.eChargeItemClass.HasValue ? (char?)clsOrderCost.eChargeItemClass.Value : null).ToString();
            clsOrdersCosts.ItemCode = clsOrderCost.strItemCode;
            clsOrdersCosts.ItemName = clsOrderCost.strItemName;
            clsOrdersCosts.ItemSpec = clsOrderCost.strItemSpec;
            clsOrdersCosts.TotalAmount = clsOrderCost.dTotalAmount.HasValue ? (decimal?)clsOrderCost.dTotalAmount.Value : null;
            clsOrdersCosts.OrderSubNo = clsOrderCost.nOrderSubNo.HasValue ? (decimal?)clsOrderCost.nOrderSubNo.Value : null;
            clsOrdersCosts.Units = clsOrderCost.strUnits;
            string strErrText = string.Empty;
            // The validator writes its message into strErrText; on failure that text becomes the
            // message of a plain Exception, not a CIHDDBException.
            if (clsOrdersCostsValidate.CompleteOfValidate(clsOrdersCosts, ref strErrText))
            {
                try
                {
                    this.clsOrdersCostsDAO.InsertOrderCosts(clsOrdersCosts);
                    // The method reports 1 whenever the DAO insert returns without throwing.
                    return 1;
                }
                catch (Exception ex)
                {
                    CIHDDBBase.AddLog(ex);
                    throw new CIHDDBException(ex);
                }
            }
            else
            {
                throw new Exception(strErrText);
            }
        }
        /// <summary>
        /// 删除医嘱计费记录
        /// </summary>
        /// <param name="clsOrderCost"></param>
        /// <returns></returns>
        public int DeleteOrderCost(IHDOrderCost clsOrderCost)
        {
            string strErrText = string.Empty;
            // Here the validator receives the IHDOrderCost model directly, unlike
            // InsertOrderCosts, which validates the mapped entity.
            if (clsOrdersCostsValidate.CompleteOfValidate(clsOrderCost, ref strErrText))
            {
                try
                {
                    // The always-true 1 = 1 lets every later condition begin with and, whatever
                    // subset of fields is set.
                    string strWhere = "from OrdersCosts a where 1 = 1";
                    //构造查询条件
                    if (clsOrderCost.strPatientID != null && clsOrderCost.strPatientID != string.Empty)
                    {
                        // The patient id is added only when it is non-null and non-empty; its
                        // formatting is done by IHDFormatSQL.FormatSQL.
                        strWhere += IHDFormatSQL.FormatSQL(" and {0} = {1}", "a.Id.PatientId", clsOrderCost.strPatientID);
                    }
                    if (clsOrderCost.nItemNo.HasValue)
                    {
                        // Numeric keys are appended only when they have values. A record with only
                        // OrderNo 5 and VisitID 2 yields from OrdersCosts a where 1 = 1 and
                        // a.Id.OrderNo = 5 and a.Id.VisitId = 2. With no fields set, the filter is
                        // just 1 = 1.
                        strWhere += " and a.Id.ItemNo = " + clsOrderCost.nItemNo;
                    }
                    if (clsOrderCost.nOrderNo.HasValue)
                    {
                        strWhere += " and a.Id.OrderNo = " + clsOrderCost.nOrderNo;
                    }
                    if (clsOrderCost.nVisitID.HasValue)
                    {
                        strWhere += " and a.Id.VisitId = " + clsOrderCost.nVisitID;
                    }
                    //删除
                    this.clsOrdersCostsDAO.delOrderCost(strWhere);
                    // The method reports 1 once the DAO delete returns, regardless of how many
                    // rows matched.
                    return 1;
                }
                catch (Exception ex)
                {
                    CIHDDBBase.AddLog(ex);
                    throw new CIHDDBException(ex);
                }
            }
            else
            {
                throw new Exception(strErrText);
            }
        }

        /// <summary>
        /// Deletes by an entity key built from patient id, order number and visit id, with ItemNo
        /// fixed at 0 and OrderSubNo carried when present. No validator is consulted, so a null
        /// OrderNo or VisitID throws at .Value.
        /// </summary>
        public int DeleteOrderCosts(IHDOrderCost clsOrderCost)
        {
            ModelMapping.OrdersCosts clsOrdersCosts = new ModelMapping.OrdersCosts();
            clsOrdersCosts.Id = new ModelMapping.OrdersCostsId();
            clsOrdersCosts.Id.PatientId = clsOrderCost.strPatientID;
            clsOrdersCosts.Id.ItemNo = (decimal)0;
            clsOrdersCosts.Id.OrderNo = (decimal)clsOrderCost.nOrderNo.Value;
            clsOrdersCosts.Id.VisitId = (decimal)clsOrderCost.nVisitID.Value;
            clsOrdersCosts.OrderSubNo = clsOrderCost.nOrderSubNo.HasValue ? (decimal?)clsOrderCost.nOrderSubNo.Value : null;
                try
                {
                    this.clsOrdersCostsDAO.DeleteOrderCost(clsOrdersCosts);
                    return 1;
                }
                catch (Exception ex)
                {
                    CIHDDBBase.AddLog(ex);
                    throw new CIHDDBException(ex);
                }
        }
        
        /// <summary>
        /// 查询医嘱计费记录
        /// </summary>
        /// <param name="clsOrderCostQry"></param>
        /// <param name="clsListOrderCost"></param>
        /// <returns></returns>
        public int SearchOrderCostList(IHDOrderCostQry clsOrderCostQry, ref IHDOrderCostList clsListOrderCost)
        {
            string strErrText = string.Empty;
            // The boolean result is ignored; success is judged only by whether the validator left
            // strErrText empty.
            this.clsOrdersCostsValidate.CompleteOfValidate(clsOrderCostQry, ref strErrText);
            if (string.IsNullOrEmpty(strErrText))
            {
                // Only filters with usable values go into this dictionary, which is handed to the
                // DAO's search.
                Dictionary<string, object> lstPara = new Dictionary<string, object>();
                //构造查询条件
                if (!string.IsNullOrEmpty(clsOrderCostQry.strPatientID))
                {
                    lstPara.Add("PatientID", clsOrderCostQry.strPatientID);
                }
                // VisitId, OrderNo and OrderSubNo are skipped when null or 0, so a query with
                // nVisitID 0 and nOrderNo 12 filters by OrderNo alone, plus patient id if one is
                // given.
                if (clsOrderCostQry.nVisitID.HasValue && clsOrderCostQry.nVisitID != 0 && clsOrderCostQry.nVisitID.HasValue)
                {
                    lstPara.Add("VisitId", clsOrderCostQry.nVisitID);
                }
                if (clsOrderCostQry.nOrderNo.HasValue && clsOrderCostQry.nOrderNo != 0 && clsOrderCostQry.nOrderNo.HasValue)
                {
                    lstPara.Add("OrderNo", clsOrderCostQry.nOrderNo);
                }
                if (clsOrderCostQry.nOrderSubNo.HasValue && clsOrderCostQry.nOrderSubNo != 0 && clsOrderCostQry.nOrderSubNo.HasValue)
                {
                    lstPara.Add("OrderSubNo", clsOrderCostQry.nOrderSubNo);
                }
                List<ModelMapping.OrdersCosts> lstOrdersCosts;
                try
                {
                    lstOrdersCosts = this.clsOrdersCostsDAO.SearchOrderCostList(lstPara);
                }
                catch (Exception ex)
                {
                    CIHDDBBase.AddLog(ex);
                    throw new CIHDDBException(ex);
                }
                // A null list is replaced with a new one that the caller sees through ref. An
                // existing list is not cleared, so results are appended and the returned count
                // includes entries it already held.
                if (clsListOrderCost == null)
                {
                    clsListOrderCost = new IHDOrderCostList();
                }
                foreach (ModelMapping.OrdersCosts clsOrdersCosts in lstOrdersCosts)
                {
                    IHDOrderCost clsOrderCost = new IHDOrderCost();
                    clsOrderCost.dAmount = DataTransactionMethod.GetDoubleValue(clsOrdersCosts.Amount);
                    clsOrderCost.dCosts = DataTransactionMethod.GetDoubleValue(clsOrdersCosts.Costs);
                    clsOrderCost.dTotalAmount = DataTransactionMethod.GetDoubleValue(clsOrdersCosts.TotalAmount);
                    // The stored item class string is read as a char and mapped back to
                    // IHDEnumChargeItemClass, reversing the char cast used on insert.
                    clsOrderCost.eChargeItemClass = DataTransactionMethod.GetEnumValue<IHDEnumChargeItemClass>(DataTransactionMethod.GetCharValue(clsOrdersCosts.ItemClass));

                    // Decimal key columns are converted back to int through DataTransactionMethod.
                    clsOrderCost.nItemNo = DataTransactionMethod.GetIntValue(clsOrdersCosts.Id.ItemNo);
                    clsOrderCost.nOrderNo = DataTransactionMethod.GetIntValue(clsOrdersCosts.Id.OrderNo);
                    clsOrderCost.nOrderSubNo = DataTransactionMethod.GetIntValue(clsOrdersCosts.OrderSubNo);
                    clsOrderCost.nVisitID = DataTransactionMethod.GetIntValue(clsOrdersCosts.Id.VisitId);

                    clsOrderCost.strItemCode = DataTransactionMethod.GetStrValue(clsOrdersCosts.ItemCode);
                    clsOrderCost.strItemName = DataTransactionMethod.GetStrValue(clsOrdersCosts.ItemName);
                    clsOrderCost.strItemSpec = DataTransactionMethod.GetStrValue(clsOrdersCosts.ItemSpec);
                    clsOrderCost.strPatientID= DataTransactionMethod.GetStrValue(clsOrdersCosts.Id.PatientId);
                    clsOrderCost.strUnits = DataTransactionMethod.GetStrValue(clsOrdersCosts.Units);
                    clsListOrderCost.Add(clsOrderCost);
                }
                return clsListOrderCost.Count;
            }
            else
            {
                // A validation message surfaces as a plain Exception carrying that text.
                throw new Exception(strErrText);
            }
        }
        
        #endregion
        /// <summary>
        /// 批量插入医嘱计费记录
        /// </summary>
        /// <param name="clsListOrderCost"></param>
        /// <returns></returns>
        public int InsertOrderCosts1(IHDOrderCostList clsListOrderCost)
        {

            
            // Tag passed to the DAO that identifies what it executes for the batch insert.
            string strSQLTag = "order_oper_pkg_new.insert_orders_costs";
            string strSep = "&";
            // One builder per column, thirteen in all, matching the thirteen parameters added
            // below; each index holds the same field for every record.
            StringBuilder[] sbInsertOrderCosts = new StringBuilder[13];
            for (int i = 0; i < 13; i++)
            {
                sbInsertOrderCosts[i] = new StringBuilder();
            }


            // Each record appends its value and an & to every builder. For two records, the
            // patient builder reads P1&P2&, ending with a separator. A null value leaves an empty
            // slot, as in P1&&. A null list throws here.
            foreach (IHDOrderCost clsOrderCost in clsListOrderCost)
            {
                sbInsertOrderCosts[0].Append(clsOrderCost.strPatientID).Append(strSep);
                sbInsertOrderCosts[1].Append(clsOrderCost.nVisitID.ToString()).Append(strSep);
                sbInsertOrderCosts[2].Append(clsOrderCost.nOrderNo.ToString()).Append(strSep);
                sbInsertOrderCosts[3].Append(clsOrderCost.nOrderSubNo.ToString()).Append(strSep);
                sbInsertOrderCosts[4].Append(clsOrderCost.nItemNo.ToString()).Append(strSep);
                sbInsertOrderCosts[5].Append(
                    (clsOrderCost.eChargeItemClass.HasValue ? (char?)clsOrderCost.eChargeItemClass.Value : null).ToString()).Append(strSep);
                sbInsertOrderCosts[6].Append(clsOrderCost.strItemName).Append(strSep);
                sbInsertOrderCosts[7].Append(clsOrderCost.strItemCode).Append(strSep);
                sbInsertOrderCosts[8].Append(clsOrderCost.strItemSpec).Append(strSep);
                sbInsertOrderCosts[9].Append(clsOrderCost.strUnits).Append(strSep);
                // Doubles are written with ToString(), so their text follows the current culture's
                // number format.
                sbInsertOrderCosts[10].Append(clsOrderCost.dAmount.ToString()).Append(strSep);
                sbInsertOrderCosts[11].Append(clsOrderCost.dTotalAmount.ToString()).Append(strSep);
                sbInsertOrderCosts[12].Append(clsOrderCost.dCosts.ToString()).Append(strSep);
            }

            Dictionary<string, Object> lstPara = new Dictionary<string, Object>();
            // Each parameter name is paired with the builder of the same index, so the column
            // order here must match the builder indices above.
            lstPara.Add("PATIENT_ID_STR", sbInsertOrderCosts[0].ToString());
            lstPara.Add("VISIT_ID_STR", sbInsertOrderCosts[1].ToString());
            lstPara.Add("ORDER_NO_STR", sbInsertOrderCosts[2].ToString());
            lstPara.Add("ORDER_SUB_NO_STR", sbInsertOrderCosts[3].ToString());
            lstPara.Add("ITEM_NO_STR", sbInsertOrderCosts[4].ToString());
            lstPara.Add("ITEM_CLASS_STR", sbInsertOrderCosts[5].ToString());
            lstPara.Add("ITEM_NAME_STR", sbInsertOrderCosts[6].ToString());
            lstPara.Add("ITEM_CODE_STR", sbInsertOrderCosts[7].ToString());
            lstPara.Add("ITEM_SPEC_STR", sbInsertOrderCosts[8].ToString());
            lstPara.Add("UNITS_STR", sbInsertOrderCosts[9].ToString());
            lstPara.Add("AMOUNT_STR", sbInsertOrderCosts[10].ToString());
            lstPara.Add("TOTAL_AMOUNT_STR", sbInsertOrderCosts[11].ToString());
            lstPara.Add("COSTS_STR", sbInsertOrderCosts[12].ToString());
           
            try
            {
                this.clsOrdersCostsDAO.InsertOrderCostsList(strSQLTag, lstPara);
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            // Returns 1 once the DAO call finishes, whatever the record count. An empty list also
            // gets here, with every parameter an empty string.
            return 1;
        }

    }
}
