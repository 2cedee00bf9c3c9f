using System.Collections.Generic;
using EMRS.DataModel;
using ModelMapping;
using NHibernate;
using NHibernate.Criterion;

namespace DataDeal.IHDOrdersTreat
{
    /// <summary>
    /// Temporary doctor orders. Entity CRUD sits alongside SQL helpers that report through result
    /// codes.
    /// </summary>
    public interface IDoctorOrderDAO<T>
    {
        long CountWithCriteria(Dictionary<string, object> hqlCriteria);

        T Save(T entity);

        T Update(T entity);

        void Del(T entity);

        #region 数据查询(available)
        /// <summary>
        /// 搜索摆药卡信息
        /// </summary>
        /// <param name="strSQL">执行sql语句</param>
        /// <param name="listOrderLabelInfo">摆药卡信息列表</param>
        /// <returns>结果码</returns>
        int SearchPatrolCardList(string strSQL,
           ref IHDOrderLabelInfoList listOrderLabelInfo);

        /// <summary>
        /// 获取护嘱数量
        /// </summary>
        /// <param name="strSQL">sql语句</param>
        /// <param name="nOrderCount">护嘱数量</param>
        /// <returns>结果码</returns>
        int GetHuanyaoCount(string strSQL,
           ref int nOrderCount);

        /// <summary>
        /// 删除临时医嘱
        /// </summary>
        /// <param name="strSQL">带参数的sql语句</param>
        /// <returns>结果码</returns>
        int DeleteDoctorOrder(string strSQL);

        /// <summary>
        /// 查询病人医嘱最大号
        /// </summary>
        /// <param name="strSQL">带参数的sql</param>
        /// <param name="nOrderNo">最大医嘱序号</param>
        /// <returns>结果码</returns>
        int GetPatMaxDocOrderNo(string strSQL, ref int nOrderNo);

        /// <summary>
        /// 获取临时医嘱记录的业务内部标识
        /// </summary>
        /// <param name="lDocOrderSerialNo">业务内部标识</param>
        /// <returns>结果码</returns>
        int FetchNewDocOrderSerialNo(ref long lDocOrderSerialNo);

        /// <summary>
        /// 检测是否存在当前请求的医嘱缓存信息
        /// </summary>
        /// <param name="strSQL">检索条件(无WHERE关键字)</param>
        /// <param name="bExists">是否存在标志</param>
        /// <returns>结果码</returns>
        int ExistDocOrder(string strSQL, ref bool bExists);

        #endregion


    }

    /// <summary>
    /// Group master records, entity CRUD plus a criteria count.
    /// </summary>
    public interface IGroupMasterDAO<T>
    {
        long CountWithCriteria(Dictionary<string, object> hqlCriteria);

        T Save(T entity);

        T Update(T entity);

        void Del(T entity);
    }

    /// <summary>
    /// Group order items. The SQL delete takes a condition without the WHERE keyword.
    /// </summary>
    public interface IGroupOrderItemsDAO<T>
    {
        long CountWithCriteria(Dictionary<string, object> hqlCriteria);

        T Save(T entity);

        T Update(T entity);

        void Del(T entity);

        #region 数据查询(available)
        /// <summary>
        /// 删除请求数据库中的医嘱组合项目信息
        /// </summary>
        /// <param name="strSQL">检索条件(无WHERE关键字)</param>
        /// <returns>结果码</returns>
        int DeleteGroupOrderItem(string strSQL);

        #endregion
    }

    /// <summary>
    /// Order groups and personal order groups.
    /// </summary>
    public interface IGroupOrderMasterDAO<T>
    {
        #region 数据编辑(available)
        /// <summary>
        /// 根据检索条件判断是否存在医嘱组合(门诊)
        /// </summary>
        /// <param name="strSQL">检索条件(无WHERE关键字)</param>
        /// <returns>结果码</returns>
        int GetGroupOrderID(string strSQL, ref string strGroupOrderID);

        /// <summary>
        /// 生成新的医嘱组合标识(临时)
        /// </summary>
        /// <param name="strGroupOrderID">医嘱组合标识</param>
        /// <returns>结果码</returns>
        int FetchNewGroupOrderID(ref string strGroupOrderID);
        #endregion

        #region 数据查询(available)
        /// <summary>
        /// 获取可用医嘱组合(门诊、临时)
        /// </summary>
        /// <param name="strSQL">检索条件(无WHERE关键字)信息</param>
        /// <param name="lstGroupOrder">医嘱组合列表</param>
        /// <returns>结果码</returns>
        int GetUserGroupOrderList(string strSQL, 
            ref IHDGroupOrderList lstGroupOrder);

        /// <summary>
        /// 删除单个医嘱组合
        /// </summary>
        /// <param name="strSQL">检索条件(无WHERE关键字)信息</param>
        /// <returns>结果码</returns>
        int DeleteUserGroupOrder(string strSQL);

        /// <summary>
        /// 添加医嘱组合
        /// </summary>
        /// <param name="strSQL">检索条件(无WHERE关键字)信息</param>
        /// <returns>结果码</returns>
        int AddUserGroupOrder(string strSQL);

        /// <summary>
        /// 取得医嘱组合列表
        /// </summary>
        /// <param name="strSQL">检索条件(无WHERE关键字)信息</param>
        /// <param name="clsListGroupOrder">医嘱组合列表</param>
        /// <returns>结果码</returns>
        int GetGroupOrderList(string strSQL, 
            ref IHDGroupOrderList clsListGroupOrder);

        /// <summary>
        /// 查询并展开某一医嘱组合项目内容(门诊、临时)
        /// </summary>
        /// <param name="strSQL">检索条件(无WHERE关键字)信息</param>
        /// <param name="clsListGroupOrderItem">医嘱组合明细列表</param>
        /// <returns>结果码</returns>
        int GetGroupOrderItemList(string strSQL,
            ref IHDGroupOrderItemList clsListGroupOrderItem);

        /// <summary>
        /// 删除医嘱组合
        /// </summary>
        /// <param name="strSQL">检索条件(无WHERE关键字)信息</param>
        /// <returns>结果码</returns>
        int DeleteGroupOrder(string strSQL);
        #endregion

        #region 数据插入(available)
        /// <summary>
        /// 获取个性医嘱组合标识
        /// </summary>
        /// <param name="strGroupOrderID">组套ID</param>
        /// <returns>结果码</returns>
        int GetPersonalGroupOrderID(string strSql, ref string strGroupOrderID);

        /// <summary>
        /// 保存个性组合医嘱
        /// </summary>
        /// <param name="strSql">保存个性组合医嘱的sql语句</param>
        /// <returns>结果码</returns>
        int InsertUserOrderMaster(string strSql);

        /// <summary>
        /// 保存个性医嘱组合明细
        /// </summary>
        /// <param name="strSql">保存个性医嘱组合明细的sql语句</param>
        /// <returns>结果码</returns>
        int InsertGroupOrderItem(string strSql);
        #endregion

        #region 数据更新(available)
        /// <summary>
        /// 修改医嘱组合标题
        /// </summary>
        /// <param name="strSQL">条件</param>
        /// <returns>结果码</returns>
        int UpdateGroupOrderTitle(string strSQL);
        
        /// <summary>
        /// 修改个性医嘱组合标题
        /// </summary>
        /// <param name="strSql">条件</param>
        /// <returns>结果码</returns>
        int UpdateUserOrderTitle(string strSql);
        #endregion

        #region 数据删除(available)
        /// <summary>
        /// 删除个性医嘱组合
        /// </summary>
        /// <param name="strSql">条件</param>
        /// <returns>结果码</returns>
        int DeleteUserOrderMaster(string strSql);
        #endregion

        #region 数据检索（readonly）
        /// <summary>
        /// 获取个性组合医嘱列表
        /// </summary>
        /// <param name="strHql">查询条件</param>
        /// <param name="clsListUserOrder">个性医嘱组合</param>
        /// <returns>结果码</returns>
        int GetUserOrderList(string strHql,
            ref IHDUserOrderList clsListUserOrder);
        #endregion
    }

    /// <summary>
    /// Nursing order records.
    /// </summary>
    public interface IHuanyaoRecDAO<T>
    {
        #region 数据增删改(available)

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="entity">用以保存的实体对象</param>
        /// <returns>保存后的实体对象</returns>
        T Save(T entity);

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="entity">用以更新的实体对象</param>
        /// <returns>更新后的实体对象</returns>
        T Update(T entity);

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entity">用以删除的实体对象</param>
        void Del(T entity);
        #endregion

        #region 数据查询(available)
        /// <summary>
        /// 删除护嘱记录
        /// </summary>
        /// <param name="strSQL">带护嘱医嘱ID检索条件的SQL语句</param>
        /// <returns>结果码</returns>
        int DeleteHuanyaoRec(string strSQL);

        /// <summary>
        /// 获取护理记录数量
        /// </summary>
        /// <param name="strSQL">检索条件(无WHERE关键字)信息</param>
        /// <param name="nCount">护理记录数量</param>
        /// <returns>结果码</returns>
        int GetHuanyaoRecCount(string strSQL, ref int nCount);

        /// <summary>
        /// 查询护嘱记录
        /// </summary>
        /// <param name="strSQL">带医嘱ID检索条件的SQL语句</param>
        /// <param name="list">护嘱记录列表</param>
        /// <returns>结果码</returns>
        int GetHuanyaoRec(string strSQL,
            ref IHDHuanyaoRecList list);
        #endregion
    }

    /// <summary>
    /// Loads a patient's inpatient orders.
    /// </summary>
    public interface IInHospitalOrder<T>
    {
        /// <summary>
        /// 搜索病人医嘱
        /// </summary>
        /// <param name="strHql">hql语句</param>
        /// <param name="patExamList">病人医嘱列表</param>
        /// <returns>结果码</returns>
        int Load(string strHql,
                 ref IHDInHospitalOrderList patExamList);
    }

    /// <summary>
    /// Inpatient prescriptions.
    /// </summary>
    public interface IInpPrescDAO<T>
    {
        #region 数据编辑(available)

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="entity">用以保存的实体对象</param>
        /// <returns>保存后的实体对象</returns>
        T Save(T entity);

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="entity">用以更新的实体对象</param>
        /// <returns>更新后的实体对象</returns>
        T Update(T entity);

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entity">用以删除的实体对象</param>
        void Del(T entity);
        #endregion

        #region 数据查询(available)
        /// <summary>
        /// 获取药方对象
        /// </summary>
        /// <param name="strSQL">带医嘱ID的SQL语句</param>
        /// <param name="clsListInpPresc">药方对象</param>
        /// <returns>结果码</returns>
        int GetInpPresc(string strSQL,
            ref IHDInpPrescList clsListInpPresc);
        #endregion

        #region 数据删除(available)
        /// <summary>
        /// 删除药方
        /// </summary>
        /// <param name="strSQL">带医嘱ID检索条件的SQL语句</param>
        /// <returns>结果码</returns>
        int DeleteInpPresc(string strSQL);
        #endregion
    }

    /// <summary>
    /// Order sheet images. Search is split into metadata and image data, and delete takes
    /// parameterised SQL.
    /// </summary>
    public interface IOrderSheetImage<T>
    {
        /// <summary>
        /// 查询医嘱单图像列表
        /// </summary>
        /// <param name="strSQL">未参数化的SQL</param>
        /// <param name="clsListOrderSheetImage">传出的医嘱单图像列表</param>
        /// <returns>执行结果编码，小于0，表示执行出错</returns>
        int SearchOrderSheetImage(string strSQL,
                                  ref IHDOrderSheetImageList
                                      clsListOrderSheetImage);

        /// <summary>
        /// 删除医嘱单图像
        /// </summary>
        /// <param name="strSQL">带参数的SQL</param>
        /// <returns>执行结果编码，小于0，表示执行出错</returns>
        int DeleteOrdersSheetImage(string strSQL);

        /// <summary>
        /// 查询医嘱单图像
        /// </summary>
        /// <param name="strSQL">不带参数的SQL</param>
        /// <param name="clsListOrderSheetImageData">传出医嘱单图像实体列表</param>
        /// <returns>执行结果编码，小于0，表示执行出错</returns>
        int SearchOrderSheetImageData(string strSQL,
                                      ref IHDOrderSheetImageDataList
                                          clsListOrderSheetImageData);
    }

    

    /// <summary>
    /// Standing orders: entity CRUD, counts, schedules, serials and list queries.
    /// </summary>
    public interface IOrdersDAO<T>
    {
        long CountWithCriteria(Dictionary<string, object> hqlCriteria);
        #region 数据编辑(available)

        T Save(T entity);

        T Update(T entity);

        void Del(T entity);
        #endregion

        #region 数据查询(available)

        /// <summary>
        /// 判断病人医嘱是否存在
        /// </summary>
        /// <param name="strHql">常规医嘱ID</param>
        /// <returns>结果码</returns>
        int GetPatOrderCount(string strHql);

        /// <summary>
        /// 更新医嘱记录
        /// </summary>
        /// <param name="strHql">要执行的hql语句</param>
        /// <returns>结果码</returns>
        int UpdateOrder(string strHql);

        /// <summary>
        /// 删除医嘱
        /// </summary>
        /// <param name="strSQL">带参数的sql</param>
        /// <returns>结果码</returns>
        int DeleteOrder(string strSQL);

        /// <summary>
        /// 获取默认执行起始时间
        /// </summary>
        /// <param name="strSQL">带参数的sql</param>
        /// <param name="strDefautSchedule">执行起始时间</param>
        /// <returns>结果码</returns>
        int GetDefautSchedule(string strSQL,
                              ref string strDefautSchedule);

        /// <summary>
        /// 获取当前医嘱执行规则
        /// </summary>
        /// <param name="clsListPerfromDefautSchedule">当前医嘱执行规则</param>
        /// <returns>结果码</returns>
        int GetDefautSchedule(
            ref IHDPerfromDefautScheduleList clsListPerfromDefautSchedule);

        /// <summary>
        /// 查询病人医嘱
        /// </summary>
        /// <param name="strSQL">带查询条件的sql语句</param>
        /// <param name="clsListAllOrder">病人医嘱列表</param>
        /// <returns>结果码</returns>
        int SearchOrderList(string strSQL, 
                            ref IHDOrderList clsListAllOrder);

        /// <summary>
        /// 查询病人医嘱列表for CDR
        /// </summary>
        /// <param name="strSQL">带查询条件的sql语句</param>
        /// <param name="clsListAllOrder">病人医嘱列表</param>
        /// <returns>结果码</returns>
        int SearchOrderList_forCDR(string strSQL,
                            ref IHDOrderList clsListAllOrder);

        /// <summary>
        /// 获取病人临时医嘱
        /// </summary>
        /// <param name="strSQL">带查询条件的sql语句</param>
        /// <param name="clsListDoctorOrder">病人临时医嘱列表</param>
        /// <returns>结果码</returns>
        int SearchDoctorOrderList(string strSQL,
            ref IHDDocOrderList clsListDoctorOrder);

        /// <summary>
        /// 获取常规医嘱的业务内部标识
        /// </summary>
        /// <param name="lOrderSerialNo">常规医嘱业务内部标识</param>
        /// <returns>结果码</returns>
        int FetchNewOrderSerialNo(ref long lOrderSerialNo);

        /// <summary>
        /// 检测是否存在当前请求的医嘱缓存信息
        /// </summary>
        /// <param name="strSQL">检索条件(无WHERE关键字)</param>
        /// <param name="bExists">是否存在标志</param>
        /// <returns>结果码</returns>
        int ExistOrder(string strSQL, ref bool bExists);

        /// <summary>
        /// 查询病人医嘱最大号
        /// </summary>
        /// <param name="strSQL">带参数的sql</param>
        /// <param name="nOrderNo">最大医嘱序号</param>
        /// <returns>结果码</returns>
        int GetPatMaxOrderNo(string strSQL, ref int nOrderNo);

        /// <summary>
        /// 病人待执行医嘱
        /// </summary>
        /// <param name="strSQL">检索条件及示范护理标志(带WHERE关键字)</param>
        /// <param name="clslistExecuteOrder">病人带执行医嘱列表</param>
        /// <returns>结果码</returns>
        int SearchExecuteOrderList(string strSQL,
            ref IHDExecuteOrderList clslistExecuteOrder);

        /// <summary>
        /// 搜索摆药卡信息
        /// </summary>
        /// <param name="strSQL">执行sql语句</param>
        /// <param name="listOrderLabelInfo">摆药卡信息列表</param>
        /// <returns>结果码</returns>
        int SearchOrderLabelList(string strSQL,
           ref IHDOrderLabelInfoList listOrderLabelInfo);
        #endregion
    }

    /// <summary>
    /// Patient nursing reminder records, search and delete only.
    /// </summary>
    public interface IPatReminderRecDAO<T>
    {
        #region 数据查询(available)
        /// <summary>
        /// 查询病人护嘱记录列表
        /// </summary>
        /// <param name="strSQL">带查询条件的sql语句</param>
        /// <param name="clsReminderRecList">病人护嘱记录列表</param>
        /// <returns>结果码</returns>
        int SearchReminderRec(string strSQL, ref IHDReminderRecList clsReminderRecList);
        #endregion

        #region 数据删除(available)
        /// <summary>
        /// 删除病人护嘱记录
        /// </summary>
        /// <param name="strSQL">带ID检索条件的sql语句</param>
        /// <returns>结果码</returns>
        int DeleteReminderRec(string strSQL);
        #endregion
    }
}
