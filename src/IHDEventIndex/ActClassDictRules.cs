/*
 * Reads the whole act-class dictionary through ActClassDictDAO and copies each entity's code and
 * name into the IHD transfer type. GetActClassDict assigns the caller a new list, so any list
 * passed in is discarded. Failures are logged and rethrown as CIHDDBException. The validator given
 * through SetValidate is stored but not read in this class.
 */
using System;
using System.Collections.Generic;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDEventIndex
{
    public class ActClassDictRules:CIHDDBBase,IValidatenable<ActClassDictValidate>
    {
        private ActClassDictDAO clsDAO;
        private ActClassDictValidate clsValidate;

        public ActClassDictRules(ActClassDictDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }

        public void SetValidate(ActClassDictValidate validateClass)
        {
            clsValidate = validateClass;
        }

        

        /// <summary>
        /// Field-for-field copy in one direction; ConvertIHDToEntity performs the reverse mapping.
        /// </summary>
        private IHDActClassDict ConvertEntityToIHD(ActClassDict entity)
        {
            return new IHDActClassDict
            {
                strActClassCode=entity.ActClassCode,
                strActClassName=entity.ActClassName
            };
        }

        private ActClassDict ConvertIHDToEntity(IHDActClassDict clsActClass)
        {
            return new ActClassDict
            {
                ActClassCode=clsActClass.strActClassCode,
                ActClassName=clsActClass.strActClassName
            };
        }

        public int GetActClassDict(ref IHDActClassDictList clsListActClass)
        {
            int nRtValue = 0;
            try
            { 
                 IList<ActClassDict> lsActClass=clsDAO.Load();
                 // A new list is assigned even when the dictionary is empty, so the caller then
                 // gets an empty list and 0.
                 clsListActClass = new IHDActClassDictList();
                 IHDActClassDict clsIHDActClass;
                 foreach(ActClassDict entity in lsActClass)
                 {
                     clsIHDActClass = ConvertEntityToIHD(entity);
                     clsListActClass.Add(clsIHDActClass);
                 }
                 // The count equals the number of entities loaded, because the list starts empty.
                 nRtValue = clsListActClass.Count;
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex); 
            }
            return nRtValue;
        }
    }
}
