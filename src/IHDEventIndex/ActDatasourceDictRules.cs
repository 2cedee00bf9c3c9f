/*
 * Loads the data-source dictionary rows through the DAO given at construction and hands them back
 * as IHDDataSourceDict objects in a new list. Two private converters copy the same six fields one
 * to one, in each direction between the mapped entity and the model object. SetValidate stores a
 * validator to satisfy the IValidatenable contract. A failure while loading is published through
 * EventAgent and then rethrown as CIHDDBException.
 */
using System;
using System.Collections.Generic;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDEventIndex
{
    public class ActDatasourceDictRules : CIHDDBBase, IValidatenable<ActDatasourceDictValidate>
    {
        private ActDatasourceDictDAO clsDAO;
        private ActDatasourceDictValidate clsValidate;
        public ActDatasourceDictRules(ActDatasourceDictDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }

        public void SetValidate(ActDatasourceDictValidate validateClass)
        {
            clsValidate = validateClass;
        }

        private EMRS.DataModel.IHDDataSourceDict ConvertEntityToIHD(ModelMapping.ActDatasourceDict entity)
        {
            return new EMRS.DataModel.IHDDataSourceDict()
            {
                strAccessPwd = entity.AccessPwd,
                strAccessUser = entity.AccessUser,
                strDataSourceID = entity.ActDatasourceId,
                strDataSourceAddress = entity.DatasourceAddress,
                strDataSourceType=entity.DatasourceType,
                strDetailTarget=entity.DetailTarget
            };
        }
        /// <summary>
        /// Mirrors ConvertEntityToIHD field for field, so converting an entity to the model and
        /// back gives equal values in all six fields.
        /// </summary>
        private ModelMapping.ActDatasourceDict ConvertIHDToEntity(EMRS.DataModel.IHDDataSourceDict clsDataSourceDict) 
        {
            return new ModelMapping.ActDatasourceDict()
            {
                AccessPwd = clsDataSourceDict.strAccessPwd,
                AccessUser = clsDataSourceDict.strAccessUser,
                ActDatasourceId = clsDataSourceDict.strDataSourceID,
                DatasourceAddress = clsDataSourceDict.strDataSourceAddress,
                DatasourceType = clsDataSourceDict.strDataSourceType,
                DetailTarget = clsDataSourceDict.strDetailTarget
            };
        }

        /// <summary>
        /// The caller's list is replaced by a new one rather than appended to. The return value is
        /// the number of entries loaded, so an empty table gives 0 and an empty list.
        /// </summary>
        public int GetDataSourceDict(ref  IHDDataSourceDictList clsListDataSourceDict)
        {
            int iResult = 0;
            try
            {
                IList<ActDatasourceDict> lstActDatasource = clsDAO.Load();
                clsListDataSourceDict = new IHDDataSourceDictList();
                EMRS.DataModel.IHDDataSourceDict iHDDataSourceDict;
                foreach (ActDatasourceDict item in lstActDatasource)
                {
                    iHDDataSourceDict = ConvertEntityToIHD(item);
                    clsListDataSourceDict.Add(iHDDataSourceDict);
                }
                iResult = clsListDataSourceDict.Count;
            }
            catch (Exception ex)
            {
                // The exception is published asynchronously before the rethrow, so callers receive
                // only a CIHDDBException built from the original exception.
                EventAgent.AsynPublish(ex);
                throw new CIHDDBException(ex);
            }
            return iResult;
 
        }
    }
}
