/*
 * Writes and deletes inpatient prescription detail rows. InsertInHosPrescItemList checks each
 * item's prescription number and item number with the validator. It then converts the item into a
 * DoctDrugPrescDetail keyed by prescription number and item number, saves it, and counts the
 * saves. DeleteInHosPrescItem builds an HQL filter over a list of prescription numbers and passes
 * it to the DAO. Both methods call the validator, so SetValidate must run first. Any failure,
 * including the parameter exceptions thrown inside the try, is logged and rethrown as
 * CIHDDBException.
 */
using System;
using System.Collections.Generic;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDInHosPrescInfo
{
    public class DoctDrugPrescDetailRules:CIHDDBBase,IValidatenable<DoctDrugPrescDetailValidate>
    {
        private DoctDrugPrescDetailDAO clsDAO;
        private DoctDrugPrescDetailValidate clsValidate;

        public DoctDrugPrescDetailRules(DoctDrugPrescDetailDAO classDA0)
        {
            clsDAO = classDA0;            
        }

        public void SetValidate(DoctDrugPrescDetailValidate validateClass)
        {
            clsValidate = validateClass;
        }

        /// <summary>
        /// Builds the entity with its composite key from prescription number and item number.
        /// nItemNo.Value throws when nItemNo is null; the insert loop checks it with the validator
        /// before calling here.
        /// </summary>
        private  DoctDrugPrescDetail CoverIHDClassToEntity(IHDInHosPrescItem clsInHosPrescItem)
        {
            DoctDrugPrescDetail clsDoctDrugPrescDetail = new DoctDrugPrescDetail();
            DoctDrugPrescDetailId clsDoctDrugPrescDetailId = new DoctDrugPrescDetailId();
            clsDoctDrugPrescDetailId.PrescNo = clsInHosPrescItem.strPrescNo;
            clsDoctDrugPrescDetailId.ItemNo = clsInHosPrescItem.nItemNo.Value;
            clsDoctDrugPrescDetail.Id = clsDoctDrugPrescDetailId;
            clsDoctDrugPrescDetail.Administration = clsInHosPrescItem.strAdministration;
            clsDoctDrugPrescDetail.DosageUnits = clsInHosPrescItem.strDosageUnits;
            // A nullable double dosage becomes a nullable decimal, and null stays null. For
            // example, 2.5 becomes 2.5m.
            clsDoctDrugPrescDetail.Dosage = (clsInHosPrescItem.dDosage == null ? (decimal?)null : (decimal)(double)clsInHosPrescItem.dDosage);
            clsDoctDrugPrescDetail.DrugCode = clsInHosPrescItem.strDrugCode;
            clsDoctDrugPrescDetail.DrugName = clsInHosPrescItem.strDrugNmae;
            clsDoctDrugPrescDetail.DrugSpec = clsInHosPrescItem.strDrugSpec;
            clsDoctDrugPrescDetail.FirmId = clsInHosPrescItem.strFirmId;
            clsDoctDrugPrescDetail.Frequency = clsInHosPrescItem.strFrequency;
            clsDoctDrugPrescDetail.PackageSpec = clsInHosPrescItem.strPackageSpec;
            clsDoctDrugPrescDetail.PackageUnits = clsInHosPrescItem.strPackageUnits;
            clsDoctDrugPrescDetail.Quantity = (clsInHosPrescItem.dQuantity == null ? (decimal?)null : (decimal)(double)clsInHosPrescItem.dQuantity);
            return clsDoctDrugPrescDetail;
        }

        public int InsertInHosPrescItemList(IHDInHosPrescItemList clsListInHosPrescItem)
        {
            int nRtValue = 0;
            try
            {
                foreach (IHDInHosPrescItem clsInHosPrescItem in clsListInHosPrescItem) 
                {
                    // The item is rejected when the validator returns true. The field name passed
                    // to the exception identifies which value failed.
                    if (clsValidate.NullValueOfValidate(clsInHosPrescItem.strPrescNo))
                    {
                        throw new CIHDDBInvalidParamExp("clsInHosPrescItem.strPrescNo");
                    }
                    if (clsValidate.NullValueOfValidate(clsInHosPrescItem.nItemNo))
                    {
                        throw new CIHDDBInvalidParamExp("clsInHosPrescItem.nItemNo");
                    }
                    DoctDrugPrescDetail entity=CoverIHDClassToEntity(clsInHosPrescItem);
                    // Items are saved one at a time. If a later item fails, this method does not
                    // undo the saves that came before it.
                    clsDAO.Save(entity);
                    // The count reflects only items saved before any failure, and it is returned
                    // only when every item succeeds.
                    nRtValue++;
                }
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex); 
            }
            return nRtValue;
        }

        public int DeleteInHosPrescItem(List<string> strListPrescNo)
        {
            int nRtValue = 0;
            try
            {
                // An empty list is rejected by the Count check even when the validator lets it
                // through.
                if (clsValidate.NullValueOfValidate(strListPrescNo) || strListPrescNo.Count <= 0)
                {
                    throw new CIHDDBInvalidParamExp("strListPrescNo");
                }
                // {0} receives the entity name on the next line. 1=1 gives the appended list
                // filter a condition to connect to with its own leading and.
                string strHql = "from  {0} where 1=1 ";
                strHql = IHDFormatSQL.FormatSQL(strHql, new string[] { "DoctDrugPrescDetail" });
                strHql += IHDFormatSQL.FormatListSQL("Id.PrescNo", strListPrescNo);
                // The HQL selects the rows to remove, and the DAO's result is returned as this
                // method's count.
                nRtValue = clsDAO.Delete(strHql);
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex); 
            }
            return nRtValue;
        }

       
    }
}
