/*
 * Builds HQL and native SQL strings for drug stock queries and stock quantity updates, then hands
 * them to an IDrugStockDAO. The constructor creates a DrugStockDAO over the given NHibernate
 * session and a DrugStockValidate. Most methods first ask that validator for an error string and
 * throw CIHDDBInvalidParamExp if it is not empty. String values are put inside single quotes after
 * EscapeSqlValue, and the {n} placeholders are filled by IHDFormatSQL.FormatSQL or string.Format.
 * Any exception is logged with CIHDDBBase.AddLog and rethrown wrapped in CIHDDBException.
 */
using System;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDMateriaTreat
{
    public class DrugStockRules : CIHDDBBase 
    {
        /// <summary>
        /// Created in the constructor over the session; every statement runs through it.
        /// </summary>
        private IDrugStockDAO idao;
        private DrugStockValidate vaildate;

        public DrugStockRules(NHibernate.ISession session)
        {
            vaildate = new DrugStockValidate();
            idao = new DrugStockDAO(session);
        }

        /// <summary>
        /// Doubles each single quote, so O'Neil becomes O''Neil and stays inside one quoted
        /// literal; null comes back as null, which string concatenation turns into an empty string.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 更新库存药品的库存数量
        /// </summary>
        /// <param name="strDrugCode">药品代码</param>
        /// <param name="strDrugSpecandFirmId">药品规格和生产商编码</param>
        /// <param name="strStorage">库存编码</param>
        /// <param name="dQuanty">变化的数量</param>
        /// <returns>0-成功,1-失败</returns>
        public int UpdateDrugStockQuanty(string strDrugCode, string strDrugSpecandFirmId, string strStorage, double dQuanty)
        {
            int nResult = 0;

            try
            {
                //1.参数验证
                string strError = vaildate.UpdateDrugStockQuantyValidate(strDrugCode, strDrugSpecandFirmId, strStorage);

                if (!string.IsNullOrEmpty(strError))
                {
                    throw new CIHDDBInvalidParamExp(strError);
                }
                //2 更新库存药品的库存数量
                string sql = "UPDATE {0} SET {1}={2}-(" + dQuanty + ") WHERE ({3}='" + EscapeSqlValue(strDrugCode) + "') AND ({4} || {5}='" + EscapeSqlValue(strDrugSpecandFirmId) + "') AND {6}='" + EscapeSqlValue(strStorage) + "'";

                // The seven arguments fill {0} to {6} in order; {1} and {2} both name T1.Quantity,
                // so the column is set from its own current value.
                sql = IHDFormatSQL.FormatSQL(sql, "DrugStock T1", "T1.Quantity", "T1.Quantity", "T1.Id.DrugCode", "T1.Id.DrugSpec", "T1.Id.FirmId", "T1.Id.Storage");

                // The DAO's result is returned as it is.
                nResult = idao.UpdateDrugStockQuanty(sql);
            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);

                throw new CIHDDBException(e);
            }

            return nResult;
        }

        /// <summary>
        /// 按条件查询库存药品，以Code进行判定。
        /// </summary>
        /// <param name="clsDrugStockQry">查询条件信息</param>
        /// <param name="clslistDrugStockInfo">查询结果的数组结构</param>
        /// <returns>0-成功，1-失败</returns>
        public int SearchDrugStock(IHDDrugStockQry clsDrugStockQry, ref IHDDrugStockInfoList clslistDrugStockInfo)
        {
            int nResult = 0;

            try
            {
                //1.参数验证
                string strError = vaildate.SearchDrugStockValidate(clsDrugStockQry, clslistDrugStockInfo);

                if (!string.IsNullOrEmpty(strError))
                {
                    throw new CIHDDBInvalidParamExp(strError);
                }

                //2.根据条件拼凑查询语句
                string strHQL = "from {0} where {1}='" + EscapeSqlValue(clsDrugStockQry.strStorage) + "'";
                strHQL = string.Format(strHQL, "DrugStock m", "m.Id.Storage");

                // Added only when the supply indicator has a value, and written without quotes.
                if (null != clsDrugStockQry.nSupplyIndicator)
                {
                    strHQL += IHDFormatSQL.FormatSQL(" and {0}=" + clsDrugStockQry.nSupplyIndicator, "m.SupplyIndicator");
                }

                // Skipped when null or empty; it compares spec joined with firm ID, as in
                // UpdateDrugStockQuanty.
                if (null != clsDrugStockQry.strDrugSpecAndFirmID && clsDrugStockQry.strDrugSpecAndFirmID != string.Empty)
                {
                    strHQL += IHDFormatSQL.FormatSQL(" and {0}||m.Id.FirmId ='" + EscapeSqlValue(clsDrugStockQry.strDrugSpecAndFirmID) + "'", "m.Id.DrugSpec");
                }

                // Only null skips this condition, so an empty code matches rows whose code is ''.
                if (null != clsDrugStockQry.strDrugCode)
                {
                    strHQL += string.Format(" and {0}='" + EscapeSqlValue(clsDrugStockQry.strDrugCode) + "'", "m.Id.DrugCode");
                }

                // The list condition is added in addition to the single-code condition, so both
                // can narrow the same query.
                if (null != clsDrugStockQry.strListDrugCode && clsDrugStockQry.strListDrugCode.Count > 0)
                {
                    strHQL += IHDFormatSQL.FormatListSQL("m.Id.DrugCode", clsDrugStockQry.strListDrugCode);
                }

                //3.执行查询操作
                nResult = idao.SearchDrugStock(strHQL, ref clslistDrugStockInfo);
            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);

                throw new CIHDDBException(e);
            }

            //4.返回
            return nResult;
        }

        /// <summary>
        /// 根据药品编码查询药价表信息
        /// </summary>
        /// <param name="strDrugCode">药品编码</param>
        /// <param name="doctorDrugInfo">查询结果的数组结构</param>
        /// <returns>0-成功,1-失败</returns>
        public int GetDrugInformationByDrugCode(string strDrugCode, ref IHDDoctorDrugInfoList doctorDrugInfo)
        {
            int nResult = 0;

            try
            {
                //1.参数验证
                if (string.IsNullOrEmpty(strDrugCode))
                {
                    throw new CIHDDBInvalidParamExp("strDrugCode");
                }
                // A null list is replaced so the caller's ref gets one; an existing list is passed
                // on without being cleared.
                if (null == doctorDrugInfo) doctorDrugInfo = new IHDDoctorDrugInfoList();

                //2.执行查询操作
                string strSQL = "SELECT m.CHARGE_TYPE,t.UNITS,t.RETAIL_PRICE,t.DRUG_SPEC,t.AMOUNT_PER_PACKAGE,t.DRUG_CODE FROM DRUG_PRICE_LIST t,OFFICIAL_DRUG_CATALOG m WHERE (t.DRUG_CODE =m.DRUG_CODE(+))  and ((t.DRUG_CODE = '{0}') and (t.STOP_DATE is null)) GROUP BY t.DRUG_CODE,m.CHARGE_TYPE,t.DRUG_SPEC,t.UNITS, t.RETAIL_PRICE,t.AMOUNT_PER_PACKAGE";
                strSQL = string.Format(strSQL, EscapeSqlValue(strDrugCode));
                // The DAO's return value is not kept, so success always returns 0.
                idao.GetDrugInformationByDrugCode(strSQL, ref doctorDrugInfo);
            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);

                throw new CIHDDBException(e);
            }

            return nResult;
        }

        /// <summary>
        /// 按条件查询库存药品的细节信息
        /// </summary>
        /// <param name="clsDrugStockQry">查询条件信息</param>
        /// <param name="clslistDrugStockInfo">查询结果的数组结构</param>
        /// <returns>0-成功，1-失败</returns>
        public int SearchDrugStockDetail(IHDDrugStockQry clsDrugStockQry, ref IHDDrugStockInfoList clslistDrugStockInfo)
        {
            int nResult = 0;

            try
            {
                //1.参数验证
                string strError = vaildate.SearchDrugStockDetailValidate(clsDrugStockQry, clslistDrugStockInfo);

                if (!string.IsNullOrEmpty(strError))
                {
                    throw new CIHDDBInvalidParamExp(strError);
                }

                //2.根据条件拼凑查询语句
                string strHQL = "SELECT d.DRUG_CODE,s.STORAGE, d.DRUG_SPEC,s.FIRM_ID,s.UNITS,s.BATCH_NO,s.EXPIRE_DATE,s.Sub_Storage,d.dose_units,d.dose_per_unit,d.administration,d.notes,s.supply_indicator,s.quantity FROM DRUG_DICT d, DRUG_STOCK s WHERE (s.DRUG_CODE = d.DRUG_CODE) and (s.drug_spec = d.DRUG_SPEC) and   s.supply_indicator=1  ";

                if (null != clsDrugStockQry.strDrugCode)
                {
                    strHQL += string.Format(" and {0}='" + EscapeSqlValue(clsDrugStockQry.strDrugCode) + "'", "s.Drug_Code");
                }

                // With neither the drug code nor the storage list set, every stock row with supply
                // indicator 1 is returned.
                if (null != clsDrugStockQry.strListStorage && clsDrugStockQry.strListStorage.Count > 0)
                {
                    strHQL += IHDFormatSQL.FormatListSQL("s.STORAGE", clsDrugStockQry.strListStorage);
                }

                //3.执行查询操作
                nResult = idao.SearchDrugStockDetail(strHQL, ref clslistDrugStockInfo);
            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);

                throw new CIHDDBException(e);
            }

            //4.返回
            return nResult;
        }

        /// <summary>
        /// 配伍禁忌的查询
        /// </summary>
        /// <param name="strDrugCode">药品编码</param>
        /// <param name="nCount">统计结果，>0成功，=0失败</param>
        public int GetPharmacologicalIncompatibility(string strDrugCode, ref int nCount)
        {
            int nResult = 0;

            try
            {
                //1.参数验证
                if (string.IsNullOrEmpty(strDrugCode))
                {
                    throw new CIHDDBInvalidParamExp("strDrugCode");
                }

                //2.执行查询操作
                string strSQL = "select count(*) as IsCompatible from {0} where {1}='{2}'";

                strSQL = IHDFormatSQL.FormatSQL(strSQL, "PIVA_PASSINVOKE_DEFINITION", "CODEARRAY", EscapeSqlValue(strDrugCode));

                // The DAO's return value is passed back, separately from the count in nCount.
                nResult = idao.GetPharmacologicalIncompatibility(strSQL, ref nCount);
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
