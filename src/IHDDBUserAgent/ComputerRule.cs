/*
 * Looks up workstation (Computer) records by IP, hardware id, MAC address or name through an
 * IComputerDAO. It also stores and reads a per-IP verification code held in the Verifydata field.
 * GetComputer is the shared lookup: it runs the validator and returns the first match, and
 * ReadVerifyCode and GetComputerID both build a criteria dictionary and pass it to it.
 * ReadPassport and SetPassport sit on top of the verify-code pair. In dynamic mode the stored code
 * is bumped by one after every read.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using ModelMapping;
using DataDeal.IHDCheckDeal.IDAO;
using EMRS.DataModel;
using System.Security.Cryptography;

namespace DataDeal.IHDDBUserAgent
{
    public class ComputerRule : CIHDDBBase, IComputerRule, IValidatenable<IComputerValidater>
    {
        /// <summary>
        /// Cast with as, so it is null when the given DAO does not implement IComputerDAO.
        /// </summary>
        IComputerDAO _dao = null;

        /// <summary>
        /// Used by GetComputer, so it must be supplied through the second constructor or
        /// SetValidate before any lookup.
        /// </summary>
        IComputerValidater _validater = null;

        public ComputerRule(IDAO<Computer> dao)
        {
            _dao = dao as IComputerDAO;
        }

        public ComputerRule(IDAO<Computer> dao, IComputerValidater validater)
            : this(dao)
        {
            _validater = validater;
        }

        public void SetValidate(IComputerValidater validateClass)
        {
            _validater = validateClass;
        }

        public int SetPassport(string strIP, string strPassport)
        {
            if (strIP == null || strIP == string.Empty) throw new CIHDDBInvalidParamExp("strIP");
            if (strPassport == null || strPassport == string.Empty) throw new CIHDDBInvalidParamExp("strPassport");

            return SaveVerifyCode(strIP, strPassport);
        }

        /// <summary>
        /// Returns 1 when a computer with this IP exists, and 0 otherwise. With bDynamicPassport
        /// the caller receives the current code while the stored one is advanced; for example, a
        /// stored "41" is returned as "41" and saved as "42".
        /// </summary>
        public int ReadPassport(string strIP, bool bDynamicPassport, ref string strPassport)
        {
            if (strIP == null || strIP == string.Empty) throw new CIHDDBInvalidParamExp("strIP");

            int nResult = ReadVerifyCode(strIP, ref strPassport);

            if (bDynamicPassport)
            {
                if (nResult == 1)
                {
                    int iPassport = 0;

                    if (strPassport == string.Empty || strPassport == null) throw new CIHDDBInvalidParamExp("验证码为空！");

                    // A non-numeric code parses to 0, so the stored value becomes "1".
                    int.TryParse(strPassport, out iPassport);
                    nResult = SetPassport(strIP, Convert.ToString(iPassport + 1));
                }
            }
            return nResult;
        }

        public int ReadVerifyCode(string strIP, ref string strVerifyData)
        {
            int nResult = 0;

            try
            {
                // This check is inside the try, so an empty IP reaches the caller wrapped in
                // CIHDDBException rather than as CIHDDBInvalidParamExp.
                if (strIP == null || strIP == string.Empty) throw new CIHDDBInvalidParamExp("strIP");

                Dictionary<string, object> queryinfo = new Dictionary<string, object>();
                queryinfo.Add("ipaddress", strIP);

                Computer computer = GetComputer(queryinfo);
                if (computer != null)
                {
                    strVerifyData = computer.Verifydata;
                    nResult = 1;
                }
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException("ReadVerifyCode 错误", ex);
            }

            return nResult;
        }

        public int GetComputerID(IHDComputerInfoQry clsComputerInfoQry, ref IHDComputerInfo clsComputerInfo)
        {
            int nResult = 0;

            try
            {
                // Only query fields that are non-empty become criteria. Whether an empty
                // dictionary is accepted is left to ValidateOfGetComputerID.
                Dictionary<string, object> queryinfo = new Dictionary<string, object>();
                if (!string.IsNullOrEmpty(clsComputerInfoQry.strHDID))
                {
                    queryinfo.Add("hdid", clsComputerInfoQry.strHDID);
                }
                if (!string.IsNullOrEmpty(clsComputerInfoQry.strIPAddress))
                {
                    queryinfo.Add("ipaddress", clsComputerInfoQry.strIPAddress);
                }
                if (!string.IsNullOrEmpty(clsComputerInfoQry.strMacAddress))
                {
                    queryinfo.Add("macaddress", clsComputerInfoQry.strMacAddress);
                }
                if (!string.IsNullOrEmpty(clsComputerInfoQry.strComputerName))
                {
                    queryinfo.Add("computername", clsComputerInfoQry.strComputerName);
                }

                Computer computer = GetComputer(queryinfo);
                if (computer != null)
                {
                    clsComputerInfo.eSecretLevel = (IHDEnumSecretLevel?)(int?)computer.SecretLevel;
                    clsComputerInfo.strComputerID = computer.ComputerId;
                    clsComputerInfo.strComputerName = computer.ComputerName;
                    clsComputerInfo.strDeptCode = computer.DeptCode;
                    clsComputerInfo.strHDID = computer.HdId;
                    clsComputerInfo.strIPAddress = computer.IpAddress;
                    clsComputerInfo.strMacAddress = computer.MacAddress;
                    clsComputerInfo.strWardCode = computer.WardCode;
                    clsComputerInfo.bValid = IHDDBConvert.ChangebIsValid((int?)(int)computer.Valid);
                    clsComputerInfo.ePosition = (IHDEnumPosition?)(int?)computer.Position;
                    // 1 means a match was found and clsComputerInfo was filled. 0 leaves
                    // clsComputerInfo untouched.
                    nResult = 1;
                }
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }

            return nResult;
        }

        /// <summary>
        /// Writes the code to every Computer row with this IP, not just the first. Unlike the
        /// readers, it queries the DAO directly and skips the validator.
        /// </summary>
        public int SaveVerifyCode(string strIP, string strVerifyData)
        {
            int nResult = 0;

            try
            {
                if (strIP == null || strIP == string.Empty) throw new CIHDDBInvalidParamExp("strIP");
                if (strVerifyData == null || strVerifyData == string.Empty) throw new CIHDDBInvalidParamExp("strVerifyData");

                Dictionary<string, object> queryinfo = new Dictionary<string, object>();
                queryinfo.Add("ipaddress", strIP);

                IList<Computer> lstcomputer = _dao.Load(queryinfo);
                foreach (Computer computer in lstcomputer)
                {
                    computer.Verifydata = strVerifyData;
                    _dao.Update(computer);
                }

                // 1 when at least one row was updated, and 0 when no row has this IP.
                nResult = (lstcomputer == null || lstcomputer.Count <= 0) ? 0 : 1;
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }

            return nResult;
        }

        /// <summary>
        /// Throws CIHDDBInvalidParamExp with the validator's message appended when the criteria are
        /// rejected. When several rows match, the first one in the DAO's order wins, and null means
        /// no match.
        /// </summary>
        public Computer GetComputer(Dictionary<string, object> queryInfo)
        {
            string strErrText = "";
            if (!_validater.ValidateOfGetComputerID(queryInfo, ref strErrText))
                throw new CIHDDBInvalidParamExp("GetComputerID" + strErrText);

            IList<Computer> lstComputer = _dao.Load(queryInfo);

            return lstComputer.Count <= 0 ? null : lstComputer[0];
        }
    }
}
