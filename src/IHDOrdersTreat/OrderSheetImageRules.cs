/*
 * Handles the writing marks of an order sheet, which record which order and sub-order sits on
 * which page and line of a patient's sheet of a given type. Search and delete build their query
 * text by concatenation, insert fills a native SQL template through IHDFormatSQL, and all three
 * pass the text to the DAO given to the constructor. Insert also needs a validator set through
 * SetValidate first. Every method checks its parameters inside the try, so bad input surfaces as a
 * logged CIHDDBException, just as database errors do.
 */
using System;
using System.Linq;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDOrdersTreat
{
    /// <summary>
    /// 医嘱单的业务控制
    /// </summary>
    public class OrderSheetImageRules : CIHDDBBase, IValidatenable<OrderSheetImageValidate>
    {
        /// <summary>
        /// Holds the DAO passed to the constructor; every query in this class runs through it.
        /// </summary>
        private OrderSheetImageDAO classDictDAO;
        /// <summary>
        /// Stays null until SetValidate is called; InsertOrderSheetImage dereferences it, so
        /// calling insert first fails with a null reference that is wrapped as CIHDDBException.
        /// </summary>
        private OrderSheetImageValidate classDictValidate;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="classDictDAO">医嘱单数据操作类</param>
        public OrderSheetImageRules(OrderSheetImageDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        /// <summary>
        /// 参数验证的方法
        /// </summary>
        /// <param name="validateClass"></param>
        public void SetValidate(OrderSheetImageValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="strValue">原始值</param>
        /// <returns>转义后的值</returns>
        private static string EscapeSqlValue(string strValue)
        {
            // Doubles each single quote so a value stays one quoted literal, e.g. ab'c becomes
            // ab''c; null stays null.
            return strValue == null ? null : strValue.Replace("'", "''");
        }

        /// <summary>
        /// 查询书写标记
        /// </summary>
        /// <param name="clsOrderSheetImageQry"></param>
        /// <param name="clsListOrderSheetImage"> </param>
        /// <returns></returns>
        public int SearchOrderSheetImage(IHDOrderSheetImageQry clsOrderSheetImageQry, ref IHDOrderSheetImageList clsListOrderSheetImage)
        {
            int nRecCnt = 0;       // 最终的结果集
            try
            {
                if (clsOrderSheetImageQry == null)
                    throw new CIHDDBInvalidParamExp("clsOrderSheetImageQry");
                // The result list must exist because it is cleared before the DAO fills it.
                if (clsListOrderSheetImage == null) throw new CIHDDBInvalidParamExp("clsListOrderSheetImage");

                if (clsOrderSheetImageQry.strPatientId == null || clsOrderSheetImageQry.strPatientId == String.Empty)
                    throw new CIHDDBInvalidParamExp("clsOrderSheetImageQry.strPatientId");

                if (!clsOrderSheetImageQry.nVisitID.HasValue)
                    throw new CIHDDBInvalidParamExp("clsOrderSheetImageQry.nVisitID");

                if (!clsOrderSheetImageQry.eOrderSheetType.HasValue)
                    throw new CIHDDBInvalidParamExp("clsOrderSheetImageQry.eOrderSheetType");

                // HQL over the mapped entity, in which patient, visit and sheet type are required
                // and page and line narrow the result only when given. For patient P1, visit 2,
                // type 1 and page 3 the text reads a.Id.PatientId='P1' and a.Id.VisitId=2 and
                // a.Id.OrderSheetType=1 and a.Id.PageNo=3 followed by the sort.
                string stQryHql = "select a from OrdersSheetImage a where a.Id.PatientId='" + EscapeSqlValue(clsOrderSheetImageQry.strPatientId) +
                                  "' and a.Id.VisitId=" + clsOrderSheetImageQry.nVisitID + " and a.Id.OrderSheetType=" +
                                  (int?)clsOrderSheetImageQry.eOrderSheetType;
                if (clsOrderSheetImageQry.nLineNo != null)
                {
                    stQryHql += " and a.Id.LineNo=" + clsOrderSheetImageQry.nLineNo;
                }
                if (clsOrderSheetImageQry.nPageNo != null)
                {
                    stQryHql += " and a.Id.PageNo=" + clsOrderSheetImageQry.nPageNo;
                }
                // Sorting by page, then line, both descending, puts the last written position
                // first.
                stQryHql += " order by a.Id.PageNo desc,a.Id.LineNo desc";

                // Earlier contents are dropped, so the list holds only this query's rows.
                clsListOrderSheetImage.Clear();
                nRecCnt = classDictDAO.SearchOrderSheetImage(stQryHql, ref clsListOrderSheetImage);
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }

            return nRecCnt;
        }

        /// <summary>
        /// 插入书写标记
        /// </summary>
        /// <param name="info">插入的信息</param>
        /// <returns></returns>
        public int InsertOrderSheetImage(IHDOrderSheetImage info)
        {
            int lvid = 0;
            try
            {
                string str = string.Empty;
                // CompleteOfValidate reports through its ref string why the model fails, and the
                // else branch uses that text as the exception message.
                if (classDictValidate.CompleteOfValidate(info, ref str))
                {
                    // Native SQL in which placeholders 1 to 10 are columns and 11 to 20 are their
                    // values in the same order. Only the patient ID and the description are quoted
                    // and escaped; the sheet type enum is turned into its number as a string.
                    string strSql =
                        "insert into {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10}) values ('{11}',{12},{13},{14},{15},{16},{17},'{18}',{19},{20})";
                    strSql = IHDFormatSQL.FormatSQL(strSql, "ORDERS_SHEET_IMAGE T1",
                                                    "T1.PATIENT_ID",
                                                    "T1.VISIT_ID",
                                                    "T1.ORDER_SHEET_TYPE",
                                                    "T1.PAGE_NO",
                                                    "T1.LINE_NO",
                                                    "T1.ORDER_NO",
                                                    "T1.ORDER_SUB_NO",
                                                    "T1.DESCRIPTION",
                                                    "T1.START_PAGE_NO",
                                                    "T1.START_LINE_NO", EscapeSqlValue(info.strPatientId),
                                                    info.nVisitID,
                                                    DataTransactionMethod.GetStrValue((int?)info.eOrderSheetType),info.nPageNo,info.nLineNo,
                                                    info.nOrderNo,info.nOrderSubNo,EscapeSqlValue(info.strDescription),info.nStartPageNO,
                                                    info.nStartLineNO
                        );
                    lvid = classDictDAO.ExecuteSQL(strSql);
                }
                else
                {
                    // Thrown inside the try, so the validation message reaches the caller wrapped
                    // in CIHDDBException.
                    throw new Exception(str);
                }
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return lvid;

        }

        /// <summary>
        /// 删除书写标记记录
        /// </summary>
        /// <param name="clsOrderSheetImageQry"></param>
        /// <returns></returns>
        public int DeleteOrdersSheetImage(IHDOrderSheetImageQry clsOrderSheetImageQry)
        {
            int nRecCnt = 0;       // 最终的结果集
            try
            {
                if (clsOrderSheetImageQry == null)
                    throw new CIHDDBInvalidParamExp("clsOrderSheetImageQry");

                // Refuses a delete only when every condition is empty, since "where 1=1" alone
                // would remove every row. Any single condition is enough to proceed; page and line
                // count as one condition only when both are set.
                if (!clsOrderSheetImageQry.eOrderSheetType.HasValue &&
                    !(clsOrderSheetImageQry.nPageNo.HasValue && clsOrderSheetImageQry.nLineNo.HasValue) && !clsOrderSheetImageQry.nVisitID.HasValue &&
                    (clsOrderSheetImageQry.strPatientId == null || clsOrderSheetImageQry.strPatientId == String.Empty))
                    throw new CIHDDBInvalidParamExp("删除的条件不能都为空");

                // 执行删除语句
                string stSql = "delete from Orders_Sheet_Image T where 1=1";

                // Each condition is added only when its value is present, and the patient ID is
                // the only value escaped.
                if (clsOrderSheetImageQry.strPatientId != null && clsOrderSheetImageQry.strPatientId != String.Empty)
                {
                    stSql = stSql + " and T.Patient_Id='" + EscapeSqlValue(clsOrderSheetImageQry.strPatientId) + "'";
                }

                // Visit and sheet type are compared with quoted numbers, e.g. T.Visit_Id='2'.
                if (clsOrderSheetImageQry.nVisitID != null)
                    stSql = stSql + " and T.Visit_Id='" + clsOrderSheetImageQry.nVisitID + "'";

                if (clsOrderSheetImageQry.eOrderSheetType != null)
                    stSql = stSql + " and T.Order_sheet_type='" + (int?)clsOrderSheetImageQry.eOrderSheetType + "'";

                if (clsOrderSheetImageQry.nPageNo != null && clsOrderSheetImageQry.nLineNo != null)
                {
                    stSql += " and (( T.Page_No=" + clsOrderSheetImageQry.nPageNo + " and T.Line_No>" +
                             clsOrderSheetImageQry.nLineNo + ") or T.Page_No>" + clsOrderSheetImageQry.nPageNo + ")";
                }

                // The result is the count the DAO reports for the native SQL delete.
                nRecCnt = classDictDAO.DeleteOrdersSheetImage(stSql);
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }

            return nRecCnt;
        }

        /// <summary>
        /// 查询全部的书写标记
        /// </summary>
        /// <param name="clsOrderSheetImageDataQry"></param>
        /// <param name="clsListOrderSheetImageData"> </param>
        /// <returns></returns>
        public int SearchOrderSheetImageData(IHDOrderSheetImageDataQry clsOrderSheetImageDataQry, ref IHDOrderSheetImageDataList clsListOrderSheetImageData)
        {
            int nRecCnt = 0;       // 最终的结果集
            try
            {
                if (clsOrderSheetImageDataQry == null)
                    throw new CIHDDBInvalidParamExp("clsOrderSheetImageQry");
                if (clsListOrderSheetImageData == null) throw new CIHDDBInvalidParamExp("clsListOrderSheetImageData");
                // This check ensures the cast below can read .Value.
                if (!clsOrderSheetImageDataQry.eOrderSheetType.HasValue) throw new CIHDDBInvalidParamExp("clsOrderSheetImageDataQry.eOrderSheetType");

                if (clsOrderSheetImageDataQry.strPatientId == null || clsOrderSheetImageDataQry.strPatientId == String.Empty)
                    throw new CIHDDBInvalidParamExp("clsOrderSheetImageDataQry.strPatientId");

                if (!clsOrderSheetImageDataQry.nVisitID.HasValue)
                    throw new CIHDDBInvalidParamExp("clsOrderSheetImageDataQry.nVisitID");

                // The (+) makes ORDERS the optional side, so every image row for the patient,
                // visit and sheet type is returned even when its order and sub-order have no
                // ORDERS row; the columns of both tables come back together.
                string stQryHql = "select a.*,b.* from ORDERS a,ORDERS_SHEET_IMAGE b where b.PATIENT_ID=a.PATIENT_ID(+) and b.VISIT_ID=a.VISIT_ID(+)" +
                                  " and b.ORDER_NO=a.ORDER_NO(+) and b.ORDER_SUB_NO=a.ORDER_SUB_NO(+) and b.PATIENT_ID='" +
                                  EscapeSqlValue(clsOrderSheetImageDataQry.strPatientId) + "' and b.VISIT_ID=" + clsOrderSheetImageDataQry.nVisitID +
                                  " and b.ORDER_SHEET_TYPE=" + (int)clsOrderSheetImageDataQry.eOrderSheetType.Value;

                // A null or empty page list skips the filter, so all pages are returned.
                if (clsOrderSheetImageDataQry.nListPageNo != null && clsOrderSheetImageDataQry.nListPageNo.Count > 0)
                {
                    string strPage = string.Empty;
                    foreach (int i in clsOrderSheetImageDataQry.nListPageNo)
                    {
                        // Each page adds a bracketed test and a trailing or; for pages 1 and 2 the
                        // text becomes (b.PAGE_NO=1 or b.PAGE_NO=1) or(b.PAGE_NO=2 or b.PAGE_NO=2)
                        // or.
                        strPage = strPage + "(b.PAGE_NO=" + i + " or b.PAGE_NO=" + i + ") or";
                    }
                    if (strPage.Length > 3)
                    {
                        // Cuts the last three characters, the final " or", which leaves a complete
                        // expression.
                        strPage = strPage.Substring(0, strPage.Length - 3);
                    }
                    stQryHql += " and (" + strPage + ")";
                }


                // Sorting by page, then line, both ascending, is the reverse of
                // SearchOrderSheetImage, so rows follow the order in which the sheet was written.
                stQryHql += " order by b.PAGE_NO,b.LINE_NO";


                // Unlike SearchOrderSheetImage, this method does not clear the list before the DAO
                // call.
                nRecCnt = classDictDAO.SearchOrderSheetImageData(stQryHql, ref clsListOrderSheetImageData);
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }

            return nRecCnt;
        }
    }
}
