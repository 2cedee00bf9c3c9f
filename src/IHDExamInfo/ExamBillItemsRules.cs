/*
 * Records one exam billing line. After SetValidate supplies the validator, InsertExamBillItems
 * checks the transfer object and its three key parts. It copies every field onto a new
 * ExamBillItems entity with a composite ExamBillItemsId and passes it to the DAO's Save. All of
 * this, validation included, runs in one try block, so any failure is logged and rethrown wrapped
 * in CIHDDBException.
 */
using System;
using EMRS.DataModel;
using System.Diagnostics.Contracts;
using ModelMapping;

namespace DataDeal.IHDExamInfo
{
    /// <summary>    
    /// 检查数据访问实现类    
    /// 功能描述:负责检查费用明细登记的数据业务实现，不允许绕开两个层面调用数据访问层    
    /// </summary>    
    public class ExamBillItemsRules : CIHDDBBase, IValidatenable<ExamBillItemsValidate>
    {
        private ExamBillItemsDAO examBillItemsDAO; //检查费用明细登记次数据访问层
        private ExamBillItemsValidate examBillItemsValidate;

        /// <summary>        
        /// 类构造函数        
        /// 方法描述:利用数据访问层的程序集来构造检查费用明细登记数据访问类        
        /// </summary>        
        /// <param name="_examItemDAO">检查费用明细登记数据访问层程序集名</param>
        public ExamBillItemsRules(ExamBillItemsDAO _examItemDAO)
        {
            examBillItemsDAO = _examItemDAO;
        }

        /// <summary>        
        /// 初始化接口函数        
        /// 方法描述:初始化校验类        
        /// </summary>        
        /// <param name="validateClass">校验类</param>
        /// <returns>没有返回值</returns>
        public void SetValidate(ExamBillItemsValidate validateClass)
        {
            examBillItemsValidate = validateClass;
        }

        /// <summary>        
        /// 保存检查费用明细接口函数        
        /// 方法描述:    
        /// </summary>        
        /// <param name="clsExamBillItems">检查费用实体类</param>
        /// <returns>成功插入数据的条数</returns>
        public int InsertExamBillItems(IHDExamBillItems clsExamBillItems)
        {
            int nReturn = 0;

            // Because the parameter checks sit inside this try, a CIHDDBInvalidParamExp reaches
            // the caller logged and wrapped in CIHDDBException.
            try
            {
                if (examBillItemsValidate.NullValueOfValidate(clsExamBillItems))
                {
                    throw new CIHDDBInvalidParamExp("clsExamBillItems");
                }

                if (examBillItemsValidate.NullValueOfValidate(clsExamBillItems.strExamNo))
                {
                    throw new CIHDDBInvalidParamExp("clsExamBillItems.strExamNo");
                }

                if (examBillItemsValidate.NullValueOfValidate(clsExamBillItems.nExamItemNo))
                {
                    throw new CIHDDBInvalidParamExp("clsExamBillItems.nExamItemNo");
                }

                if (examBillItemsValidate.NullValueOfValidate(clsExamBillItems.nChargeItemNo))
                {
                    throw new CIHDDBInvalidParamExp("clsExamBillItems.nChargeItemNo");
                }

                ExamBillItems examBillItem = new ExamBillItems();

                // The identity is the exam number, exam item number and charge item number
                // together. .Value on the two nullable numbers throws InvalidOperationException if
                // either is null, which is also caught and wrapped below.
                examBillItem.Id = new ExamBillItemsId();
                examBillItem.Id.ExamNo = clsExamBillItems.strExamNo;
                examBillItem.Id.ExamItemNo = clsExamBillItems.nExamItemNo.Value;
                examBillItem.Id.ChargeItemNo = clsExamBillItems.nChargeItemNo.Value;
                examBillItem.PatientId = clsExamBillItems.strPatientID;
                // Nullable integer fields are widened to decimal? one by one, with null kept as
                // null.
                examBillItem.VisitId = clsExamBillItems.nVisitID == null ? null : (decimal?)clsExamBillItems.nVisitID;
                // The item class char becomes a one-character string, e.g. 'A' gives "A".
                examBillItem.ItemClass = clsExamBillItems.chItemClass.ToString();
                examBillItem.ItemName = clsExamBillItems.strItemName;
                examBillItem.ItemCode = clsExamBillItems.strItemCode;
                examBillItem.ItemSpec = clsExamBillItems.strItemSpec;
                // Amount, costs and charges are cast to decimal? for the entity, with a null
                // staying null.
                examBillItem.Amount = (decimal?)clsExamBillItems.dAmount;
                examBillItem.Units = clsExamBillItems.strUnits;
                examBillItem.OrderedBy = clsExamBillItems.strOrderedBy;
                examBillItem.PerformedBy = clsExamBillItems.strPerformedBy;
                examBillItem.Costs = (decimal?)clsExamBillItems.dCosts;
                examBillItem.Charges = (decimal?)clsExamBillItems.dCharges;
                examBillItem.BillingDateTime = clsExamBillItems.dtBillDateTime;
                examBillItem.OperatorNo = clsExamBillItems.strOperatorNo;
                examBillItem.VerifiedIndicator = clsExamBillItems.nVerifiedIndicator == null ? null : (decimal?)clsExamBillItems.nVerifiedIndicator;
                examBillItemsDAO.Save(examBillItem);

                // Returns 1 once Save completes without an exception.
                nReturn = 1;
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }

            return nReturn;
        }
    }
}
