/*
 * Business layer for outpatient prescriptions. It checks inputs with the validator given to
 * SetValidate, then calls the DAO to save a list, update one prescription, or delete one by serial
 * and item number. Each DAO call sits in a try block that logs the exception and rethrows it
 * wrapped in CIHDDBException. Parameter exceptions are thrown before that block. Calling any
 * method before SetValidate fails on the null validator.
 */
using System;
using EMRS.DataModel;
using System.Diagnostics.Contracts;
using ModelMapping;

namespace DataDeal.IHDDiagTreatAdmin
{
    /// <summary>    
    /// 门诊处方实现类    
    /// 功能描述:负责门诊处方的数据业务实现，不允许绕开两个层面调用数据访问层    
    /// </summary>    
    public class OutpPrescRules : CIHDDBBase, IValidatenable<OutpPrescValidate>
    {
        /// <summary>
        /// 门诊处方数据访问层数据类
        /// </summary>
        private OutpPrescDAO clsDAO;

        public OutpPrescRules(OutpPrescDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }

        /// <summary>
        /// Set only by SetValidate; the constructor leaves it null.
        /// </summary>
        private OutpPrescValidate clsValidate;


        /// <summary>        
        /// 初始化接口函数        
        /// 方法描述:初始化校验类        
        /// </summary>        
        /// <param name="validateClass">校验类</param>
        /// <returns>没有返回值</returns>
        public void SetValidate(OutpPrescValidate validateClass)
        {
            clsValidate = validateClass;
        }


        /// <summary>        
        /// 插入门诊处方接口函数        
        /// 方法描述:根据参数类插入门诊处方接信息       
        /// </summary>        
        /// <param name="clsListOutpPresc">门诊处方集合实体类</param>
        /// <returns>成功插入条数</returns>
        public int InsertOutpPrescs(IHDOutpPrescList clsListOutpPresc)
        {
            // Thrown before the try, so this exception reaches the caller without being logged or
            // wrapped.
            if (clsValidate.NullValueOfValidate(clsListOutpPresc)) throw new CIHDDBInvalidParamExp("clsListOutpPresc");

            int nReturn = 0;

            try
            {
                // The DAO's return value is passed through unchanged as the count of inserted
                // rows.
                nReturn = clsDAO.SaveList(clsListOutpPresc);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }

            return nReturn;
        }

        /// <summary>        
        /// 更新门诊处方接口函数        
        /// 方法描述:根据参数类更新门诊处方信息        
        /// </summary>        
        /// <param name="clsOutpPresc">门诊处方实体类</param>
        /// <returns>成功更新的门诊处方条数</returns>
        public int UpdateOutpPresc(IHDOutpPresc clsOutpPresc)
        {
            if (clsValidate.NullValueOfValidate(clsOutpPresc)) throw new CIHDDBInvalidParamExp("clsOutpPresc");

            if (clsValidate.NullValueOfValidate(clsOutpPresc.strSerialNO)) throw new CIHDDBInvalidParamExp("clsOutpPresc.strSerialNO");

            if (clsValidate.NullValueOfValidate(clsOutpPresc.nItemNO)) throw new CIHDDBInvalidParamExp("clsOutpPresc.nItemNO");

            int nReturn = 0;

            try
            {
                // The DAO's result is returned as the number of updated prescriptions.
                nReturn = clsDAO.Update(clsOutpPresc);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return nReturn;
        }

        /// <summary>        
        /// 删除门诊处方接口函数        
        /// 方法描述:根据参数类删除门诊处方接      
        /// </summary>        
        /// <param name="strSerialNo">序列号</param>
        /// <param name="nItemNo">项目序号</param>
        /// <returns>返回删除门诊处方的条数</returns>
        public int DeleteOutpPresc(string strSerialNo, int? nItemNo)
        {
            if (clsValidate.NullValueOfValidate(strSerialNo)) throw new CIHDDBInvalidParamExp("strSerialNo");

            if (clsValidate.NullValueOfValidate(nItemNo)) throw new CIHDDBInvalidParamExp("nItemNo");

            int nReturn = 0;

            string sSql = string.Empty;

            // This is native SQL rather than HQL, so it names database tables and columns
            // (Outp_Presc, Serial_No, Item_No). The template quotes the serial number but leaves
            // the item number unquoted, so the item is compared as a number.
            sSql = "DELETE FROM {0} WHERE {1}='{2}' AND {3}={4}";

            try
            {
                // Formatting happens inside the try, so a failure while building the statement is
                // also logged and wrapped.
                sSql = IHDFormatSQL.FormatSQL(sSql, "Outp_Presc T1", "T1.Serial_No", strSerialNo.Replace("'", "''"), "T1.Item_No", nItemNo);
                // The DAO's return value becomes the deleted count reported to the caller.
                nReturn = clsDAO.Del(sSql);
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
