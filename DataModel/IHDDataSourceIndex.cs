/*
 * Links a data source ID to one index column, its value and the name of that value's type.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 数据源与索引关系
    /// </summary>
    public class IHDDataSourceIndex
    {
        public string strDataSourceID { get; set; }

        public string strIndexCol { get; set; }

        public string strIndexVal { get; set; }

        public string strIndexValType { get; set; }
    }
}
