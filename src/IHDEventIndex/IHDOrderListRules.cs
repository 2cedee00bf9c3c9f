/*
 * Finds orders linked to act index records that match a query object. GetOrderByActIndex builds an
 * HQL join of Orders and ActIndex and adds one condition for each filled-in filter of the
 * IHDActDetailQuery. It sorts the result and passes the text to IHDOrderListDAO, which fills the
 * caller's order list and supplies the returned count. SetValidate must be called beforehand,
 * because the validator is used without a null check.
 */
using System;
using System.Linq;
using EMRS.DataModel;

namespace DataDeal.IHDEventIndex
{
  public class IHDOrderListRules:CIHDDBBase, IValidatenable<IHDOrderListValidate>
  {
    private IHDOrderListDAO clsDAO;

    private IHDOrderListValidate clsValidate;

    public IHDOrderListRules(IHDOrderListDAO clsDAO)
    {
        this.clsDAO = clsDAO;
    }

    /// <summary>
    /// ORDER相关活动数据校验
    /// </summary>
    /// <param name="validateClass"></param>
    public void SetValidate(IHDOrderListValidate validateClass)
    {
        clsValidate = validateClass;
    }

    //根据ACT信息获取ORDER活动列表
    public int GetOrderByActIndex(IHDActDetailQuery clsOrderActQry, ref IHDOrderList clsListOrder)
    {
        if (clsValidate.NullValueOfValidate(clsOrderActQry)) throw new CIHDDBInvalidParamExp("clsOrderActQry");

        int returnValue = 0;

        try
        {
            // Orders and ActIndex are joined on patient ID against object ID, on visit ID, and on
            // order number plus sub-number joined by '|' against Index1. For example, order 12
            // with sub-number 3 matches an Index1 of '12|3'. Distinct keeps one copy of an order
            // that several act rows match.
            string strSql = "select distinct T1 from {0},{1} where {2}={3} and {4}={5} and {6}||'|'||{7}={8}";
            strSql = IHDFormatSQL.FormatSQL(strSql, "Orders T1", "ActIndex T2", "T1.Id.PatientId", "T2.ObjectId", "T1.Id.VisitId", "T2.VisitId", "T1.Id.OrderNo", "T1.Id.OrderSubNo", "T2.Index1");
            if (clsOrderActQry.dtActTimeFrom != null)
            {
                // The time range is half-open: the from bound here is inclusive and the to bound
                // below is exclusive. The to_date mask reads the text as year-month-day
                // hour:minute:second.
                strSql += IHDFormatSQL.FormatSQL(" and {0}>=to_date('" + clsOrderActQry.dtActTimeFrom.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')", "T2.ActTime");
            }
            if (clsOrderActQry.dtActTimeTo != null)
            {
                strSql += IHDFormatSQL.FormatSQL(" and {0}<to_date('" + clsOrderActQry.dtActTimeTo.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')", "T2.ActTime");
            }
            // A null or empty text both mean no filter, so the condition is simply left out.
            if (clsOrderActQry.strActCode != null && clsOrderActQry.strActCode != string.Empty)
            {
                strSql += IHDFormatSQL.FormatSQL(" and {0}={1}", "T2.ActCode", clsOrderActQry.strActCode);
            }
            if (clsOrderActQry.strActKeyWord != null && clsOrderActQry.strActKeyWord != string.Empty)
            {
                strSql += IHDFormatSQL.FormatSQL(" and {0}={1}", "T2.ActKeyword", clsOrderActQry.strActKeyWord);
            }
            if (clsOrderActQry.strActStatusCode != null && clsOrderActQry.strActStatusCode != string.Empty)
            {
                strSql += IHDFormatSQL.FormatSQL(" and {0}={1}", "T2.ActStatusCode", clsOrderActQry.strActStatusCode);
            }
            if (clsOrderActQry.strActSubClassCode != null && clsOrderActQry.strActSubClassCode != string.Empty)
            {
                strSql += IHDFormatSQL.FormatSQL(" and {0}={1}", "T2.ActSubclassCode", clsOrderActQry.strActSubClassCode);
            }
            if (clsOrderActQry.strObjectID != null && clsOrderActQry.strObjectID != string.Empty)
            {
                strSql += IHDFormatSQL.FormatSQL(" and {0}={1}", "T2.ObjectId", clsOrderActQry.strObjectID);
            }
            // Results are sorted by order number and then sub-number, so sub-orders follow their
            // order.
            strSql += string.Format(" order by {0},{1}", "T1.Id.OrderNo", "T1.Id.OrderSubNo");
            returnValue = clsDAO.Load(strSql, ref clsListOrder);
        }
        catch (Exception ex)
        {
            CIHDDBBase.AddLog(ex);
            throw new CIHDDBException(ex);
        }

        return returnValue;
    }



  }
}
