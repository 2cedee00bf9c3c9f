/*
 * Fetches the DICOM connection settings stored for one IP address. It checks the IP with the
 * validator set through SetValidate and passes an HQL query to DicomSettingInfoDAO.Load, which
 * fills the caller's object. Errors are logged and rethrown wrapped in CIHDDBException.
 */
using System;
using NHibernate;
using NHibernate.Criterion;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDDataView
{
    /// <summary>
    /// [ELVARELDicomSettingInfo]：DICOM连接配置表数据操作类
    /// </summary>
    public class DicomSettingInfoRules : CIHDDBBase, IValidatenable<DicomSettingInfoValidate>
    {
        private DicomSettingInfoDAO clsDAO;

        private DicomSettingInfoValidate clsValidate;

        public DicomSettingInfoRules(DicomSettingInfoDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }

        public void SetValidate(DicomSettingInfoValidate validateClass)
        {
            this.clsValidate = validateClass;
        }
        
        /// <summary>
        /// 功能：获取DICOM连接配置表数据
        /// </summary>
        /// <param name="strIP">参数[IN]：IP地址</param>
        /// <param name="clsDicomSettingInfo">参数[OUT]： DICOM连接配置表类接口</param>
        /// <returns>大于等于0：成功；<0：失败。</returns>
        public int GetDicomSettingInfo(string strIP, ref IHDDicomSettingInfo clsDicomSettingInfo)
        {
            // The validator must have been set before this call.
            if (clsValidate.NullValueOfValidate(strIP)) throw new CIHDDBInvalidParamExp("strIP");

            int nResult = 0;
            try
            {
                //检索DICOM连接配置
                string strHQL = "from {0} where {1}='{2}'";
                // Apostrophes are doubled so the IP stays inside its quoted literal.
                strHQL = IHDFormatSQL.FormatSQL(strHQL, "DicomSettingInfo T1", "T1.IpAddress", strIP.Replace("'", "''"));
                // Returns whatever DicomSettingInfoDAO.Load reports, and the DAO fills
                // clsDicomSettingInfo by reference.
                nResult = clsDAO.Load(strHQL, ref clsDicomSettingInfo);
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nResult;
        }
    }
}
