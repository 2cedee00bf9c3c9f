/*
 * Reads the whole activity dictionary and returns it as IHDActInfoDict objects. After construction
 * with an ActDictDAO (and optionally SetValidate), GetActDict loads every ActDict entity with no
 * filter. It maps each one field by field through ConvertEntityToIHD into a new list handed back
 * by ref, and returns the row count. A reverse mapping turns the public model back into an entity.
 * Any exception is logged through the base class and rethrown as CIHDDBException.
 */
using System;
using System.Collections.Generic;
using EMRS.DataModel;
using ModelMapping;
using DataDeal.IHDEventIndex;


namespace DataDeal.IHDEventIndex
{
    /// <summary>
    /// 类说明：ELVARELEventIndexManger业务逻辑类
    /// </summary>
    public class ActDictRules : CIHDDBBase, IValidatenable<ActDictValidate>
    {
        #region " 变量定义 "
        /// <summary>
        /// 数据访问对象指针
        /// </summary>
        private ActDictDAO clsDAO;
        /// <summary>
        /// 验证类对象
        /// </summary>
        private ActDictValidate clsValidate;
        #endregion

        #region " 构造函数 "
        /// <summary>
        /// 构造函数
        /// </summary>
        public ActDictRules(ActDictDAO clsDAO)
        {
            // The DAO is stored without a check. A null value only fails inside GetActDict, where
            // the error is logged and wrapped.
            this.clsDAO = clsDAO;
        }

        /// <summary>
        ///初始化验证类
        /// </summary>
        public void SetValidate(ActDictValidate validateClass)
        {
            clsValidate = validateClass;
        }


        #endregion

        #region " 私有方法 "
        /// <summary>
        /// 实体对象转换成公共模型对象
        /// </summary>
        private IHDActInfoDict ConvertEntityToIHD(ActDict entity)
        {
            // Copies five fields one to one. The code, name, class, subclass and data source id
            // keep their meaning across both models.
            IHDActInfoDict clsActInfo = new IHDActInfoDict
            {
                strActClassCode = entity.ActClassCode,
                strActCode = entity.ActCode,
                strActDataSourceID = entity.ActDatasourceId,
                strActName = entity.ActName,
                strActSubClassCode = entity.ActSubclassCode
            };
            return clsActInfo;
        }

        /// <summary>
        /// 公共模型对象转换成实体对象
        /// </summary>
        private ActDict ConvertIHDToEntity(IHDActInfoDict clsActInfo)
        {
            ActDict clsEntity = new ActDict
            {
                ActClassCode = clsActInfo.strActClassCode,
                ActCode = clsActInfo.strActCode,
                ActDatasourceId = clsActInfo.strActDataSourceID,
                ActName = clsActInfo.strActName,
                ActSubclassCode = clsActInfo.strActSubClassCode
            };
            return clsEntity;
        }

        #endregion

        #region " 对外接口 "

        /// <summary>
        /// 获取活动字典
        /// </summary>
        public int GetActDict(ref IHDActInfoDictList clsListActInfo)
        {
            int nRecordCount = 0;
            try
            {
                // Load takes no filter, so every dictionary row is read on each call.
                IList<ActDict> clsListActIndex = clsDAO.Load();
                // The caller's ref list is replaced, not appended to, so its previous contents are
                // lost even when the table is empty.
                clsListActInfo = new IHDActInfoDictList();
                foreach (ActDict entity in clsListActIndex)
                {
                    IHDActInfoDict clsActInfo=ConvertEntityToIHD(entity);
                    clsListActInfo.Add(clsActInfo);
                }
                // The count equals the number of dictionary rows read.
                nRecordCount = clsListActInfo.Count;

            }
            catch (Exception ex)
            {
                //日志记录错误
                AddLog(ex);
                // The original exception is logged first and then wrapped, so callers only ever
                // receive CIHDDBException.
                throw new CIHDDBException(ex);
            }
            return nRecordCount;
        }



        #endregion
    }
}
