namespace DataDeal.IHDRemindInfo
{
    /// <summary>
    /// 首页提醒事项配置接口
    /// </summary>
    public interface IEmrTimelineDictDAO<T>
    {
       /// <summary>
        /// 获得返回结果列表
       /// </summary>
       /// <param name="strHql"></param>
       /// <param name="clsListTimeLine"></param>
       /// <returns></returns>
        int Load(string strHql, ref EMRS.DataModel.IHDTimeLineList clsListTimeLine);
    }
}
