/*
 * Validation rules for lab item to class mapping entries, built on BaseValidate. The completeness
 * check rejects only a null entry and sets an error text; any other entry passes with an empty
 * error text.
 */
using System;
using System.Text;
using System.Data.Sql;
using EMRS.DataModel;
using ModelMapping;
namespace DataDeal.IHDCheckDeal
{
    /// <summary>
    /// 注释：实验室检验与分类对照校验规则
    /// </summary>
   public class LabItemVsClassValidate:BaseValidate
    {
       /// <summary>
       /// 注释：信息完备验证
       /// </summary>
       /// <param name="toxiPropertyDict"></param>
       /// <param name="errtext"></param>
       /// <returns></returns>
       public bool CompleteOfValidate(LabItemVsClass toxiPropertyDict, ref string errtext)
       {
           //是否验证通过标记
           bool flag_valid = true;
           StringBuilder sb_errtext = new StringBuilder();



           //综合信息验证
           if (toxiPropertyDict == null)
           {
               // errtext is a ref parameter, so this message goes back to the caller together with
               // the false result.
               errtext = "检验项目与分类对照信息无效";
               return false;
           }

           //获取验证错误信息
           errtext = flag_valid ? "" : sb_errtext.ToString();
           return flag_valid;
       }

       /// <summary>
       /// 注释：数据唯一性验证
       /// </summary>
       /// <param name="toxiPropertyDict"></param>
       /// <param name="errtext"></param>
       /// <returns></returns>
       public bool UniqueOfValidate(LabItemVsClass toxiPropertyDict, ref string errtext)
       {
           throw new Exception("");
       }

   }
}
