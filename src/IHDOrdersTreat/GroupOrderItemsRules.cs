/*
 * Maps an IHDGroupOrderItem onto the group-order entity and hands it to GroupOrderItemsDAO to be
 * saved. It also builds an HQL query for every row of one group and passes it to the same DAO to
 * be deleted. Both methods reject a null or empty group ID, log any failure through AddLog and
 * rethrow it wrapped in CIHDDBException. Because of this, each method returns 1 whenever it
 * returns normally, and callers learn of failure only through the exception.
 */
using System;
using System.Linq;
using NHibernate;


using EMRS.DataModel;

namespace DataDeal.IHDOrdersTreat
{
    /// <summary>
    /// 医嘱分组业务规则类
    /// </summary>
    public class GroupOrderItemsRules : CIHDDBBase, IValidatenable<GroupOrderItemsValidate>
    {
        /// <summary>
        /// Set once by the constructor; every database call goes through this DAO.
        /// </summary>
        private GroupOrderItemsDAO classDictDAO;
        /// <summary>
        /// Filled in by SetValidate.
        /// </summary>
        private GroupOrderItemsValidate classDictValidate;

        public GroupOrderItemsRules(GroupOrderItemsDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        #region IValidatenable<GroupOrderItemsValidate> Members

        public void SetValidate(GroupOrderItemsValidate validateClass)
        {
            classDictValidate = validateClass;
        }
        #endregion
        /// <summary>
        /// 删除医嘱分组
        /// </summary>
        /// <returns> 0：删除失败 ，1：删除成功</returns>
        public int DeleteGroupOrderItem(string strGroupOrderID)
        {
            int bSucceed = 0;
            try
            {
                // The check sits inside the try, so this invalid-parameter exception is also
                // logged and rewrapped as CIHDDBException.
                if ((strGroupOrderID == null) || (strGroupOrderID == string.Empty))
                {
                    throw new CIHDDBInvalidParamExp("strGroupOrderID");
                }
                // Matches only the GroupOrderId part of the composite key, so all items of the
                // group are removed. Single quotes are doubled so the ID stays inside the literal:
                // A'1 becomes 'A''1'.
                string strhql = "from GroupOrderItems a where a.Id.GroupOrderId ='" + strGroupOrderID.Replace("'", "''") + "'";
                classDictDAO.DeleteGroupOrderItem(strhql);
                bSucceed = 1;
            }

            catch (Exception error)
            {
                AddLog(error);
                throw new CIHDDBException(error);
            }
            return bSucceed;

        }

        /// <summary>
        /// 更新医嘱分组
        /// </summary>
        /// <returns> 0：更新失败 ， 1：更新成功</returns>
        public int Save(IHDGroupOrderItem items)
        {
            int bSucceed = 0;

            // The mapping below runs before the try, so an exception thrown here is neither logged
            // nor wrapped.
            ModelMapping.GroupOrderItems groupItems = new ModelMapping.GroupOrderItems();
            ModelMapping.GroupOrderItemsId id = new ModelMapping.GroupOrderItemsId();

            groupItems.Administration = items.strAdministration;
            groupItems.Dosage = items.dDosage == null ? null : (decimal?)items.dDosage;
            groupItems.DosageUnits = items.strDosageUnits;
            groupItems.FreqCounter = items.nFreqCounter == null ? null : (decimal?)items.nFreqCounter;
            groupItems.FreqInterval = items.nFreqInterval == null ? null : (decimal?)items.nFreqInterval;
            groupItems.FreqIntervalUnit = items.strFreqIntervalUnit;
            groupItems.Frequency = items.strFrequency;
            id.GroupOrderId = items.strGroupOrderID;
            id.ItemNo = Convert.ToDecimal(items.nItemNo);
            id.ItemSubNo = Convert.ToDecimal(items.nItemSubNo);
            // Convert.ToString of a null boxed value returns an empty string, so a missing order
            // class is stored as "" rather than null.
            groupItems.OrderClass = Convert.ToString(items.eOrderClass == null ? null : (char?)items.eOrderClass);
            groupItems.OrderCode = items.strOrderCode;
            groupItems.OrderText = items.strOrderText;
            groupItems.RepeatIndicator = items.eRepeatIndicator == null ? null : (decimal?)items.eRepeatIndicator;
            groupItems.Id = id;
            groupItems.FreqDetail = items.strFreqDetail;
            try
            {
                // Validated inside the try, so the parameter error is logged and wrapped like any
                // database failure.
                if ((items.strGroupOrderID == null) || (items.strGroupOrderID == string.Empty))
                {
                    throw new CIHDDBInvalidParamExp("items.strGroupOrderID ");
                }
                classDictDAO.Save(groupItems);
                bSucceed = 1;

            }
            catch (Exception error)
            {
                AddLog(error);
                throw new CIHDDBException(error);
            }
            return bSucceed;
        }
    }
}
