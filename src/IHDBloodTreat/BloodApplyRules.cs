/*
 * Transfusion application operations sit between callers and BloodApplyDAO: each validating method
 * checks its input with the BloodApplyValidate given to SetValidate, builds an HQL query or an
 * entity, and hands it to the DAO. Field copying maps the IHDPatBloodApply transfer object onto
 * the BloodApply entity, casting numeric fields to decimal? and turning the nullable RH flag into
 * "+" or "-". The constructor stores the DAO, and SetValidate must be called before any validating
 * method, since clsBloodApplyValidate is otherwise null. Validation failures surface as a plain
 * Exception carrying the validator's message, while DAO failures are logged with AddLog and
 * rethrown wrapped in CIHDDBException.
 */
using System;
using EMRS.DataModel;
using NHibernate;
using ModelMapping;

namespace DataDeal.IHDBloodTreat
{
    /// <summary>
    /// 输血申请单业务逻辑类
    /// </summary>
    public class BloodApplyRules : CIHDDBBase
    {
        //输血申请单数据访问类
        private BloodApplyDAO clsBloodApplyDAO;
        //输血申请单合法性检查类
        private BloodApplyValidate clsBloodApplyValidate;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="clsDAO"></param>
        public BloodApplyRules(BloodApplyDAO clsDAO)
        {
            // The DAO is used by every data method below, so a null passed here only shows up at
            // the first call that reaches it.
            this.clsBloodApplyDAO = clsDAO;
        }
        /// <summary>
        /// 为clsBloodApplyValidate赋值
        /// </summary>
        /// <param name="clsValidate"></param>
        public void SetValidate(BloodApplyValidate clsValidate)
        {
            // Must run before GetPatBloodApply, UpdatePatBloodApply, InsertPatBloodApply or
            // GetBasicPatBloodApply, each of which calls into this validator directly.
            this.clsBloodApplyValidate = clsValidate;
        }
        /// <summary>
        /// 通过申请单编号查询
        /// </summary>
        /// <param name="strApplyNum">申请单编号</param>
        /// <param name="clsPatBloodApply">输入的空的输血申请单对象，获取的输血申请单</param>
        /// <returns>返回1表示成功0表示失败</returns>
        public int GetPatBloodApply(string strApplyNum, ref IHDPatBloodApply clsPatBloodApply)
        {
            // Holds the DAO's result once validation passes; if validation fails the method throws
            // instead of returning it.
            int nRet = 0;
            string strInfo = string.Empty;
            // Validation runs outside the try block, so its failure reaches the caller as the
            // plain Exception thrown below, neither logged nor wrapped.
            if (this.clsBloodApplyValidate.CompleteOfValidate(strApplyNum, ref strInfo))
            {
                //组织Hql查询语句
                string strQry = "from BloodApply a where a.ApplyNum='" + (strApplyNum ?? string.Empty).Replace("'", "''") + "'";
                // A caller may pass null here; a fresh object is created so the DAO has an
                // instance to fill, and the caller receives it through the ref parameter.
                if (clsPatBloodApply == null)
                {
                    clsPatBloodApply = new IHDPatBloodApply();
                }
                try
                {
                    // The query embeds the apply number with each single quote doubled, so a
                    // number such as 12'A becomes the HQL literal '12''A'.
                    nRet = this.clsBloodApplyDAO.GetPatBloodApply(strQry, ref clsPatBloodApply);

                }
                catch (Exception e)
                {
                    // The original exception is logged before it is wrapped, so its details are
                    // recorded even if the caller only inspects the CIHDDBException.
                    AddLog(e);
                    throw new CIHDDBException(e);
                }
            }
            else
            {
                // strInfo holds whatever CompleteOfValidate wrote, so that text becomes the
                // exception message.
                throw new Exception(strInfo);
            }
            return nRet;

        }
        /// <summary>
        /// 修改该病人的最近一次输血申请单
        /// </summary>
        /// <param name="clsPatBloodApply">输血申请单数据对象</param>
        /// <returns>返回1表示成功</returns>
        public int UpdatePatBloodApply(IHDPatBloodApply clsPatBloodApply)
        {
            string strInfo = string.Empty;
            // Uses the validator overload that takes the whole application object rather than only
            // its number.
            if (this.clsBloodApplyValidate.CompleteOfValidate(clsPatBloodApply, ref strInfo))
            {
                try
                {
                    //输血申请单数据访问层对象
                    BloodApply clsBloodApplyDAO = null;
                    //组织数据访问层对象
                    string strQry = "from BloodApply a where a.ApplyNum='" + (clsPatBloodApply.strApplyNum ?? string.Empty).Replace("'", "''") + "'";
                    // The existing row is found by ApplyNum and modified in place, so the
                    // application number selects which row changes; the other identifiers are
                    // copied onto the row, not used to find it.
                    clsBloodApplyDAO = this.clsBloodApplyDAO.GetPatBloodApply(strQry);
                    // When no row matches the number, nothing is written and the method still
                    // returns 1.
                    if (clsBloodApplyDAO != null)
                    {
                        // Numeric transfer fields are cast to decimal? because that is the type
                        // the entity properties take.
                        clsBloodApplyDAO.Alt = (decimal?)clsPatBloodApply.dALT;
                        clsBloodApplyDAO.AntiMd = clsPatBloodApply.strMD;
                        clsBloodApplyDAO.ApplyDate = clsPatBloodApply.dtApplyDate;
                        clsBloodApplyDAO.ApplyNum = clsPatBloodApply.strApplyNum;
                        clsBloodApplyDAO.Birthday = clsPatBloodApply.dtBirthDay;
                        clsBloodApplyDAO.BirthTo = (decimal?)clsPatBloodApply.nBirthTO;
                        clsBloodApplyDAO.BloodDiagnose = clsPatBloodApply.strBloodDiagnose;
                        clsBloodApplyDAO.BloodHistory = (decimal?)clsPatBloodApply.nBloodHistory;
                        clsBloodApplyDAO.BloodInuse = clsPatBloodApply.strBloodInuse;
                        clsBloodApplyDAO.BloodPaper = clsPatBloodApply.strBloodPaper;
                        clsBloodApplyDAO.BloodPurpose = clsPatBloodApply.strBloodPurpose;
                        clsBloodApplyDAO.BloodSum = (decimal?)clsPatBloodApply.dBloodSum;
                        clsBloodApplyDAO.BloodTaboo = clsPatBloodApply.strBloodTaboo;
                        clsBloodApplyDAO.Cyesis = (decimal?)clsPatBloodApply.nCyesis;
                        clsBloodApplyDAO.DeptCode = clsPatBloodApply.strDeptCode;
                        clsBloodApplyDAO.Director = clsPatBloodApply.strDirector;
                        clsBloodApplyDAO.Doctor = clsPatBloodApply.strDoctor;
                        clsBloodApplyDAO.FeeType = clsPatBloodApply.strFeeType;
                        clsBloodApplyDAO.GatherDate = clsPatBloodApply.dtGatherDate;                        
                        clsBloodApplyDAO.Hbsag = clsPatBloodApply.strHBSAG;
                        clsBloodApplyDAO.Hct = (decimal?)clsPatBloodApply.dHCT;
                        clsBloodApplyDAO.Hcv = clsPatBloodApply.strHCV;
                        clsBloodApplyDAO.Hematin = (decimal?)clsPatBloodApply.nHematin;
                        clsBloodApplyDAO.Hiv = clsPatBloodApply.strHIV;
                        clsBloodApplyDAO.InpNo = clsPatBloodApply.strInpNo;
                        clsBloodApplyDAO.LastBloodDate = clsPatBloodApply.dtLastBloodDate;
                        clsBloodApplyDAO.Leucocyte = (decimal?)clsPatBloodApply.nLeucocyte;
                        clsBloodApplyDAO.PatBloodGroup = clsPatBloodApply.strPatBloodGroup;
                        clsBloodApplyDAO.PatientId = clsPatBloodApply.strPatientID;
                        clsBloodApplyDAO.PatName = clsPatBloodApply.strPatName;
                        clsBloodApplyDAO.PatSex = clsPatBloodApply.strPatSex;
                        clsBloodApplyDAO.PatSource = clsPatBloodApply.strPatSource;
                        clsBloodApplyDAO.Physician = clsPatBloodApply.strPhysician;
                        clsBloodApplyDAO.Platelet = (decimal?)clsPatBloodApply.nPlatelet;
                        clsBloodApplyDAO.Price = clsPatBloodApply.strPrice;
                        // A null RH flag leaves the stored Rh value as it was, so an update cannot
                        // clear it; true maps to "+" and false to "-".
                        if(clsPatBloodApply.bBloodTypeRH!=null)
                        {
                            if (clsPatBloodApply.bBloodTypeRH == false)
                        	    clsBloodApplyDAO.Rh = "-";
                            else if (clsPatBloodApply.bBloodTypeRH == true)
                                clsBloodApplyDAO.Rh = "+";
                        }
                        
                        // Writes the modified entity back through the DAO; a failure here is
                        // logged and wrapped the same way as a failed lookup.
                        this.clsBloodApplyDAO.UpdatePatBloodApply(clsBloodApplyDAO);

                    }

                }
                catch (Exception e)
                {
                    AddLog(e);
                    throw new CIHDDBException(e);
                }
            }
            else
            {
                throw new Exception(strInfo);
            }
            // Returns 1 whenever no exception escapes, including when no matching application was
            // found.
            return 1;
        }


        /// <summary>
        /// 得到新的输血申请单编号
        /// </summary>
        /// <param name="strApplyNum">申请单编号</param>
        /// <returns>成功返回1</returns>
        public int FetchNewBloodApplyNum(ref string strApplyNum)
        {
            // Fixed at 1 because any failure leaves the method by exception rather than through
            // this value.
            int nRet = 1;
            try
            {
                // The DAO's new number is converted with ToString, so the caller receives its text
                // form; no validator is consulted here.
                strApplyNum = this.clsBloodApplyDAO.FetchNewBloodApplyNum().ToString();
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return nRet;
        }

        /// <summary>
        /// 插入输血申请单
        /// </summary>
        /// <param name="clsPatBloodApply">输血申请单数据对象</param>
        /// <returns>返回1表示成功</returns>
        public int InsertPatBloodApply(IHDPatBloodApply clsPatBloodApply)
        {
            string strInfo = string.Empty;
            BloodApply clsBloodApply;
            // The whole transfer object is validated before any field is copied, so an application
            // that fails validation never produces an entity.
            if (this.clsBloodApplyValidate.CompleteOfValidate(clsPatBloodApply, ref strInfo))
            {
                // The new entity is filled with the same field mapping that UpdatePatBloodApply
                // uses, so a change to one mapping needs the same change in the other.
                clsBloodApply = new BloodApply();
                clsBloodApply.Alt = (decimal?)clsPatBloodApply.dALT;
                clsBloodApply.AntiMd = clsPatBloodApply.strMD;
                clsBloodApply.ApplyDate = clsPatBloodApply.dtApplyDate;
                clsBloodApply.ApplyNum = clsPatBloodApply.strApplyNum;
                clsBloodApply.Birthday = clsPatBloodApply.dtBirthDay;
                clsBloodApply.BirthTo = (decimal?)clsPatBloodApply.nBirthTO;
                clsBloodApply.BloodDiagnose = clsPatBloodApply.strBloodDiagnose;
                clsBloodApply.BloodHistory = (decimal?)clsPatBloodApply.nBloodHistory;
                clsBloodApply.BloodInuse = clsPatBloodApply.strBloodInuse;
                clsBloodApply.BloodPaper = clsPatBloodApply.strBloodPaper;
                clsBloodApply.BloodPurpose = clsPatBloodApply.strBloodPurpose;
                clsBloodApply.BloodSum = (decimal?)clsPatBloodApply.dBloodSum;
                clsBloodApply.BloodTaboo = clsPatBloodApply.strBloodTaboo;
                clsBloodApply.Cyesis = (decimal?)clsPatBloodApply.nCyesis;
                clsBloodApply.DeptCode = clsPatBloodApply.strDeptCode;
                clsBloodApply.Director = clsPatBloodApply.strDirector;
                clsBloodApply.Doctor = clsPatBloodApply.strDoctor;
                clsBloodApply.FeeType = clsPatBloodApply.strFeeType;
                clsBloodApply.GatherDate = clsPatBloodApply.dtGatherDate;                
                clsBloodApply.Hbsag = clsPatBloodApply.strHBSAG;
                clsBloodApply.Hct = (decimal?)clsPatBloodApply.dHCT;
                clsBloodApply.Hcv = clsPatBloodApply.strHCV;
                clsBloodApply.Hematin = (decimal?)clsPatBloodApply.nHematin;
                clsBloodApply.Hiv = clsPatBloodApply.strHIV;
                clsBloodApply.InpNo = clsPatBloodApply.strInpNo;
                clsBloodApply.LastBloodDate = clsPatBloodApply.dtLastBloodDate;
                clsBloodApply.Leucocyte = (decimal?)clsPatBloodApply.nLeucocyte;
                clsBloodApply.PatBloodGroup = clsPatBloodApply.strPatBloodGroup;
                clsBloodApply.PatientId = clsPatBloodApply.strPatientID;
                clsBloodApply.PatName = clsPatBloodApply.strPatName;
                clsBloodApply.PatSex = clsPatBloodApply.strPatSex;
                clsBloodApply.PatSource = clsPatBloodApply.strPatSource;
                clsBloodApply.Physician = clsPatBloodApply.strPhysician;
                clsBloodApply.Platelet = (decimal?)clsPatBloodApply.nPlatelet;
                clsBloodApply.Price = clsPatBloodApply.strPrice;
                // When the RH flag is null, Rh is not assigned and keeps whatever value the new
                // entity starts with.
                if (clsPatBloodApply.bBloodTypeRH != null)
                {
                    if (clsPatBloodApply.bBloodTypeRH == false)
                        clsBloodApply.Rh = "-";
                    else if (clsPatBloodApply.bBloodTypeRH == true)
                        clsBloodApply.Rh = "+";
                }
                try
                {
                    // Only the insert call sits inside the try block, so an exception raised while
                    // copying the fields above is neither logged nor wrapped.
                    this.clsBloodApplyDAO.InsertPatBloodApply(clsBloodApply);
                }
                catch (Exception e)
                {
                    AddLog(e);
                    throw new CIHDDBException(e);
                }
            }
            else
            {
                throw new Exception(strInfo);
            }
            return 1;
        }
        /// <summary>
        /// 查找该病人的所有输血申请单
        /// </summary>
        /// <param name="strPatID">病人ID</param>
        /// <param name="clsListBasicPatBloodApply">输血申请单列表</param>
        /// <returns>大于1 为成功，0 失败</returns>
        public int GetBasicPatBloodApply(string strPatID, ref IHDBasicPatBloodApplyList clsListBasicPatBloodApply)
        {
            int nRet = 0;
            string strInfo = string.Empty;
            // Checks the patient ID with CompleteOfValidate1, a different validator method from
            // the one the single-application lookup uses.
            if (this.clsBloodApplyValidate.CompleteOfValidate1(strPatID, ref strInfo))
            {

                // The patient ID is embedded with single quotes doubled, while the entity, the key
                // column and the ordering column are left as {0}, {1} and {2} for FormatSQL.
                string strQry = "from {0} where {1} = '" + (strPatID ?? string.Empty).Replace("'", "''") + "' order by {2}";
                // Passes the entity alias, the column compared with the patient ID and the
                // ordering column, so the applications come back ordered by application date.
                strQry = IHDFormatSQL.FormatSQL(strQry,"BloodApply a","a.PatientId","a.ApplyDate");
                if (clsListBasicPatBloodApply == null)
                {
                    clsListBasicPatBloodApply = new IHDBasicPatBloodApplyList();
                }
                try
                {
                    // nRet is passed through unchanged from the DAO, which fills the list the
                    // caller receives through ref.
                    nRet = this.clsBloodApplyDAO.GetBasicPatBloodApply(strQry, ref clsListBasicPatBloodApply);
                }
                catch (Exception e)
                {
                    AddLog(e);
                    throw new CIHDDBException(e);
                }
            }
            else
            {
                throw new Exception(strInfo);
            }
            return nRet;

        }
    }

}
