/*
 * Business rules for deliver-rank items. InsertDeliverRankItems checks the three key fields,
 * copies the data-model object field by field into an NHibernate mapping entity and passes it to
 * the DAO's Merge. DeleteDeliverRankItems loads every entity with a given related serial number
 * and deletes them one at a time. Both methods send any exception to CIHDDBBase.AddLog and then
 * rethrow it wrapped in CIHDDBException. The DAO is fixed at construction.
 */
using System;
using System.Collections.Generic;
using EMRS.DataModel;
using DataDeal.IHDRank;
using NHibernate;

namespace DataDeal.LANNEVELRank
{
    public class DeliverRankItemsRules : CIHDDBBase, IValidatenable<DeliverRankItemsValidate>
    {
        /// <summary>
        /// Data access object supplied by the constructor; every query, merge and delete in this
        /// class goes through it.
        /// </summary>
        private DeliverRankItemsDAO patExamDAO;
        private DeliverRankItemsValidate patExamValidate;

        public DeliverRankItemsRules(DeliverRankItemsDAO _patExamDAO)
        {
            this.patExamDAO = _patExamDAO;
        }

        public void SetValidate(DeliverRankItemsValidate validateClass)
        {
            this.patExamValidate = validateClass;
        }

        /// <summary>
        /// The null checks sit inside the try block, so a missing key field reaches the caller as a
        /// CIHDDBException wrapping the CIHDDBInvalidParamExp, not as the parameter exception
        /// itself.
        /// </summary>
        public int InsertDeliverRankItems(LANNEVELDeliverRankItems clsDeliverRankItems)
        {
            int nReturn = 0;
            try
            {
                if (clsDeliverRankItems == null)
                {
                    throw new CIHDDBInvalidParamExp("clsDeliverRankItems");
                }
                else if (clsDeliverRankItems.lRelatedSerialNo == null)
                {
                    throw new CIHDDBInvalidParamExp("clsDeliverRankItems.lRelatedSerialNo");
                }
                else if (clsDeliverRankItems.nItemNo == null)
                {
                    throw new CIHDDBInvalidParamExp("clsDeliverRankItems.nItemNo");
                }
                else if (clsDeliverRankItems.nItemSubNo == null)
                {
                    throw new CIHDDBInvalidParamExp("clsDeliverRankItems.nItemSubNo");
                }
                #region 初始化

                ModelMapping.DeliverRankItems clsDeliverRankItemsNH = new ModelMapping.DeliverRankItems();
                // The composite Id must exist before the ItemNo, ItemSubNo and RelatedSerialNo
                // assignments below write into it.
                clsDeliverRankItemsNH.Id = new ModelMapping.DeliverRankItemsId();
                clsDeliverRankItemsNH.BedLabel = clsDeliverRankItems.strBedLable;
                // Optional numeric fields stay null when unset; otherwise they are converted to
                // decimal, so an nBedNo of 12 becomes 12m.
                clsDeliverRankItemsNH.BedNo = clsDeliverRankItems.nBedNo == null ? (decimal?)null : (decimal)clsDeliverRankItems.nBedNo.GetValueOrDefault();
                clsDeliverRankItemsNH.Breath = clsDeliverRankItems.strBreath;
                clsDeliverRankItemsNH.Content = clsDeliverRankItems.strContent;
                clsDeliverRankItemsNH.DeliverRankCode = clsDeliverRankItems.strDeliverRankCode;

                clsDeliverRankItemsNH.Diagnose = clsDeliverRankItems.strDiagnosis;
                // GetValueOrDefault never falls back to its default here, because the checks above
                // already rejected a null ItemNo, ItemSubNo or RelatedSerialNo.
                clsDeliverRankItemsNH.Id.ItemNo = (decimal)clsDeliverRankItems.nItemNo.GetValueOrDefault();
                clsDeliverRankItemsNH.Id.ItemSubNo = (decimal)clsDeliverRankItems.nItemSubNo.GetValueOrDefault();
                clsDeliverRankItemsNH.Name = clsDeliverRankItems.strName;
                clsDeliverRankItemsNH.PatientId = clsDeliverRankItems.strPatientID;
                clsDeliverRankItemsNH.Pulse = clsDeliverRankItems.strPulse;
                clsDeliverRankItemsNH.Id.RelatedSerialNo = (decimal)clsDeliverRankItems.lRelatedSerialNo.GetValueOrDefault();
                clsDeliverRankItemsNH.TemperatureType = clsDeliverRankItems.nTemperatureType == null ? (decimal?)null : (decimal)clsDeliverRankItems.nTemperatureType.GetValueOrDefault();
                // The temperature passes through double before decimal; a NaN, an infinity or an
                // out-of-range value makes the decimal cast throw, and the catch block logs and
                // wraps that exception.
                clsDeliverRankItemsNH.TemperatureValue = clsDeliverRankItems.dTemperatureValue == null ? (decimal?)null : (decimal)((double)clsDeliverRankItems.dTemperatureValue.GetValueOrDefault());
                clsDeliverRankItemsNH.VisitId = clsDeliverRankItems.nVisitID == null ? (decimal?)null : (decimal)clsDeliverRankItems.nVisitID.GetValueOrDefault();
                clsDeliverRankItemsNH.VitalTime = clsDeliverRankItems.dtVitalTime;
                clsDeliverRankItemsNH.DeliverRankName = clsDeliverRankItems.strDeliverRankName;
                
                #endregion
                this.patExamDAO.Merge(clsDeliverRankItemsNH);
                // Set only after Merge returns without throwing; any failure leaves through the
                // catch instead of returning 0.
                nReturn = 1;
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nReturn;
        }

        public int DeleteDeliverRankItems(long lRelatedSerialNo)
        {
            int nReturn = 0;
            try
            {
                // The serial number is a long, so it goes into the HQL text unquoted; the query
                // names the mapped entity and its Id.RelatedSerialNo property, not a table column.
                string strMess = "from  DeliverRankItems a where a.Id.RelatedSerialNo=" + lRelatedSerialNo;

                List<ModelMapping.DeliverRankItems> clsDeliverRankItemsNHList = this.patExamDAO.GetDeliverRankItem(strMess);

                // A null list leaves nReturn at 0, but an empty list still returns 1 even though
                // nothing was deleted.
                if (clsDeliverRankItemsNHList != null)
                {
                    foreach (ModelMapping.DeliverRankItems clsDRI in clsDeliverRankItemsNHList)
                    {
                        // Deletes run one entity at a time; an exception partway through stops the
                        // loop and is logged and wrapped below.
                        this.patExamDAO.Delete(clsDRI);
                    }
                    nReturn = 1;
                }
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nReturn;
        }
    }
}
