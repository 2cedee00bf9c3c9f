using System.Collections;
using System.Collections.Generic;
using ModelMapping;
using NHibernate;
using NHibernate.Criterion;
using EMRS.DataModel;

namespace DataDeal.IHDMateriaTreat
{
    /// <summary>
    /// Drug dictionary reads by named criteria.
    /// </summary>
    interface IDrugDictDAO
    {
        /// <summary>
        /// 药品规格和计量单位
        /// </summary>
        /// <param name="hqlCriteria">查询条件</param>
        /// <returns> 药品规格和计量单位（字符串）列表</returns>
        IList GetDrugDose(Dictionary<string, object> hqlCriteria);

        /// <summary>
        /// 药品字典信息
        /// </summary>
        /// <param name="hqlCriteria">查询条件</param>
        /// <returns> 药品字典实体列表</returns>
        IList<DrugDict> GetDrugDict(Dictionary<string, object> hqlCriteria);
    }

    /// <summary>
    /// Dispense records, insert only.
    /// </summary>
    interface IDrugDispenseRecDAO
    {
        /// <summary>
        /// 添加药品批准记录
        /// </summary>
        /// <param name="entity">待添加的药品批准记录实体</param>
        /// <returns>无</returns>
        void InsertDrugDispenseRec(DrugDispenseRec entity);
    }

    /// <summary>
    /// Dispense requests. Delete is by ward code, and the count is by criteria.
    /// </summary>
    interface IDrugDispenseReqDAO
    {
        /// <summary>
        /// 添加药品发送请求
        /// </summary>
        /// <param name="entity">待添加的药品发送请求实体</param>
        /// <returns>无</returns>
        void InsertDrugDispense(DrugDispenseReq entity);

        /// <summary>
        /// 删除药品发送请求
        /// </summary>
        /// <param name="strWardCode">条件</param>
        /// <returns>影响的记录行数</returns>
        int DeleteDrugDispense(string strWardCode);

        /// <summary>
        /// 药品发送请求中记录数
        /// </summary>
        /// <param name="hqlCriteria">查询条件</param>
        /// <returns>药品发送请求记录数</returns>
        int GetDrugDispenseCount(Dictionary<string, object> hqlCriteria);
    }

    /// <summary>
    /// Stock details for one drug in one storage location.
    /// </summary>
    interface IDrugInfoDAO
    {
        /// <summary>
        /// 药品库存信息
        /// </summary>
        /// <param name="strHql">带药品编码和药库药房编码参数的HQL语句</param>
        /// <param name="clsDrugInfo">传出药品库存信息</param>
        /// <returns>执行结果编码，小于0，表示执行HQL出错</returns>
        int GetDrugInfo(string strHql, ref IHDDrugInfo clsDrugInfo);
    }

    /// <summary>
    /// Drug stock queries and quantity updates.
    /// </summary>
    interface IDrugStockDAO
    {
        /// <summary>
        /// 更新药品数量
        /// </summary>
        /// <param name="strHql">HQL语句</param>
        /// <returns>执行结果编码，小于0，表示执行HQL出错</returns>
        int UpdateDrugStockQuanty(string strHql);

        /// <summary>
        /// 药品库存
        /// </summary>
        /// <param name="strHql">带药品编码和药库药房编码参数的HQL语句</param>
        /// <param name="clslistDrugStockInfo">传出药品库存列表</param>
        /// <returns>执行结果编码，小于0，表示执行HQL出错</returns>
        int SearchDrugStock(string strHql, ref IHDDrugStockInfoList clslistDrugStockInfo);

        /// <summary>
        /// 药品库存
        /// </summary>
        /// <param name="strHql">带药品编码参数的HQL语句</param>
        /// <param name="clslistDrugStockInfo">传出药品库存列表</param>
        /// <returns>执行结果编码，小于0，表示执行HQL出错</returns>
        int SearchDrugStockDetail(string strHql, ref IHDDrugStockInfoList clslistDrugStockInfo);

        /// <summary>
        /// 药剂固有配伍禁忌
        /// </summary>
        /// <param name="strSql">查询条件</param>
        /// <param name="nCount">药剂配伍结果（字符串）列表</param>
        /// <returns>药剂固有配伍禁忌</returns>
        int GetPharmacologicalIncompatibility(string strSql, ref int nCount);

        /// <summary>
        /// 根据药品编码查询药品信息
        /// </summary>
        /// <param name="strDrugCode">药品编码</param>
        /// <param name="doctorDrugInfo">药品信息</param>
        int GetDrugInformationByDrugCode(string strDrugCode, ref IHDDoctorDrugInfoList doctorDrugInfo);
    }

    /// <summary>
    /// Share of commonly used drugs per doctor, as an untyped list.
    /// </summary>
    interface IIHDDoctorDrugProportionListDAO
    {
        /// <summary>
        /// 医生常用药比例
        /// </summary>
        /// <param name="strHql">查询条件</param>
        /// <returns>医生常用药比例</returns>
        IList SearchDoctorDrugProportion(string strHql);
    }

    /// <summary>
    /// Lookups keyed by drug code plus storage code, or plus spec and firm id. The HQL is passed
    /// alongside the key values.
    /// </summary>
    interface IIHDDosageInfoListDAO
    {
        /// <summary>
        /// 根据药品编码和药库药房编码，获取药品信息
        /// </summary>
        /// <param name="strDrugCode">药品编码</param>
        /// <param name="strStorageCode">药库药房编码</param>
        /// <returns>药品字典实体列表</returns>
        IList GetDrugDictByDrugCodeAndStorageCode(string strHql, string strDrugCode, string strStorageCode);

        /// <summary>
        /// 根据药品编码和药品规格生成单位id，获取药品信息
        /// </summary>
        /// <param name="strDrugCode">药品编码</param>
        /// <param name="strDrugSpecAndFirmID">药品规格和药品规格生成单位ID</param>
        /// <returns>药品字典实体列表</returns>
        IList GetDrugDictByDrugCodeAndFirmID(string strHql, string strDrugCode, string strDrugSpecAndFirmID);
    }

    /// <summary>
    /// Dispense requests listed by department or by patient.
    /// </summary>
    interface IIHDDrugDispenseListDAO
    {
        /// <summary>
        /// 按科室查询药品发送请求的列表
        /// </summary>
        /// <param name="strHql">查询条件</param>
        /// <returns>药品发送请求的实体列表</returns>
        IList SearchDrugDispenseListByDept(string strHql);

        /// <summary>
        /// 按病人查询药品发送请求的列表
        /// </summary>
        /// <param name="strHql">查询条件</param>
        /// <returns>药品发送请求的实体列表</returns>
        IList SearchDrugDispenseListByPID(string strHql);
    }

    /// <summary>
    /// Searches dispense records.
    /// </summary>
    interface IIHDDrugDispenseRecListDAO
    {
        /// <summary>
        /// 查询药品批准记录
        /// </summary>
        /// <param name="strHql">查询条件</param>
        /// <returns>药品批准记录的实体列表</returns>
        IList SearchDrugDispenseRec(string strHql);
    }

    /// <summary>
    /// Mixing information for temporary orders.
    /// </summary>
    interface IIHDDrugMixedInfoListDAO
    {
        /// <summary>
        /// 获取临时医嘱药品配伍信息
        /// </summary>
        /// <param name="hqlCriteria">查询条件</param>
        /// <returns>临时医嘱药品配伍列表</returns>
        IList GetDrugMixedInfo(Dictionary<string, object> hqlCriteria);
    }

    /// <summary>
    /// Stock nearing expiry, by criteria.
    /// </summary>
    interface IIHDDrugStockExpInfoListDAO
    {
        /// <summary>
        /// 药品即将过期库存信息
        /// </summary>
        /// <param name="hqlCriteria">查询条件</param>
        IList SearchDrugStockExp(Dictionary<string, object> hqlCriteria);
    }

    /// <summary>
    /// Drug usage share per department.
    /// </summary>
    interface IQuDeptDrugDAO
    {
        /// <summary>
        /// 科室用药比例
        /// </summary>
        /// <param name="strHql">查询条件</param>
        /// <returns>科室用药比例</returns>
        IList SearchDeptDrugProportion(string strHql);
    }
}
