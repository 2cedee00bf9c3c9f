using System;
using System.Collections.Generic;
using ModelMapping;
using NHibernate;
using NHibernate.Criterion;
using EMRS.DataModel;
namespace DataDeal.IHDOperationTreat
{
    /// <summary>
    /// Consultation operation invitations loaded by named criteria into a typed list.
    /// </summary>
    public interface IFZOperationApplyDAO<T>
    {
        /// <summary>
        /// 根据条件查询会诊手术邀请表
        /// </summary>
        IList<T> Load(Dictionary<string, object> hqlCriteria);
    }

    /// <summary>
    /// Consultation operation status for the host department.
    /// </summary>
    interface IIHDFZOperationApplyListDAO
    {
        /// <summary>
        /// 主持科室会诊手术实施情况一览
        /// </summary>
        /// <param name="strHql">查询条件</param>
        /// <param name="clsListFZOperationApply">主持科室会诊手术实施情况列表</param>
        /// <returns>执行结果码，一般应该为0</returns>
        int GetOperationApply(string strHql, ref IHDFZOperationApplyList clsListFZOperationApply);
    }

    /// <summary>
    /// One department operation plan, written into the ref entity.
    /// </summary>
    interface IIHDOperationApplyDAO
    {
        /// <summary>
        /// 手术科室手术计划安排
        /// </summary>
        /// <param name="strHql">查询条件</param>
        /// <param name="clsOperationApply">手术科室手术计划安排实体</param>
        /// <returns>执行结果码，一般应该为0</returns>
        int GetOperationSchedule(string strHql, ref IHDOperationApply clsOperationApply);
    }

    /// <summary>
    /// Operation notices and their print data. Both methods fill the same entity type through ref.
    /// </summary>
    interface IIHDOperationExpInfoDAO
    {
        /// <summary>
        /// 手术安排通知信息
        /// </summary>
        /// <param name="strHql">查询条件</param>
        /// <param name="clsOperationExpInfo">手术预提料表实体</param>
        /// <returns>执行结果码，一般应该为0</returns>
        int GetOperationScheduleInfo(string strHql,
            ref IHDOperationExpInfo clsOperationExpInfo);

        /// <summary>
        /// 通知单打印
        /// </summary>
        /// <param name="strHql">查询条件</param>
        /// <param name="clsOperationExpInfo">手术预提料表列表</param>
        /// <returns>执行结果码，一般应该为0</returns>
        int GetOperationExpInfo(string strHql, ref IHDOperationExpInfo clsOperationExpInfo);
    }

    /// <summary>
    /// Operation lists for clinical departments, with counting and paging.
    /// </summary>
    interface IIHDOperationListDAO
    {
        /// <summary>
        /// 获取手术安排结果集数量
        /// </summary>
        /// <param name="strHql">查询条件</param>
        /// <param name="nCount">手术安排结果集数量</param>
        /// <returns>执行结果码，一般应该为0</returns>
        int SearchPatScheduleOperOrderCount(string strHql, ref int nCount);

        /// <summary>
        /// 获取科室待手术患者信息-临床手术
        /// </summary>
        /// <param name="strHql">查询条件</param>
        /// <param name="clsListOperation">手术预提料表列表</param>
        /// <returns>执行结果码，一般应该为0</returns>
        int GetPatOperOrderList(string strHql, ref IHDOperationList clsListOperation);

        /// <summary>
        /// 已安排手术医嘱--获取科室待手术患者信息
        /// </summary>
        /// <param name="strHql">查询条件</param>
        /// <param name="clsListOperation">手术列表</param>
        /// <returns>执行结果码，一般应该为0</returns>
        int GetPatScheduleOperOrderList(string strHql, ref IHDOperationList clsListOperation);
        /// <summary>
        /// Builds paged SQL from strSQL. nPageCount is written back, and nRecordCount is taken from
        /// the caller, so it should come from a matching count query.
        /// </summary>
        string OpenSQL(int nPageIndex, int nPageSize, int nRecordCount, ref int nPageCount, string strSQL);
    }

    /// <summary>
    /// Operation applications for one patient.
    /// </summary>
    interface IIHDPatOperApplyListDAO
    {
        /// <summary>
        /// 按病人ID查询手术申请单信息
        /// </summary>
        /// <param name="strHql">查询条件</param>
        /// <param name="clsListPatOperApply">手术申请单信息列表</param>
        /// <returns>执行结果码，一般应该为0</returns>
        int GetOperApplyPatList(string strHql, ref IHDPatOperApplyList clsListPatOperApply);
    }

    /// <summary>
    /// Summary of operation scheduling.
    /// </summary>
    interface IIHDPatOperationInfoSummaryListDAO
    {
        /// <summary>
        /// 手术安排概况查询结果集
        /// </summary>
        /// <param name="strHql">查询条件</param>
        /// <param name="clsListPatOperationInfoSummary">手术安排概况查询结果列表</param>
        /// <returns>执行结果码，一般应该为0</returns>
        int GetPatOperInfoSummary(string strHql, ref IHDPatOperationInfoSummaryList clsListPatOperationInfoSummary);
    }

    /// <summary>
    /// Operation room schedule queries, with their own count and paging.
    /// </summary>
    interface IIHDPatOperationOrderListDAO
    {
        /// <summary>
        /// 手术室查询手术安排
        /// </summary>
        /// <param name="strHql">带查询条件参数的HQL语句</param>
        /// <param name="clsListPatOperOrder">传出患者手术列表，表格承载实体</param>
        /// <returns>执行结果编码，小于0，表示执行HQL出错</returns>
        int SearchOperSchedule(string strHql, ref IHDPatOperationOrderList clsListPatOperOrder);
        
        /// <summary>
        /// 获取病人手术数量
        /// </summary>
        /// <param name="strHql">带查询条件参数的HQL语句</param>
        /// <param name="nCount">传出计数</param>
        /// <returns>执行结果编码，小于0，表示执行HQL出错</returns>
        int SearchPatOperOrderCount(string strHql, ref int nCount);

        /// <summary>
        /// 安排病人手术
        /// </summary>
        /// <param name="strHql">带查询条件参数的HQL语句</param>
        /// <param name="clsListPatOperOrder">传出病人手术实体</param>
        /// <returns>执行结果编码，小于0，表示执行HQL出错</returns>
        int SearchPatOperOrder(string strHql, ref IHDPatOperationOrderList clsListPatOperOrder);

        /// <summary>
        /// Lists scheduled operations for patients, in the same shape as SearchPatOperOrder.
        /// </summary>
        int SearchSchedulePatOperOrder(string strHql, ref IHDPatOperationOrderList clsListPatOperOrder);
        /// <summary>
        /// Same paging contract as the clinical list: the caller supplies the record count, and the
        /// page count comes back.
        /// </summary>
        string OpenSQL(int nPageIndex, int nPageSize, int nRecordCount, ref int nPageCount, string strSQL);
    }

    /// <summary>
    /// Operation applications: delete by HQL, insert an entity, and read the highest schedule id.
    /// </summary>
    public interface IOperationApplyDAO
    {
        /// <summary>
        /// 通知单删除
        /// </summary>
        /// <param name="strHql">带查询条件的HQL</param>
        /// <returns>执行结果代码</returns>
        int DeleteOperationApply(string strHql);

        /// <summary>
        /// 插入一条手术医嘱
        /// </summary>
        /// <param name="entity">待插入实体</param>
        /// <returns>执行结果代码</returns>
        int InsertOperationApply(OperationApply entity);

        /// <summary>
        /// 获取最大手术通知单号
        /// </summary>
        /// <param name="strHql">带查询条件的HQL</param>
        /// <param name="nScheduleId">手术通知单号</param>
        /// <returns>执行结果代码</returns>
        int GetMaxOperationApplyScheduleId(string strHql, ref int nScheduleId);
    }

    /// <summary>
    /// Patient operation records.
    /// </summary>
    interface IOperationDAO
    {
        /// <summary>
        /// 获取新手术编号
        /// </summary>
        /// <param name="strHql">带查询条件的HQL</param>
        /// <param name="strOperationNo">新手术编号</param>
        /// <returns>执行结果代码</returns>
        int FetchNewOperationNo(string strHql, ref string strOperationNo);

        /// <summary>
        /// 保存病人手术信息
        /// </summary>
        /// <param name="entity">带病人手术编辑信息的实体</param>
        /// <returns>执行结果编码</returns>
        int InsertPatOperInfo(Operation entity);

        /// <summary>
        /// 删除病人手术信息
        /// </summary>
        /// <param name="strHql">带删除条件的HQL</param>
        /// <returns>执行结果编码</returns>
        int DeletePatOperInfo(string strHql);

        /// <summary>
        /// 病人手术信息查询
        /// </summary>
        /// <param name="strHql">带查询条件的HQL</param>
        /// <param name="clsListPatOperInfo">传出病人手术查询结果列表（表格承载实体对象）</param>
        /// <returns>执行结果编码，小于0，表示执行HQL出错</returns>
        int GetPatOperInfo(string strHql, ref IHDPatOperationInfoList clsListPatOperInfo);
    }

    /// <summary>
    /// Instrument data that comes with operation items. A serial number is fetched before insert.
    /// </summary>
    interface IOperationItemDataDAO
    {
        /// <summary>
        /// 查询手术项目自带器械网络字典表
        /// </summary>
        /// <param name="strHql">带查询条件的HQL语句</param>
        /// <param name="clsListOperationItemData">传出手术项目自带器械网络字典列表</param>
        /// <returns>执行结果编码，小于0，表示执行HQL出错</returns>
        int GetOperationItemData(string strHql, ref IHDOperationItemDataList clsListOperationItemData);

        /// <summary>
        /// 取得新的手术项目自带器械网络字典表序号
        /// </summary>
        /// <param name="strHql">带查询条件的HQL语句</param>
        /// <param name="lSerialNo">传出手术项目自带器械网络字典表序号</param>
        /// <returns>执行结果编码，小于0，表示执行HQL出错</returns>
        int FetchNewOperationItemDataSerialNo(string strHql, ref long lSerialNo);

        /// <summary>
        /// 保存手术项目自带器械网络字典表数据
        /// </summary>
        /// <param name="entity">手术项目自带器械网络字典表实体</param>
        /// <returns>执行结果编码，小于0，表示执行HQL出错</returns>
        int InsertOperationItemData(OperationItemData entity);

        /// <summary>
        /// 删除手术项目自带器械网络字典表数据
        /// </summary>
        /// <param name="strHql">带删除条件的HQL语句</param>
        /// <returns>执行结果编码，小于0，表示执行HQL出错</returns>
        int DeleteOperationItemData(string strHql);    
    }

    /// <summary>
    /// Master operation data: date, result statuses, max id and counts.
    /// </summary>
    interface IOperationMasterDAO
    {
        /// <summary>
        /// 获取手术日期
        /// </summary>
        /// <param name="strHql">带查询条件的HQL</param>
        /// <param name="dtStartDateTime">传出手术日期</param>
        /// <returns>执行结果代码</returns>
        int GetOperationMasterDate(string strHql, ref DateTime dtStartDateTime);

        /// <summary>
        /// 手术结果状态查询
        /// </summary>
        /// <param name="strHql">带查询条件的HQL</param>
        /// <param name="clsListOperationResultStatusInfo">传出手术结果状态列表（表格承载实体对象）</param>
        /// <returns>执行结果编码，小于0，表示执行HQL出错</returns>
        int GetOperationResultStatusList(string strHql, ref IHDOperationResultStatusInfoList clsListOperationResultStatusInfo);
        
        /// <summary>
        /// 获取当前最大手术ID
        /// </summary>
        /// <param name="strHql">带查询条件的HQL</param>
        /// <param name="nOperId">传出最大操作ID</param>
        /// <returns>执行结果代码</returns>
        int GetMaxOperId(string strHql, ref int nOperId);

        /// <summary>
        /// 获取手术安排结果集数量
        /// </summary>
        /// <param name="strHql">带查询条件的HQL</param>
        /// <param name="nCount">传出计数</param>
        /// <returns>执行结果代码</returns>
        int GetPatOperOrderCount(string strHql, ref int nCount);

    }

    /// <summary>
    /// Operation name lookups and deletion.
    /// </summary>
    interface IOperationNameDAO
    {
        /// <summary>
        /// 术式字典查询
        /// </summary>
        /// <param name="strHql">带查询条件的HQL</param>
        /// <param name="strOperation">传出手术名称</param>
        /// <param name="strOperationScale">传出手术规模</param>
        /// <returns>执行结果代码</returns>
        int GetOperationAndScale(string strHql, ref string strOperation, ref string strOperationScale);

        /// <summary>
        /// 从手术医嘱名称表里删除一条手术医嘱
        /// </summary>
        /// <param name="strHql">带查询条件的HQL</param>
        /// <returns>执行结果代码</returns>
        int DeleteOperationName(string strHql);

        /// <summary>
        /// 获取手术术式信息
        /// </summary>
        /// <param name="strHql">带查询条件的HQL</param>
        /// <param name="clsOperationInfo">手术术式实体</param>
        /// <returns>执行结果代码</returns>
        int GetOperationInfo(string strHql, ref IHDOperationNamePerformed clsOperationInfo);
    }

    /// <summary>
    /// Registered operation procedures, keyed by operation id.
    /// </summary>
    interface IOperationNamePerformedDAO
    {
        /// <summary>
        /// 根据手术ID码查询术式登记表
        /// </summary>
        /// <param name="strHql">带查询条件的HQL</param>
        /// <param name="clsListOperationNamePerformed">术式登记表列表</param>
        /// <returns>执行结果编码，小于0，表示执行HQL出错</returns>
        int GetOperationNamePerformed(string strHql, ref IHDOperationNamePerformedList
            clsListOperationNamePerformed);

        /// <summary>
        /// 保存术式登记
        /// </summary>
        /// <param name="entity">带术式登记编辑信息的实体</param>
        /// <returns>执行结果编码</returns>
        int InsertOperationNamePerformed(OperationNamePerformed entity);

        /// <summary>
        /// 删除术式登记
        /// </summary>
        /// <param name="strHql">带查询删除条件的HQL</param>
        /// <returns>执行结果编码</returns>
        int DeleteOperationNamePerformed(string strHql);
    }

    /// <summary>
    /// In-operation reports. Sub-item numbers are read as a maximum and assigned by the caller.
    /// </summary>
    interface IOperationReportDAO
    {
        /// <summary>
        /// 删除手术术中报告
        /// </summary>
        /// <param name="strHql">带查询条件的HQL</param>
        /// <returns>执行结果代码</returns>
        int DeleteOperationReport(string strHql);

        /// <summary>
        /// 获取术中报告子字段最大编号
        /// </summary>
        /// <param name="strHql">带查询条件的HQL</param>
        /// <param name="nItemNo">术中报告子字段最大编号</param>
        /// <returns>执行结果代码</returns>
        int GetMaxItemNo(string strHql, ref int nItemNo);

        /// <summary>
        /// 更新手术术中报告
        /// </summary>
        /// <param name="strHql">带查询条件的HQL</param>
        /// <returns>执行结果代码</returns>
        int UpdateOperationReport(string strHql);

        /// <summary>
        /// 插入术中报告
        /// </summary>
        /// <param name="entity">待插入实体</param>
        /// <returns>执行结果代码</returns>
        int InsertOperationReport(OperationReport entity);

        /// <summary>
        /// 查询手术术中报告
        /// </summary>
        /// <param name="strHql">未参数化的HQL</param>
        /// <param name="clsListOperationReport">出参，手术术中报告列表</param>
        /// <returns>执行结果代码</returns>
        int SearchOperationReport(string strHql, ref IHDOperationReportList clsListOperationReport);
    }

    /// <summary>
    /// Operation schedule notices, with max id, counts, status and write operations.
    /// </summary>
    interface IOperationScheduleDAO
    {
        /// <summary>
        /// 获取最大手术安排通知编号
        /// </summary>
        /// <param name="strHql">HQL语句</param>
        /// <param name="nOperationScheduleId">出参，手术安排通知编号</param>
        /// <returns>执行结果编码</returns>
        int GetMaxOperationScheduleId(string strHql, ref int nOperationScheduleId);

        /// <summary>
        /// 删除手术安排通知单
        /// </summary>
        /// <param name="strHql">带查询条件的HQL</param>
        /// <returns>执行结果代码</returns>
        int DeleteOperationSchedule(string strHql);

        /// <summary>
        /// 更新手术安排通知
        /// </summary>
        /// <param name="strHql">带查询条件的HQL</param>
        /// <returns>执行结果代码</returns>
        int UpdateOperationSchedule(string strHql);

        /// <summary>
        /// 获取手术状态
        /// </summary>
        /// <param name="strHql">带查询条件的HQL</param>
        /// <param name="clsListOperationResultStatusInfo">传出手术结果状态列表（表格承载实体对象）</param>
        /// <returns>执行结果编码，小于0，表示执行HQL出错</returns>
        int GetOperationScheduleResultStatusList(string strHql, 
            ref IHDOperationResultStatusInfoList clsListOperationResultStatusInfo);

        /// <summary>
        /// 插入手术安排通知
        /// </summary>
        /// <param name="entity">待插入实体</param>
        /// <returns>执行结果代码</returns>
        int InsertOperationSchedule(OperationSchedule entity);

        /// <summary>
        /// 获取手术安排计数
        /// </summary>
        /// <param name="strHql">带查询条件的HQL</param>
        /// <param name="nCount">传出计数</param>
        /// <returns>执行结果代码</returns>
        int GetOperationScheduleCount(string strHql, ref int nCount);

        /// <summary>
        /// 获取病人手术安排结果集数量
        /// </summary>
        /// <param name="strHql">带查询条件的HQL</param>
        /// <param name="nCount">传出计数</param>
        /// <returns>执行结果代码</returns>
        int GetPatScheduleOperOrderCount(string strHql, ref int nCount);
    }

    /// <summary>
    /// Procedure names attached to a schedule.
    /// </summary>
    interface IScheduledOperationNameDAO
    {
        /// <summary>
        /// 删除手术安排术式名称
        /// </summary>
        /// <param name="strHql">带查询条件的HQL</param>
        /// <returns>执行结果代码</returns>
        int DeleteOperationScheduleName(string strHql);

        /// <summary>
        /// 手术安排术式名称插入
        /// </summary>
        /// <param name="entity">待插入实体</param>
        /// <returns>执行结果代码</returns>
        int InsertScheduledOperationName(ScheduledOperationName entity);
    }
}
