/*
 * Business layer for inpatient drug prescription masters. InsertInHosPresc checks the prescription
 * number, converts the transfer object with ConverIHDClassToEntity and saves the resulting
 * DoctDrugPrescMaster through the DAO. UpdateInHosPrescStatus builds an HQL update that sets the
 * status of every master with a given prescription number. Both need SetValidate first, and both
 * log any exception and rethrow it wrapped in CIHDDBException.
 */
using System;
using EMRS.DataModel;
using System.Diagnostics.Contracts;
using ModelMapping;

namespace DataDeal.IHDInHosPrescInfo
{
    /// <summary>    
    /// 住院医嘱实现类    
    /// 功能描述:负责住院医嘱的数据业务实现，不允许绕开两个层面调用数据访问层    
    /// </summary>    
    public class DoctDrugPrescMasterRules : CIHDDBBase, IValidatenable<DoctDrugPrescMasterValidate>
    {
        private DoctDrugPrescMasterDAO clsDAO;//住院医嘱数据访问层

        private DoctDrugPrescMasterValidate clsValidate;

        /// <summary>        
        /// 类构造函数        
        /// 方法描述:利用数据访问层的程序集来构造住院医嘱实现类        
        /// </summary>        
        /// <param name="classDA0">住院医嘱数据访问层</param>
        public DoctDrugPrescMasterRules(DoctDrugPrescMasterDAO classDA0)
        {
            clsDAO = classDA0;
        }

        /// <summary>        
        /// 初始化接口函数        
        /// 方法描述:初始化校验类        
        /// </summary>        
        /// <param name="validateClass">校验类</param>
        /// <returns>没有返回值</returns>
        public void SetValidate(DoctDrugPrescMasterValidate validateClass)
        {
            clsValidate = validateClass;
        }

        /// <summary>        
        /// 转换方法        
        /// 方法描述:将住院医嘱IHD实体类转换成对象模型实体类         
        /// </summary>
        /// <param name="clsInHosPresc">病人医嘱记录实体类</param>
        /// <returns>住院医嘱信息实体类</returns>
        private static DoctDrugPrescMaster ConverIHDClassToEntity(IHDInHosPresc clsInHosPresc)
        {
            // Fields are copied one to one. Nullable integer fields become decimal? with null kept
            // as null, and no field is checked here.
            DoctDrugPrescMaster clsInHosPrescEntity = new DoctDrugPrescMaster();

            clsInHosPrescEntity.Dispensary = clsInHosPresc.strDispensary;
            clsInHosPrescEntity.Memo = clsInHosPresc.strMemo;
            clsInHosPrescEntity.OrderNo = clsInHosPresc.strOrderNo;
            clsInHosPrescEntity.PatientId = clsInHosPresc.strPatientId;
            clsInHosPrescEntity.PrescAttr = clsInHosPresc.strPrescAttr;
            clsInHosPrescEntity.PrescDate = clsInHosPresc.dtPrescDate;
            clsInHosPrescEntity.PrescNo = clsInHosPresc.strPrescNo;
            clsInHosPrescEntity.PrescSource = clsInHosPresc.nPrescSource == null ? null : (decimal?)clsInHosPresc.nPrescSource;
            clsInHosPrescEntity.PrescType = clsInHosPresc.nPrescType == null ? null : (decimal?)clsInHosPresc.nPrescType;
            clsInHosPrescEntity.PrescribedByDept = clsInHosPresc.strPrescRibedByDept;
            clsInHosPrescEntity.PrescribedByDoct = clsInHosPresc.strPrescRibedByDoct;
            clsInHosPrescEntity.Repetition = clsInHosPresc.nRepetition == null ? null : (decimal?)clsInHosPresc.nRepetition;
            // The transfer object's execute status feeds the entity's Status, the same property
            // UpdateInHosPrescStatus rewrites.
            clsInHosPrescEntity.Status = clsInHosPresc.strExecuteStatus;
            clsInHosPrescEntity.VisitId = clsInHosPresc.nVisitId == null ? null : (decimal?)clsInHosPresc.nVisitId;

            return clsInHosPrescEntity;
        }

        /// <summary>        
        /// 插入病人医嘱记录接口函数        
        /// 方法描述:根据参数类插入病人医嘱记录        
        /// </summary>        
        /// <param name="clsInHosPresc">病人医嘱记录实体类</param>
        /// <returns>成功插入病人医嘱记录的条数</returns>
        public int InsertInHosPresc(IHDInHosPresc clsInHosPresc)
        {
            int nReturn = 0;

            try
            {
                // Reading strPrescNo throws NullReferenceException for a null argument; that
                // exception is also caught and wrapped below.
                if (clsValidate.NullValueOfValidate(clsInHosPresc.strPrescNo))
                {
                    throw new CIHDDBInvalidParamExp("clsInHosPresc.strPrescNo");
                }

                DoctDrugPrescMaster clsInHosPresc_Entity = ConverIHDClassToEntity(clsInHosPresc);
                clsDAO.Save(clsInHosPresc_Entity);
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

        /// <summary>        
        /// 更新住院医嘱接口函数        
        /// 方法描述:更新住院医嘱的执行状态       
        /// </summary>        
        /// <param name="strPrescNo">医嘱单号</param>
        /// <param name="chStatus">表示已收费状态</param>
        /// <returns>成功更新的医嘱条数</returns>
        public int UpdateInHosPrescStatus(string strPrescNo, char chStatus)
        {
            int nReturn = 0;

            try
            {
                if (clsValidate.NullValueOfValidate(strPrescNo))
                {
                    throw new CIHDDBInvalidParamExp("strPrescNo");
                }

                // The status char is placed into the template as a one-character quoted literal,
                // e.g. 'C' gives set a.Status='C'. Only the prescription number goes through quote
                // doubling.
                string hqlUpdate = "update {0} set {1}='" + chStatus + "' where {2}='{3}'";
                hqlUpdate = IHDFormatSQL.FormatSQL(hqlUpdate, "DoctDrugPrescMaster a", "a.Status", "a.PrescNo", strPrescNo.Replace("'", "''"));//使用最简单的update HQL语法
                // The DAO's return value is passed through as the number of updated rows. Every
                // master sharing the prescription number is updated.
                nReturn = clsDAO.Update(hqlUpdate);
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
