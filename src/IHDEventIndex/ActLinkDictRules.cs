/*
 * Reads the compound-index (act link) dictionary. GetActLinkDict loads every ActLinkDict entity
 * through the DAO and maps each one with ConvertEntityToIHD into a new IHDActLinkDictList.
 * Failures are logged and rethrown wrapped in CIHDDBException.
 */
using ModelMapping;
using EMRS.DataModel;
using System;
using System.Collections.Generic;
namespace DataDeal.IHDEventIndex
{
    /// <summary>
    /// Desc:复合索引业务逻辑类
    /// </summary>
    public class ActLinkDictRules : CIHDDBBase, IValidatenable<ActLinkDictValidate>
    {
        private ActLinkDictDAO clsDAO;
        private ActLinkDictValidate clsValidate;
        public ActLinkDictRules(ActLinkDictDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }
    
        public void SetValidate(ActLinkDictValidate validateClass)
        {
            this.clsValidate = validateClass;
        }
        /// <summary>
        /// Maps ActLink to strActLinkTypeName and ActLinkCode to strActLinkTypeCode; these are the
        /// only two fields carried across.
        /// </summary>
        private IHDActLinkDict ConvertEntityToIHD(ActLinkDict entity)
        {
            return new IHDActLinkDict()
            {
                strActLinkTypeName = entity.ActLink,
                strActLinkTypeCode=entity.ActLinkCode
            };
        }
        /// <summary>
        /// This is the reverse of ConvertEntityToIHD and uses the same two-field pairing.
        /// </summary>
        private ActLinkDict ConvertIHDToEntity(IHDActLinkDict clsActLinkDict)
        {
            return new ActLinkDict()
            {
                ActLink=clsActLinkDict.strActLinkTypeName,
                ActLinkCode=clsActLinkDict.strActLinkTypeCode
            };
        }

        /// <summary>
        /// 读取复合索引
        /// </summary>
        /// <param name="clsListActLinkDict"></param>
        /// <returns></returns>
        public int GetActLinkDict(ref IHDActLinkDictList clsListActLinkDict)
        {
            int result=0;
            try
            {
                IList<ActLinkDict> entities = clsDAO.Load();
                // The ref list is replaced with a new instance rather than filled, so a list
                // object the caller passed in is left unchanged and the caller receives a
                // different object.
                clsListActLinkDict = new IHDActLinkDictList();
                IHDActLinkDict info;
                foreach (ActLinkDict entity in entities)
                {
                    info = ConvertEntityToIHD(entity);
                    clsListActLinkDict.Add(info);
                }
                // The result is the number of dictionary entries read; 0 means the table is empty.
                result = clsListActLinkDict.Count;
            }
            catch (Exception eOrig)
            {
                AddLog(eOrig);
                throw new CIHDDBException(eOrig);
            }
            return result;
        }
    }
}
