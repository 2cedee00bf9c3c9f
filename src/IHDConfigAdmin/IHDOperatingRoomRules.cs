/*
 * Lists operating rooms with their departments by building a query over DeptDict and OperatingRoom
 * and handing it to IHDOperatingRoomDAO, which fills the caller's list. Optional availability and
 * department filters are appended only when they are set. The validator rejects a missing query or
 * list object before any query is built, so it must be supplied through SetValidate first.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.IHDConfigAdmin
{
    /// <summary>
    /// 手术安排中使用的手术室规则类
    /// </summary>
    public class IHDOperatingRoomRules:CIHDDBBase,IValidatenable<IHDOperatingRoomValidate>
    {
        private IHDOperatingRoomDAO clsDAO;

        private IHDOperatingRoomValidate clsValidate;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="clsDAO">手术室列表数据访问对象类</param>
        public IHDOperatingRoomRules(IHDOperatingRoomDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }

        /// <summary>
        /// 设置手术室数据验证规则类
        /// </summary>
        /// <param name="validateClass">手术室数据验证类</param>
        public void SetValidate(IHDOperatingRoomValidate validateClass)
        {
            this.clsValidate = validateClass;
        }

        /// <summary>
        /// 显示手术室列表数据
        /// </summary>
        /// <param name="clsOperatingRoomQry">手术室查询条件类</param>
        /// <param name="clsListOperatingRoom">手术室列表类</param>
        /// <returns>int 类型 返回查询的手术室总数</returns>
        public int GetOperatingRoomList(IHDOperatingRoomQry clsOperatingRoomQry, ref IHDOperatingRoomList clsListOperatingRoom)
        {
            if (clsValidate.NullValueOfValidate(clsOperatingRoomQry)) throw new CIHDDBInvalidParamExp("clsOperatingRoomQry");
            if (clsValidate.NullValueOfValidate(clsListOperatingRoom)) throw new CIHDDBInvalidParamExp("clsListOperatingRoom");

            int iReturnValue = 0;

            try
            {
                // Rooms are joined to departments on DeptCode, so a room whose department is
                // absent from DeptDict is not listed.
                string strSQL = @"SELECT DISTINCT {0},{1},{2},{3} FROM {4},{5} WHERE {6}={7}";

                strSQL = IHDFormatSQL.FormatSQL(strSQL, "T2.RoomNo", "T2.Status", "T1.DeptCode", "T1.DeptName", "DeptDict T1", "OperatingRoom T2", "T2.DeptCode", "T1.DeptCode");

                // A null bAvailable means no status filter. Otherwise
                // CIHDDBAccessMethod.ChangebIsAvailable converts the flag into the value compared
                // with T2.Status.
                if (clsOperatingRoomQry.bAvailable != null)
                {
                    strSQL = strSQL + IHDFormatSQL.FormatSQL(" AND {0} = {1}", "T2.Status", CIHDDBAccessMethod.ChangebIsAvailable(clsOperatingRoomQry.bAvailable));
                }

                // An empty or null department code skips the department filter.
                if (clsOperatingRoomQry.strDeptCode != null && clsOperatingRoomQry.strDeptCode != string.Empty)
                {
                    strSQL = strSQL + IHDFormatSQL.FormatSQL(" AND {0} = {1}", "T2.DeptCode", clsOperatingRoomQry.strDeptCode);
                }

                // The ordering is appended after every filter so that the clause stays at the end
                // of the statement.
                strSQL = strSQL + IHDFormatSQL.FormatSQL(" ORDER BY {0}", "T2.RoomNo");

                iReturnValue = this.clsDAO.Load(strSQL, ref clsListOperatingRoom);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iReturnValue;
        }
    }
}
