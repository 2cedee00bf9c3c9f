/*
 * Inserts, updates, deletes and queries outpatient treatment records through OutpTreatRecDAO.
 * SetValidate must be called before every method except GetOutpTreats, which alone does no
 * validation. Argument checks sit outside the try, so rejected arguments reach the caller as
 * CIHDDBInvalidParamExp, while DAO failures are logged and rethrown as CIHDDBException. Delete and
 * query build HQL from templates filled in by IHDFormatSQL.FormatSQL.
 */
using System;
using System.Linq;
using EMRS.DataModel;

namespace DataDeal.IHDDiagTreatAdmin
{
    #region 操作规则
    /// <summary>
    /// instruction：门诊处置记录业务逻辑实现类
    /// </summary>
    public class OutpTreatRecRules:CIHDDBBase, IValidatenable<OutpTreatRecValidate>
    {
        #region 声明变量
        //定义变量
        private OutpTreatRecDAO clsDAO;
        #endregion

        #region 实现接口
        private OutpTreatRecValidate clsValidate;
        public void SetValidate(OutpTreatRecValidate validateClass)
        {
            clsValidate = validateClass;
        }
        #endregion

        #region 构造方法
        public OutpTreatRecRules(OutpTreatRecDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }
        #endregion

        #region 接口Service2.3.6.1【新增】门诊治疗记录
        /// <summary>
        /// 描述：按病人“门诊治疗记录表”对象的信息列表，向HDDB中批量插入病人门诊治疗记录信息，当任何一条数据库操作出现错误时提示异常。
        /// </summary>
        /// <param name="clsListOutpTreat">EMRS.DataModel.IHDOutpTreatList</param>
        /// <returns>-1 -- 失败，正整数表示操作影响的记录数</returns>
        public int InsertOutpTreatList(IHDOutpTreatList clsListOutpTreat)
        {
            int nReturn = 0;
            if(clsValidate.NullValueOfValidate(clsListOutpTreat)) throw new CIHDDBInvalidParamExp("clsListOutpTreat");
            try
            {
                // The number from SaveList is returned unchanged.
                nReturn = clsDAO.SaveList(clsListOutpTreat);
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }

            return nReturn;
        }
        #endregion

        #region 接口Service2.3.6.2【更新】门诊治疗记录
        /// <summary>
        /// 描述：使用新的病人门诊治疗记录信息替代原有的数据库记录信息，当执行过程出现异常时提示异常。
        /// </summary>
        /// <param name="clsOutpTreat">EMRS.DataModel.IHDOutpTreat</param>
        /// <returns>-1 -- 失败，1 -- 成功</returns>
        public int UpdateOutpTreats(IHDOutpTreat clsOutpTreat)
        {
            int nReturn = 0;
            if(clsValidate.NullValueOfValidate(clsOutpTreat)) throw new CIHDDBInvalidParamExp("clsOutpTreat");
            // An update needs the serial number and the item number, the same two key values
            // DeleteOutpTreat uses to find records.
            if (clsValidate.NullValueOfValidate(clsOutpTreat.strSerialNO)) throw new CIHDDBInvalidParamExp("clsOutpTreat.strSerialNO");
            if (clsValidate.NullValueOfValidate(clsOutpTreat.nItemNO)) throw new CIHDDBInvalidParamExp("clsOutpTreat.nItemNO");
            try
            {
                nReturn = clsDAO.Update(clsOutpTreat);               
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }

            return nReturn;
        }
        #endregion

        #region 接口Service2.3.6.3【删除】门诊治疗记录
        /// <summary>
        /// 描述：按病人编码（序列号）及治疗项目编码，在系统中删除相关的对象,当执行过程出现异常时提示异常。
        /// </summary>
        /// <param name="strSerialNo">序列号</param>
        /// <param name="nItemNo">处置编号（HIS项目代码中的项目）</param>
        /// <returns>-1 -- 失败，1 -- 成功</returns>
        public int DeleteOutpTreat(string strSerialNo,int? nItemNo)
        {
            //定义变量：返回结果标志位
            int nReturn = 0;
            if(clsValidate.NullValueOfValidate(strSerialNo)) throw new CIHDDBInvalidParamExp("strSerialNo");
            if(clsValidate.NullValueOfValidate(nItemNo)) throw new CIHDDBInvalidParamExp("nItemNo");
            //执行相应的删除操作
            string strSql = string.Empty;
            strSql = "FROM {0} WHERE {1}='{2}' AND {3}={4}";
            try
            {
                
                // The arguments follow placeholder order: entity with alias, serial field, serial
                // value, item field, item number; a serial of AB'C is passed as AB''C so it stays
                // inside the quotes around {2}.
                strSql = IHDFormatSQL.FormatSQL(strSql, "OutpTreatRec T1", 
                                                        "T1.Id.SerialNo", strSerialNo.Replace("'", "''"),
                                                        "T1.Id.ItemNo", nItemNo);
                // The return value of Del is passed back as the result.
                nReturn = clsDAO.Del(strSql);
            }
            catch (Exception ex) 
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }

            return nReturn;
        }
        #endregion

        #region 接口Service2.3.6.4【查询】病人门诊治疗记录
        /// <summary>
        /// 描述：按门诊治疗时间及门诊治疗号查询,当执行过程出现异常时提示异常。
        /// </summary>
        /// <param name="dtVisitDate">门诊治疗时间</param>
        /// <param name="nVisitNO">门诊治疗号</param>
        /// <returns>-1 -- 失败，1 -- 成功</returns>
        public int GetOutpTreats(DateTime dtVisitDate, int nVisitNO, ref IHDOutpTreatList clsListOutpTreat)
        {
            int nReturn = 0;

            try
            {
                // Nothing is checked here; the template compares the visit date as a to_date
                // expression and the visit number, and it sorts by serial number and then by item
                // number.
                string strSql = "from {0} where {1}={2} and {3}={4} order by {5},{6}";
                // The date is matched to the second, and the text made with DATE_TIME_FORMAT must
                // fit the mask yyyy-MM-dd hh24:mi:ss, so a record is found only when its VisitDate
                // equals that instant.
                strSql = IHDFormatSQL.FormatSQL(strSql, "OutpTreatRec T1", 
                                                        "T1.VisitDate", "to_date('" + dtVisitDate.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')", 
                                                        "T1.VisitNo", nVisitNO, "T1.Id.SerialNo", "T1.Id.ItemNo");  

                // The list goes to the DAO by reference, and the DAO's result becomes the return
                // value.
                nReturn = clsDAO.Load(strSql, ref clsListOutpTreat);
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }

            return nReturn;
        }
        #endregion
    }
    #endregion
}
