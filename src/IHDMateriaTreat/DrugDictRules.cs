/*
 * Drug dictionary lookups that create their own validator and DrugDictDAO from the given session,
 * so no SetValidate call is needed. GetDrugDose passes a drug code to the DAO and collects the
 * first column of each returned row as a dose string. GetDrugDict turns the non-empty query fields
 * into named parameters and adds a global input-code exclusion when one is set. It then maps each
 * DrugDict entity into an IHDDrugDict. Both methods clear the caller's list before filling it and
 * return the count. Validation messages and DAO failures are logged and rethrown as
 * CIHDDBException.
 */
using System;
using System.Collections.Generic;
using ModelMapping;
using EMRS.DataModel;
using System.Collections;
using NHibernate;

namespace DataDeal.IHDMateriaTreat
{
    public class DrugDictRules : CIHDDBBase
    {
      
         /// <summary>
         /// Declared as the IDrugDictDAO interface but always built as DrugDictDAO on the session
         /// passed to the constructor.
         /// </summary>
         private IDrugDictDAO idao;
         private DrugDictValidate vaildate;

         public DrugDictRules(ISession session)
         {
             vaildate = new DrugDictValidate();
             idao = new DrugDictDAO(session);

         }

         public int GetDrugDose(string strDrugCode, ref List<string> strListDrugDose)
         {
             int nRtValue = 0;
             try
             {
                 // The validator returns a message instead of a flag; a null or empty message
                 // means the input is acceptable.
                 string vaildatemsg = vaildate.GetDrugDoseValidate(strDrugCode, strListDrugDose);
                 if (!string.IsNullOrEmpty(vaildatemsg))
                 {
                     throw new CIHDDBInvalidParamExp(vaildatemsg);
                 }
                 Dictionary<string, object> inParams = new Dictionary<string, object>();
                 inParams.Add("drugcode", strDrugCode);
                 // Cleared only after validation passes, so rejected input leaves the caller's
                 // list untouched.
                 strListDrugDose.Clear();
                 IList lsDrugDose = idao.GetDrugDose(inParams);
                 IEnumerator en = lsDrugDose.GetEnumerator();
                 while (en.MoveNext())
                 {
                     // Each row is cast to object[], so the DAO must return array rows; a scalar
                     // row would throw InvalidCastException. Rows with a null first column are
                     // skipped, so the count can be lower than the number of rows.
                     object[] objEach = (object[])en.Current;
                     if (objEach[0] != null)
                     {
                         strListDrugDose.Add(objEach[0].ToString());
                     }
                 }
                 nRtValue = strListDrugDose.Count;
             }
             catch (Exception ex)
             {
                 CIHDDBBase.AddLog(ex);
                 throw new CIHDDBException(ex); 
             }
            return nRtValue;
         }

         public int GetDrugDict(IHDDrugDictQry clsDrugDictQry,ref IHDDrugDictList clsListDrugDict)
         {
             int nRtValue = 0;
             try
             {
                string strVaildateMsg =vaildate.GetDrugDictValidate(clsDrugDictQry, clsListDrugDict);
                 if(!string.IsNullOrEmpty(strVaildateMsg))
                 {
                     throw new CIHDDBInvalidParamExp(strVaildateMsg);
                 }
                 Dictionary<string, object> inParams=new Dictionary<string,object>();
                 // Only non-null, non-empty text fields become parameters. With no fields set, the
                 // DAO receives at most the inputcode entry.
                 if (clsDrugDictQry.strDrugCode != null && clsDrugDictQry.strDrugCode != string.Empty) 
                 {
                     inParams.Add("drugcode", clsDrugDictQry.strDrugCode);
                 }
                 if (clsDrugDictQry.strDrugSpec != null && clsDrugDictQry.strDrugSpec != string.Empty)
                 {
                     inParams.Add("drugspec", clsDrugDictQry.strDrugSpec);
                 }
                 if (clsDrugDictQry.strDrugName != null && clsDrugDictQry.strDrugName != string.Empty) 
                 {
                     inParams.Add("drugname", clsDrugDictQry.strDrugName);
                 }
                 if (clsDrugDictQry.nDrugIndicator.HasValue) 
                 {
                     inParams.Add("drugindicator",clsDrugDictQry.nDrugIndicator);
                 }
                 // EXCLUDE_INPUTCODE is a static member of CIHDDBBase. Every GetDrugDict call made
                 // while it is non-null sends it under the inputcode key.
                 if (CIHDDBBase.EXCLUDE_INPUTCODE != null) 
                 {
                     inParams.Add("inputcode", CIHDDBBase.EXCLUDE_INPUTCODE);
                 }
                 clsListDrugDict.Clear();
                 IList<DrugDict> lsDrugDict = idao.GetDrugDict(inParams);
                 IHDDrugDict clsIHDDrugDict;
                 foreach (DrugDict obj in lsDrugDict)
                 {
                   clsIHDDrugDict=new IHDDrugDict();
                   clsIHDDrugDict.strDrugCode = obj.Id.DrugCode;
                   clsIHDDrugDict.strDrugSpec = obj.Id.DrugSpec;
                   // The indicator is part of the entity's composite key and is converted through
                   // DataTransactionMethod, as are the dose-per-unit and per-amount values below.
                   clsIHDDrugDict.nDrugIndicator = DataTransactionMethod.GetIntValue(obj.Id.DrugIndicator);
                   clsIHDDrugDict.strUnits = obj.Units;
                   clsIHDDrugDict.strDrugName = obj.DrugName;
                   clsIHDDrugDict.strDrugForm = obj.DrugForm;
                   clsIHDDrugDict.strToxiProperty = obj.ToxiProperty;
                   clsIHDDrugDict.dDosePerUnit = DataTransactionMethod.GetDoubleValue(obj.DosePerUnit);
                   clsIHDDrugDict.strDoseUnits = obj.DoseUnits;
                   clsIHDDrugDict.strInputCode = obj.InputCode;
                   clsIHDDrugDict.strAdministration = obj.Administration;
                   clsIHDDrugDict.strFrequency = obj.Frequency; 
                   clsIHDDrugDict.strNotes = obj.Notes;
                   clsIHDDrugDict.dPerAmount = DataTransactionMethod.GetDoubleValue(obj.PerAmount);
                   clsIHDDrugDict.strMemos = obj.Memos;  
                   clsListDrugDict.Add(clsIHDDrugDict);
                 }
                 // Returns the number of entities the DAO produced. Because the list was cleared,
                 // this equals the number of items now in it.
                 nRtValue = lsDrugDict.Count;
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
