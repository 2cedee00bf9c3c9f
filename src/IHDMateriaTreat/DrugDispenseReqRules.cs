/*
 * Applies business rules to drug dispense requests identified by ward code. The constructor builds
 * its own validator and a DAO on the caller's session; each method asks the validator about the
 * ward code, throws CIHDDBInvalidParamExp carrying the validator's message when it is non-empty,
 * then calls the DAO. Every exception, the argument error included, is logged and rethrown as
 * CIHDDBException.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDMateriaTreat
{
    public class DrugDispenseReqRules:CIHDDBBase
    {
        private IDrugDispenseReqDAO idao;
        private DrugDispenseReqValidate vaildate;
        public DrugDispenseReqRules(ISession session)
        {
            // Both helpers are created here, so this object owns them and the DAO shares the
            // session passed in.
            vaildate = new DrugDispenseReqValidate();
            idao = new DrugDispenseReqDAO(session);
        }
        public int InsertDrugDispense(string strWardCode,DateTime dtSysdate,string strDispensary)
        {
            int nRes = 0;
            try
            {
                // An empty or null string means the ward code passed; anything else is the error
                // text to report.
                string strValidate = vaildate.InsertDrugDispenseValidate(strWardCode);
                if(!string.IsNullOrEmpty(strValidate))
                {
                    throw new CIHDDBInvalidParamExp(strValidate);
                }
                DrugDispenseReq model = new DrugDispenseReq();
                // The record key is the ward plus the post time; the time comes from the caller's
                // dtSysdate and is not read from a clock here.
                model.Id = new DrugDispenseReqId();
                model.Id.Ward = strWardCode;
                model.Id.PostDateTime = dtSysdate;
                model.Dispensary = strDispensary;
                idao.InsertDrugDispense(model);
                // 1 is returned only after the DAO insert completes without throwing.
                nRes = 1;
            }
            catch(Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return nRes;
        }
        public int DeleteDrugDispense(string strWardCode)
        {
            int nRes = 0;
            try
            {
                string strValidate = vaildate.DeleteDrugDispenseValidate(strWardCode);
                if(!string.IsNullOrEmpty(strValidate))
                {
                    throw new CIHDDBInvalidParamExp(strValidate);
                }
                // The DAO's return value is passed back unchanged.
                nRes = idao.DeleteDrugDispense(strWardCode);
            }
            catch(Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return nRes;
        }
        /// <summary>
        /// The count is returned through nCount; the return value 1 only signals that the lookup
        /// finished.
        /// </summary>
        public int GetDrugDispenseCount(string strWardCode, ref int nCount)
        {
            int nRes = 0;
            try
            {
                string strValidate = vaildate.GetDrugDispenseCountValidate(strWardCode);
                if (!string.IsNullOrEmpty(strValidate))
                {
                    throw new CIHDDBInvalidParamExp(strValidate);
                }
                // The ward code goes to the DAO as a keyed value under "ward" instead of being
                // built into a query string.
                Dictionary<string, object> dictionary = new Dictionary<string, object>();
                dictionary.Add("ward", strWardCode);
                nCount = idao.GetDrugDispenseCount(dictionary);
                nRes = 1;
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return nRes;
        }
    }
}
