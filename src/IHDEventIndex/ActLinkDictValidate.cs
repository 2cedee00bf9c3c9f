using EMRS.DataModel;
using ModelMapping;
using System.Windows.Forms;
namespace DataDeal.IHDEventIndex
{
    /// <summary>
    /// 复合索引数据验证。
    /// </summary>
    public class ActLinkDictValidate : BaseValidate
    {
      
    }
}
