/*
 * Turns inpatient temporary prescription items into drug prescription detail entities and saves
 * them one by one through the DAO. It also deletes detail rows whose date and number key matches a
 * given list. SetValidate must be called before InsertInHosPrescItemTempList, because the insert
 * loop calls the validator for every item. Both public methods log any exception, including their
 * own parameter errors, and rethrow it wrapped in CIHDDBException.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDInHosPrescInfo
{
        public class DrugPrescDetailTempRules : CIHDDBBase, IValidatenable<DrugPrescDetailTempValidate>
        {
            /// <summary>
            /// DAO given to the constructor, used for both saving and deleting.
            /// </summary>
            DrugPrescDetailTempDAO clsDAO;
            /// <summary>
            /// Stays null until SetValidate is called, so the insert fails on its first item if
            /// that call is skipped.
            /// </summary>
            DrugPrescDetailTempValidate clsValidate;

            #region 构造方法
            public DrugPrescDetailTempRules(DrugPrescDetailTempDAO classDA0)
            {
                this.clsDAO = classDA0;
            }
            #endregion

            #region IValidatenable 成员
            public void SetValidate(DrugPrescDetailTempValidate validateClass)
            {
                this.clsValidate = validateClass;
            }
            #endregion

            #region 私有方法
            /// <summary>
            /// 从IHD类库映射到表定义 DrugPrescDetailTemp
            /// </summary>
            static ModelMapping.DrugPrescDetailTemp CoverIHDClassToEntity(IHDInHosPrescItemTemp clsInHosPrescItemTemp)
            {
                // The composite key is built from prescription date, prescription number and item
                // number. All three must be non-null, or .Value throws.
                ModelMapping.DrugPrescDetailTemp clsDrugPrescDetailTemp = new ModelMapping.DrugPrescDetailTemp();

                ModelMapping.DrugPrescDetailTempId clsDrugPrescDetailTempId = new ModelMapping.DrugPrescDetailTempId();

                clsDrugPrescDetailTempId.PrescDate = clsInHosPrescItemTemp.dtPrescDate.Value;
                clsDrugPrescDetailTempId.PrescNo = (decimal)clsInHosPrescItemTemp.nPrescNo.Value;
                clsDrugPrescDetailTempId.ItemNo = (decimal)clsInHosPrescItemTemp.nItemNo.Value;

                clsDrugPrescDetailTemp.Id = clsDrugPrescDetailTempId;

                // Cost, payments and quantity stay null when absent. Otherwise they are cast to
                // decimal.
                clsDrugPrescDetailTemp.Costs = ((clsInHosPrescItemTemp.dCost ==null)?((decimal?)null):((decimal)clsInHosPrescItemTemp.dCost.GetValueOrDefault()));
                clsDrugPrescDetailTemp.DrugCode = clsInHosPrescItemTemp.strDrugCode;
                clsDrugPrescDetailTemp.DrugName = clsInHosPrescItemTemp.strDrugName;
                clsDrugPrescDetailTemp.DrugSpec = clsInHosPrescItemTemp.strDrugSpec;
                clsDrugPrescDetailTemp.FirmId  = clsInHosPrescItemTemp.strFirmId;
                clsDrugPrescDetailTemp.PackageSpec = clsInHosPrescItemTemp.strPackageSpec;
                clsDrugPrescDetailTemp.PackageUnits = clsInHosPrescItemTemp.strPackageUnits;
                clsDrugPrescDetailTemp.Payments = ((clsInHosPrescItemTemp.dPayMents ==null)?((decimal?)null):((decimal)clsInHosPrescItemTemp.dPayMents.GetValueOrDefault()));
                clsDrugPrescDetailTemp.Quantity = ((clsInHosPrescItemTemp.dQuantity == null)?((decimal?)null):((decimal)clsInHosPrescItemTemp.dQuantity.GetValueOrDefault()));

                return clsDrugPrescDetailTemp;
            }
            #endregion

            #region 公共方法
            /// <summary>
            /// 批量插入住院处方
            /// </summary>
            /// <param name="clsListInHosPrescItemTemp">待插入住院处方IHDList</param>
            /// <returns>插入处方项的个数</returns>
            public int InsertInHosPrescItemTempList(IHDInHosPrescItemTempList clsListInHosPrescItemTemp)
            {
                // Counts the items handed to the DAO. If an item fails partway through, the items
                // before it have already been saved.
                int nRet = 0;

                try
                {
                    // A null list throws here, and the catch below wraps that error like any
                    // other.
                    foreach (IHDInHosPrescItemTemp clsInHosPrescItemTemp in clsListInHosPrescItemTemp)
                    {
                        // A true result from the validator marks a key part as missing. The item
                        // is then rejected before mapping, which would otherwise throw on .Value.
                        if (clsValidate.NullValueOfValidate(clsInHosPrescItemTemp.nPrescNo))
                        {
                            throw new CIHDDBInvalidParamExp("clsInHosPrescItemTemp.nPrescNo");
                        }
                        if (clsValidate.NullValueOfValidate(clsInHosPrescItemTemp.dtPrescDate))
                        {
                            throw new CIHDDBInvalidParamExp("clsInHosPrescItemTemp.dtPrescDate");
                        }
                        if (clsValidate.NullValueOfValidate(clsInHosPrescItemTemp.nItemNo))
                        {
                            throw new CIHDDBInvalidParamExp("clsInHosPrescItemTemp.nItemno");
                        }

                        DrugPrescDetailTemp clsDrugPrescDetailTemp = CoverIHDClassToEntity(clsInHosPrescItemTemp);
                        clsDAO.Save(clsDrugPrescDetailTemp);
                        nRet++;
                    } 
                    
                }
                catch (Exception exp)
                {
                    CIHDDBBase.AddLog(exp);//记录日志
                    throw new CIHDDBException(exp);
                }

                return nRet;
            }

            /// <summary>
            /// 删除住院临时处方药品明细
            /// </summary>
            /// <param name="strListPrescNo">临时处方编号列表</param>
            public int DeleteInHosPrescTempDetail(List<string> strListPrescNo)
            {
                int nRet = 0;
                try
                {
                    // A null or empty list is rejected, and the catch below wraps the exception.
                    if ((strListPrescNo == null) || (strListPrescNo.Count <= 0))
                    {
                        throw new CIHDDBInvalidParamExp("strListPrescNo");
                    }

                    string strPreNos=string.Empty;

                    foreach (string str in strListPrescNo)
                    {
                        // Single quotes are doubled so each entry forms a valid string literal in
                        // the HQL. A null entry becomes ''.
                        string strSafe = (str == null) ? null : str.Replace("'", "''");
                        strPreNos += "'" + strSafe + "'" + ",";
                    }

                    // Drops the trailing comma, so entries X1 and X2 give 'X1','X2'.
                    if (strPreNos.Length > 0) 
                    { 
                        strPreNos = strPreNos.TrimEnd(',');
                    }

                    // A row matches when the day of PrescDate in yyyymmdd is followed by PrescNo
                    // zero-padded to at least four digits. For example, number 7 renders as 0007.
                    // Each entry must therefore use this combined form.
                    string strHql = "from  DrugPrescDetailTemp a where to_char(trunc(a.Id.PrescDate),'yyyymmdd')||to_char(a.Id.PrescNo,'FM0009') in (" + strPreNos + ")";

                    // Returns the count reported by the DAO.
                    nRet = clsDAO.DeleteInHosPrescTempDetail(strHql);
                }
                catch (Exception exp)
                {
                    CIHDDBBase.AddLog(exp);//记录日志
                    throw new CIHDDBException(exp);
                }
                return nRet;
            }
            #endregion

        }
}
