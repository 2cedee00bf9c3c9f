/*
 * Reads the rows that link one data source to its index columns and returns them as
 * IHDDataSourceIndex objects. The caller builds the class with an ActDatasourceIndexDAO, may pass
 * a validator through SetValidate, and then calls GetDataSourceIndex. That method queries by data
 * source id, converts each entity with ConvertEntityToIHD and returns how many rows came back. A
 * reverse mapping puts the public model back onto the entity's composite key and value fields. Any
 * failure is logged through the base class and rethrown wrapped in CIHDDBException.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using EMRS.DataModel;
using ModelMapping;
using DataDeal.IHDEventIndex;


namespace DataDeal.IHDEventIndex
{
    /// <summary>
    /// 类说明：ELVARELEventIndexManger业务逻辑类
    /// </summary>
    public class ActDatasourceIndexRules : CIHDDBBase, IValidatenable<ActDatasourceIndexValidate>
    {
        #region " 变量定义 "
        /// <summary>
        /// 数据访问对象指针
        /// </summary>
        private ActDatasourceIndexDAO clsDAO;
        /// <summary>
        /// 验证类对象
        /// </summary>
        private ActDatasourceIndexValidate clsValidate;
        #endregion

        #region " 构造函数 "
        /// <summary>
        /// 构造函数
        /// </summary>
        public ActDatasourceIndexRules(ActDatasourceIndexDAO clsDAO)
        {
            // Every later query goes through this DAO, and it is not checked here. A null DAO only
            // shows up when GetDataSourceIndex calls Load, and that error is caught and wrapped.
            this.clsDAO = clsDAO;
        }

        /// <summary>
        ///初始化验证类
        /// </summary>
        public void SetValidate(ActDatasourceIndexValidate validateClass)
        {
            // Replaces any validator set before.
            clsValidate = validateClass;
        }


        #endregion

        #region " 私有方法 "
        /// <summary>
        /// 实体对象转换成公共模型对象
        /// </summary>
        private IHDDataSourceIndex ConvertEntityToIHD(ActDatasourceIndex entity)
        {
            // The data source id and the index column come from the two parts of the entity's
            // composite Id, so entity.Id must not be null here. The value and its type come from
            // the entity itself.
            IHDDataSourceIndex clsDataSourceIndex=new IHDDataSourceIndex
            {
                 strDataSourceID=entity.Id.ActDatasourceId,
                 strIndexCol=entity.Id.IndexCol,
                 strIndexVal=entity.IndexVal,
                 strIndexValType=entity.IndexValType
            };
            return clsDataSourceIndex;
        }

        /// <summary>
        /// 公共模型对象转换成实体对象
        /// </summary>
        private ActDatasourceIndex ConvertIHDToEntity(IHDDataSourceIndex clsDataSourceIndex)
        {
            // The nested initializer on Id assigns into the Id object that the ActDatasourceIndex
            // constructor already created. It does not create a new one, so that object must
            // exist.
            ActDatasourceIndex clsEntity = new ActDatasourceIndex
            {
                Id =
                {
                    ActDatasourceId = clsDataSourceIndex.strDataSourceID,
                    IndexCol = clsDataSourceIndex.strIndexCol

                },
                IndexVal = clsDataSourceIndex.strIndexVal,
                IndexValType=clsDataSourceIndex.strIndexValType
            };
            return clsEntity;
        }

        #endregion

        #region " 对外接口 "

        /// <summary>
        /// 取出数据源来源与索引关系表
        /// </summary>
        public int GetDataSourceIndex(string strDataSourceID, ref IHDDataSourceIndexList clsListDataSourceIndex)
        {
            int nRecordCount = 0;
            try
            {
                // Single quotes are doubled so the id can sit inside the HQL literal; a null id
                // becomes an empty literal.
                string strHql = "from ActDatasourceIndex m where m.Id.ActDatasourceId='" + (strDataSourceID ?? string.Empty).Replace("'", "''") + "'";
                // The DAO runs the HQL and returns every row with this id, in no order imposed
                // here.
                IList<ActDatasourceIndex> clsListActIndex = clsDAO.Load(strHql);
                // A new list replaces whatever the caller passed by ref. Earlier contents are
                // dropped, and the caller gets an empty list with a count of 0 when nothing
                // matches.
                clsListDataSourceIndex=new IHDDataSourceIndexList();
                foreach (ActDatasourceIndex entity in clsListActIndex)
                {
                    IHDDataSourceIndex clsDataSourceIndex = ConvertEntityToIHD(entity);
                    clsListDataSourceIndex.Add(clsDataSourceIndex);
                }
                // The count equals the number of rows loaded. For example, a source with three
                // index columns gives 3.
                nRecordCount = clsListDataSourceIndex.Count;

            }
            catch (Exception ex)
            {
                //日志记录错误
                AddLog(ex);
                // The original exception is logged before it is wrapped, so callers see only
                // CIHDDBException.
                throw new CIHDDBException(ex);
            }
            return nRecordCount;
        }



        #endregion
    }
}
