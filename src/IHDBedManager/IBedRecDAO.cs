using EMRS.DataModel;
using NHibernate;
using System.Collections.Generic;

namespace DataDeal.IHDBedManager
{
    /// <summary>
    /// Bed records. Entity CRUD sits alongside raw SQL helpers that report through result codes.
    /// </summary>
    public interface IBedRecDAO<T>
    {
        /// <summary>
        /// Counts with named criteria and returns a long, unlike the int counts elsewhere.
        /// </summary>
        long CountWithCriteria(Dictionary<string, object> hqlCriteria);

        /// <summary>
        /// Returns the saved entity. Callers should use the returned instance rather than assume
        /// the argument was updated.
        /// </summary>
        T Save(T entity);

        T Update(T entity);

        void Del(T entity);

        #region 数据查询(available)
        /// <summary>
        /// 当前床位信息列表
        /// </summary>
        /// <param name="strSQL">执行sql语句</param>
        /// <param name="clsListBedPatInfo">返回床位信息列表</param>
        /// <returns>执行结果码，一般应该为0</returns>
        int GetBedPatInfoList(string strSQL,
            ref IHDBedPatInfoList clsListBedPatInfo);

        /// <summary>
        /// 获取可用床位数
        /// </summary>
        /// <param name="strSQL">执行sql语句</param>
        /// <param name="nBedCnt">返回的可用床位数</param>
        /// <returns>执行结果码，一般应该为0</returns>
        int GetBedCount(string strSQL,
            ref int nBedCnt);

        /// <summary>
        /// 删除病区床位信息
        /// </summary>
        /// <param name="strSQL">执行sql语句</param>
        /// <returns>执行结果码，一般应该为0</returns>
        int DeleteBed(string strSQL);

        /// <summary>
        /// 根据病区编号和床位号，获取床位信息
        /// </summary>
        /// <param name="strSQL">执行sql语句</param>
        /// <param name="clsBedInfo">返回床位信息</param>
        /// <returns>执行结果码，一般应该为0</returns>
        int GetBedInfoByBedNo(string strSQL,
            ref IHDBedInfo clsBedInfo);

        /// <summary>
        /// 病区床位信息表
        /// </summary>
        /// <param name="strSQL">执行sql语句</param>
        /// <param name="clsListBedInfo">返回病床列表</param>
        /// <returns>执行结果码，一般应该为0</returns>
        int SearchBedInfoList(string strSQL,
            ref IHDBedInfoList clsListBedInfo);

        /// <summary>
        /// 获取病区当前最大床位号
        /// </summary>
        /// <param name="strSQL">执行sql语句</param>
        /// <param name="nBedNo">返回的最大床位号</param>
        /// <returns>执行结果码，一般应该为0</returns>
        int GetBedNoByWardCodeAndBedLabel(string strSQL,
            ref int nBedNo);
        #endregion
    }
}
