/*
 * Reads ExamRptPattern rows with caller-supplied HQL and turns them into one of two shapes. The
 * first overload builds full exam-item records for findings templates; the second builds generic
 * dictionary entries with a labelled name. Both overloads replace the caller's list with a new one
 * instead of adding to it, and return its size.
 */
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDConfigAdmin
{
    public class ExamRptPatternDAO : BaseDAO
    {
        
        public ExamRptPatternDAO(ISession session)
            : base(session)
        {
        }
        /// <summary>
        /// 获得影像图像所见模板信息
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListExamItem"></param>
        /// <returns></returns>
        public int Load(string strHql, ref IHDExamItemList clsListExamItem)
        {
            int nRet = 0;

            IQuery hqlQuery = session.CreateQuery(strHql);

            IList<ExamRptPattern> listItem = hqlQuery.List<ExamRptPattern>();

            // A new list is assigned, so whatever the caller passed in, null included, is
            // discarded and never modified.
            clsListExamItem = new IHDExamItemList();

            foreach (var itemItem in listItem)
            {
                IHDExamItem itemClsItem = new IHDExamItem();
                itemClsItem.strInputCode = itemItem.InputCode;
                itemClsItem.strExamSubClass = itemItem.Id.ExamSubClass;
                itemClsItem.strExamClass = itemItem.Id.ExamClass;
                itemClsItem.strDescrtptionCode = itemItem.DescriptionCode;
                itemClsItem.strDescription = itemItem.Description;
                itemClsItem.strDescName = itemItem.Id.DescName;
                itemClsItem.strDescItem = itemItem.Id.DescItem;
                clsListExamItem.Add(itemClsItem);
            }

            nRet = clsListExamItem.Count;

            return nRet;
        }
        /// <summary>
        /// 获得字典列表
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListExamItem"></param>
        /// <returns></returns>
        public int Load(string strHql, ref IHDDictList clsListExamItem)
        {
            int nRet = 0;

            IQuery hqlQuery = session.CreateQuery(strHql);

            IList<ExamRptPattern> listItem = hqlQuery.List<ExamRptPattern>();

            // As in the other overload, the caller's list is replaced, not filled.
            clsListExamItem = new IHDDictList();

            foreach (var itemItem in listItem)
            {
                IHDDict itemClsItem = new IHDDict();
                // Null input and description codes become "", so dictionary entries never carry
                // null codes.
                itemClsItem.strInputCode = (itemItem.InputCode == null ? "" : itemItem.InputCode);
                itemClsItem.strItemCode = (itemItem.DescriptionCode == null ? "" : itemItem.DescriptionCode);
                // The subclass is shown in brackets before the description: subclass CT with
                // description Normal gives "[CT]Normal", and a null description gives "[CT]".
                itemClsItem.strItemName = string.Format("[{0}]{1}", itemItem.Id.ExamSubClass, itemItem.Description); 
                clsListExamItem.Add(itemClsItem);
            }

            nRet = clsListExamItem.Count;

            return nRet;
        }
    }
}
