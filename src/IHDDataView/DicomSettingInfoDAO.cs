/*
 * Reads DICOM connection settings (port, AE name, IP address and transfer syntax) from the first
 * DicomSettingInfo entity returned by a caller-built HQL query.
 */
using System.Collections.Generic;
using EMRS.DataModel;
using NHibernate;
using ModelMapping;

namespace DataDeal.IHDDataView
{
    public class DicomSettingInfoDAO : BaseDAO
    {
        public DicomSettingInfoDAO(ISession session)
            : base(session)
        { 
        }

        public int Load(string strHql, ref IHDDicomSettingInfo clsDicomSettingInfo)
        {
            int nResult = 0;

            IQuery objIQuery = session.CreateQuery(strHql);
            IList<DicomSettingInfo> lstRet = objIQuery.List<DicomSettingInfo>();
            clsDicomSettingInfo = new IHDDicomSettingInfo();
            foreach (DicomSettingInfo t in lstRet)
            {
                clsDicomSettingInfo.nPort = (int)t.Port;
                clsDicomSettingInfo.strAEName = t.AeName;
                clsDicomSettingInfo.strIP = t.IpAddress;
                clsDicomSettingInfo.strTransferSyntax = t.TransferSyntax;
                // The loop stops after the first entity, so any further rows are ignored.
                break;
            }
            // 1 is returned even for an empty result, in which case the new object keeps its
            // default values.
            nResult = 1;

            return nResult;
        }
    }
}
