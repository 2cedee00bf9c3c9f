/*
 * Builds HQL price lookups and hands the query string to SearchListDAO. Each query joins
 * charge-standard price names (t1), clinic-to-charge mappings (t2) and clinic item names (t3), and
 * some also join pending doctor orders (DocOrderTemp) and drug stock tables. Most calls tell the
 * DAO how many columns each row carries. The item-name lookups and GetMedicineCostList call the
 * validator, so SetValidate must run before them. User text is quoted through EscapeHqlValue, and
 * clinic item classes are written as single characters. DAO failures are logged and rethrown as
 * CIHDDBException; validation failures are thrown as a plain Exception carrying the validator's
 * message.
 */
using System;
using System.Collections.Generic;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDDoctorOrderPrice
{
    public class SearchListRules:CIHDDBBase,IValidatenable<SearchListValidate>
    {
        private SearchListDAO clsSearchListDAO;
        /// <summary>
        /// Stays null until SetValidate is called. Only the item-name overloads of
        /// GetClinicItemPriceList and GetMedicineCostList read it.
        /// </summary>
        private SearchListValidate clsSearchListValidate;

        public SearchListRules(SearchListDAO clsDAO)
        {
            clsSearchListDAO = clsDAO;
        }

        public void SetValidate(SearchListValidate clsValidate)
        {
            clsSearchListValidate = clsValidate;
        }

        /// <summary>
        /// Doubles every single quote so the value stays inside its quoted HQL literal. For
        /// example, a'b becomes a''b. A null value is returned unchanged.
        /// </summary>
        private static string EscapeHqlValue(string strValue)
        {
            return strValue == null ? null : strValue.Replace("'", "''");
        }

        /// <summary>
        /// Finds the charge items and amounts for one clinic item, matched exactly by name and
        /// class. The six selected columns are name, charge class, spec, code, units and amount,
        /// which is the 6 passed to the DAO.
        /// </summary>
        public int GetClinicItemPriceList(IHDEnumClinicItemClass eClinicItemClass, string strItemName, ref IHDClinicItemPriceList clsListClinicItemPrice)
        {
            int nRtValue = 0;
            string strVaildateMessage =string.Empty;
            // On failure the message is thrown in the else branch, outside the try, so it is
            // neither logged nor wrapped in CIHDDBException.
            if (clsSearchListValidate.CompleteOfValidate(strItemName, ref strVaildateMessage))
            {   
                // t2 links a clinic item (class and code in t3) to a charge item (class and code
                // in t1). StdIndicator=1 keeps only price names flagged with 1.
                string strHql = "select t1.Id.ItemName,t2.ChargeItemClass,t2.ChargeItemSpec,t2.ChargeItemCode,t2.Units,t2.Amount" +
                                " from PriceItemNameDict t1,ClinicVsCharge t2,ClinicItemNameDict t3" +
                                " where t2.Id.ClinicItemClass=t3.Id.ItemClass" +
                                " and t2.Id.ClinicItemCode=t3.ItemCode" +
                                " and t2.ChargeItemClass=t1.Id.ItemClass" +
                                " and t2.ChargeItemCode=t1.ItemCode" +
                                " and t1.StdIndicator=1";                             
                strHql +=  "  and t3.Id.ItemName='"+EscapeHqlValue(strItemName)+"'";             
                // The enum's integer value is cast to a char and quoted. An enum member with value
                // 65 would therefore produce 'A', so the enum values must be character codes.
                strHql +=  "  and t3.Id.ItemClass='"+(char)(int)eClinicItemClass+"'";
                // A null list is replaced with a new instance, and the caller receives it through
                // ref.
                if (clsListClinicItemPrice == null)
                {
                    clsListClinicItemPrice = new IHDClinicItemPriceList();
                }
                try
                {
                    nRtValue = clsSearchListDAO.GetClinicItemPriceList(strHql, 6, ref clsListClinicItemPrice);
                }
                catch (Exception ex)
                {
                    // Logged once here and then rethrown as CIHDDBException built from the
                    // original exception.
                    CIHDDBBase.AddLog(ex);
                    throw new CIHDDBException(ex); 
                } 
            }
            else
            {
                throw new Exception(strVaildateMessage);
            }
            return nRtValue;
        }


        /// <summary>
        /// Same lookup, widened with OR to also return the charges of the administration item. That
        /// item is matched by the name in strAdministration under item class 'E'. Only strItemName
        /// goes through the validator; strAdministration is only escaped.
        /// </summary>
        public int GetClinicItemPriceList(IHDEnumClinicItemClass eClinicItemClass, string strItemName,string strAdministration, ref IHDClinicItemPriceList clsListClinicItemPrice)
        {
            int nRtValue = 0;
            string strVaildateMessage = string.Empty;
            if (clsSearchListValidate.CompleteOfValidate(strItemName, ref strVaildateMessage))
            {
                string strHql = "select t1.Id.ItemName,t2.ChargeItemClass,t2.ChargeItemSpec,t2.ChargeItemCode,t2.Units,t2.Amount" +
                                " from PriceItemNameDict t1,ClinicVsCharge t2,ClinicItemNameDict t3" +
                                " where t2.Id.ClinicItemClass=t3.Id.ItemClass" +
                                " and t2.Id.ClinicItemCode=t3.ItemCode" +
                                " and t2.ChargeItemClass=t1.Id.ItemClass" +
                                " and t2.ChargeItemCode=t1.ItemCode" +
                                " and t1.StdIndicator=1";
                // The outer parentheses keep the OR inside the filter. Without them the second
                // branch would match rows that ignore every join condition above.
                strHql += "  and ((t3.Id.ItemName='" + EscapeHqlValue(strItemName) + "'";
                strHql += "  and t3.Id.ItemClass='" + (char)(int)eClinicItemClass + "')";
                strHql += "  or (t3.Id.ItemName='" + EscapeHqlValue(strAdministration) + "'";
                strHql += "  and t3.Id.ItemClass='E'))";
                if (clsListClinicItemPrice == null)
                {
                    clsListClinicItemPrice = new IHDClinicItemPriceList();
                }
                try
                {
                    nRtValue = clsSearchListDAO.GetClinicItemPriceList(strHql, 6, ref clsListClinicItemPrice);
                }
                catch (Exception ex)
                {
                    CIHDDBBase.AddLog(ex);
                    throw new CIHDDBException(ex);
                }
            }
            else
            {
                throw new Exception(strVaildateMessage);
            }
            return nRtValue;
        }

        /// <summary>
        /// Prices every pending order in DocOrderTemp in one query. An order matches a clinic item
        /// by its text and class, and also by its administration against class 'E' items. The ten
        /// columns are the six price fields followed by patient id, visit id, order number and
        /// sub-number. No validator is used, so SetValidate is not needed first.
        /// </summary>
        public int GetClinicItemPriceList(ref IHDClinicItemPriceList clsListClinicItemPrice)
        {
            int nRtValue = 0;
            string strVaildateMessage = string.Empty;            
            string strHql = "select t1.Id.ItemName,t2.ChargeItemClass,t2.ChargeItemSpec,t2.ChargeItemCode,t2.Units,t2.Amount,t4.Id.PatientId,t4.Id.VisitId,t4.Id.OrderNo,t4.Id.OrderSubNo" +
                            " from PriceItemNameDict t1,ClinicVsCharge t2,ClinicItemNameDict t3,DocOrderTemp t4" +
                            " where t2.Id.ClinicItemClass=t3.Id.ItemClass" +
                            " and t2.Id.ClinicItemCode=t3.ItemCode" +
                            " and t2.ChargeItemClass=t1.Id.ItemClass" +
                            " and t2.ChargeItemCode=t1.ItemCode" +
                            " and t1.StdIndicator=1";
            strHql += "  and ((t3.Id.ItemName=t4.OrderText";
            strHql += "  and t3.Id.ItemClass=t4.OrderClass)";
            strHql += "  or (t3.Id.ItemName=t4.Administrator";
            strHql += "  and t3.Id.ItemClass='E'))";
            if (clsListClinicItemPrice == null)
            {
                clsListClinicItemPrice = new IHDClinicItemPriceList();
            }
            try
            {
                // The count of 10 must match the number of selected columns, because the DAO is
                // told how many columns each row has.
                nRtValue = clsSearchListDAO.GetClinicItemPriceList(strHql, 10, ref clsListClinicItemPrice);
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex); 
            } 
            return nRtValue;
        }

        /// <summary>
        /// Prices the drug orders in DocOrderTemp against stock held in one storage. distinct
        /// removes duplicate rows that the seven-table join can produce. The fifteen columns are
        /// the six price fields, the dictionary's units, dose units and dose per unit, the stock
        /// spec and firm, and the four order keys.
        /// </summary>
        public int GetDrugItemPriceList(string strStorageCode, ref IHDClinicItemPriceList clsListClinicItemPrice)
        {
            int nRtValue = 0;
            string strVaildateMessage = string.Empty;
            string strHql = "select distinct t1.Id.ItemName,t2.ChargeItemClass,t2.ChargeItemSpec,t2.ChargeItemCode,t2.Units,t2.Amount,"
                            + "t5.Units,t5.DoseUnits,t5.DosePerUnit,t7.Id.DrugSpec,t7.Id.FirmId,t4.Id.PatientId,t4.Id.VisitId,t4.Id.OrderNo,"
                            +"t4.Id.OrderSubNo"
                            + " from PriceItemNameDict t1,ClinicVsCharge t2,ClinicItemNameDict t3,DocOrderTemp t4,DrugDict t5,DrugPriceList t6,DrugStock t7"
                            + " where t2.Id.ClinicItemClass=t3.Id.ItemClass"
                            + " and t2.Id.ClinicItemCode=t3.ItemCode"
                            + " and t2.ChargeItemClass=t1.Id.ItemClass"
                            + " and t2.ChargeItemCode=t1.ItemCode"
                            + " and t1.StdIndicator=1";
            strHql += "  and t3.Id.ItemName=t4.OrderText";
            strHql += "  and t3.Id.ItemClass=t4.OrderClass";
            strHql += "  and t5.Id.DrugCode=t6.Id.DrugCode";
            strHql += "  and t7.Id.DrugCode=t6.Id.DrugCode";
            // Links stock to the price-list entry by comparing one concatenated string on each
            // side: the dictionary spec followed by the price-list firm, against the stock spec
            // followed by the stock firm.
            strHql += "  and t5.Id.DrugSpec || t6.Id.FirmId=t7.Id.DrugSpec || t7.Id.FirmId";
            // Restricts stock to the single storage code given, quoted through EscapeHqlValue.
            strHql += "  and t7.Id.Storage='" + EscapeHqlValue(strStorageCode) + "'";
            // Ties the drug price entry back to the charge code from the clinic mapping, so only
            // orders whose charge code is a drug code produce rows.
            strHql += "  and t6.Id.DrugCode=t2.ChargeItemCode";
            if (clsListClinicItemPrice == null)
            {
                clsListClinicItemPrice = new IHDClinicItemPriceList();
            }
            try
            {
                nRtValue = clsSearchListDAO.GetClinicItemPriceList(strHql, 15, ref clsListClinicItemPrice);
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex); 
            } 
            return nRtValue;
        }


        /// <summary>
        /// Same drug pricing, but across all storages and limited to the given drug codes. Storage
        /// is added as the sixteenth column, so distinct keeps rows from different stores apart.
        /// </summary>
        public int GetDrugItemPriceList(List<string> strListDrugCode, ref IHDClinicItemPriceList clsListClinicItemPrice)
        {
            int nRtValue = 0;
            string strVaildateMessage = string.Empty;
            string strHql = "select distinct t1.Id.ItemName,t2.ChargeItemClass,t2.ChargeItemSpec,t2.ChargeItemCode,t2.Units,t2.Amount,"
                            + "t5.Units,t5.DoseUnits,t5.DosePerUnit,t7.Id.DrugSpec,t7.Id.FirmId,t4.Id.PatientId,t4.Id.VisitId,t4.Id.OrderNo,"
                            + "t4.Id.OrderSubNo,t7.Id.Storage"
                            + " from PriceItemNameDict t1,ClinicVsCharge t2,ClinicItemNameDict t3,DocOrderTemp t4,DrugDict t5,DrugPriceList t6,DrugStock t7"
                            + " where t2.Id.ClinicItemClass=t3.Id.ItemClass"
                            + " and t2.Id.ClinicItemCode=t3.ItemCode"
                            + " and t2.ChargeItemClass=t1.Id.ItemClass"
                            + " and t2.ChargeItemCode=t1.ItemCode"
                            + " and t1.StdIndicator=1";
            strHql += "  and t3.Id.ItemName=t4.OrderText";
            strHql += "  and t3.Id.ItemClass=t4.OrderClass";
            strHql += "  and t5.Id.DrugCode=t6.Id.DrugCode";
            strHql += "  and t7.Id.DrugCode=t6.Id.DrugCode";
            strHql += "  and t5.Id.DrugSpec || t6.Id.FirmId=t7.Id.DrugSpec || t7.Id.FirmId";
            strHql += "  and t6.Id.DrugCode=t2.ChargeItemCode";
            // The fragment from IHDFormatSQL.FormatListSQL is appended straight after the last
            // join condition. It must therefore begin with its own connecting and.
            strHql += IHDFormatSQL.FormatListSQL("t5.Id.DrugCode",strListDrugCode);
            if (clsListClinicItemPrice == null)
            {
                clsListClinicItemPrice = new IHDClinicItemPriceList();
            }
            try
            {
                nRtValue = clsSearchListDAO.GetClinicItemPriceList(strHql, 16, ref clsListClinicItemPrice);
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex); 
            } 
            return nRtValue;
        }


        /// <summary>
        /// Validates both the item name and the storage, then finds the clinic item class, charge
        /// amount, price name, stock spec, firm and units for one clinic item in one storage. Here
        /// the clinic item code is joined directly to the stock drug code. The DAO is not given a
        /// column count.
        /// </summary>
        public int GetMedicineCostList(IHDEnumClinicItemClass eClinicItemClass, string strItemName,string strStorage,ref IHDMedicineCostList clsListMedicinerCost)
        {
            int nRtValue = 0;
            string strVaildateMessage = string.Empty;
            if (clsSearchListValidate.CompleteOfValidate(strItemName,strStorage, ref strVaildateMessage))
            {
                string strHql = "select t1.Id.ClinicItemClass,t1.Amount,t2.Id.ItemName,t3.Id.DrugSpec,t3.Id.FirmId,t4.Units from ClinicVsCharge t1,PriceItemNameDict t2," +
                        "DrugStock t3,DrugDict t4,ClinicItemNameDict t5 where t1.Id.ClinicItemClass=t5.Id.ItemClass";
                strHql += "  and t1.Id.ClinicItemCode=t5.ItemCode";
                strHql += "  and t1.ChargeItemClass=t2.Id.ItemClass";
                strHql += "  and t1.ChargeItemCode=t2.ItemCode";
                strHql += "  and t1.Id.ClinicItemCode=t3.Id.DrugCode";
                strHql += "  and t4.Id.DrugCode=t3.Id.DrugCode";
                // The dictionary row must match the stock row on both code and spec, so units come
                // from the matching spec.
                strHql += "  and t4.Id.DrugSpec=t3.Id.DrugSpec";
                strHql += "  and t5.Id.ItemClass='"+(char)(int)eClinicItemClass+"'";
                strHql += "  and t5.Id.ItemName='" + EscapeHqlValue(strItemName) + "'";
                strHql += "  and t3.Id.Storage='"+EscapeHqlValue(strStorage)+"'";
                if (clsListMedicinerCost == null)
                {
                    clsListMedicinerCost = new IHDMedicineCostList();
                }
                try
                {
                    // Failures inside the DAO are logged and wrapped, but a failed validation
                    // above is thrown as a plain Exception without logging.
                    nRtValue = clsSearchListDAO.GetMedicineCostList(strHql, ref clsListMedicinerCost);
                }
                catch (Exception ex)
                {
                    CIHDDBBase.AddLog(ex);
                    throw new CIHDDBException(ex); 
                } 
            }
            else
            {
                throw new Exception(strVaildateMessage);
            }
            return nRtValue;
        }
          
         
    }
}
