/*
 * Loads every OutpPrescClass row, with no filter or ordering, and copies four fields of each row
 * into the caller's list as IHDOutpPrescClass objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDTemplet
{
    public class OutpPrescClassDAO : BaseDAO
    {

        #region 构造函数
        /// 功能：构造函数
        /// 参数：<see cref="ISession"/> session：会话
        public OutpPrescClassDAO(ISession session)
            : base(session)
        { }
        #endregion

        #region 公共方法
        /// 功能：加载OutpPrescClass数据
        /// 参数：<see cref="IHDOutpPrescClassList"/> clsListOutpPresClass：OutpPrescClass数据集
        /// 返回值：Int32 返回加载到的数据数据量
        public int Load(ref IHDOutpPrescClassList clsListOutpPresClass)
        {
            int nRows = 0;
            IQuery queryOutpPresClass = session.CreateQuery(
               "from OutpPrescClass");
            // The query has no WHERE or ORDER BY, so the whole table is read and rows arrive in
            // whatever order the database returns them.
            IList<OutpPrescClass> outpPresClasss = queryOutpPresClass.List<OutpPrescClass>();

            IHDOutpPrescClass clsOutpPresClass;
            // A fresh object is created for each row, so no two list entries share an instance.
            foreach (OutpPrescClass outpPresClass in outpPresClasss)
            {
                //将OutpPrescClass对象的值付给IHDOutpPrescClass
                clsOutpPresClass = new IHDOutpPrescClass();
                clsOutpPresClass.strPrescClass = outpPresClass.PrescClass;
                clsOutpPresClass.strPrescAlias = outpPresClass.PrescAlias;
                clsOutpPresClass.strPrescName = outpPresClass.PrescName;
                clsOutpPresClass.strMemo = outpPresClass.Memo;

                //将IHDOutpPrescClass压进clsListOutpPresClass中
                clsListOutpPresClass.Add(clsOutpPresClass);
            }
            // This is the list's total count, including any entries it held before the call, not
            // just the rows loaded here.
            nRows = clsListOutpPresClass.Count;
            return nRows;
        }
        #endregion
    }
}
