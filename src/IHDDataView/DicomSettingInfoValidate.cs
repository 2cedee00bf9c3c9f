/*
 * Declares a validator for DICOM settings relying only on BaseValidate.
 */
using EMRS.DataModel;

namespace DataDeal.IHDDataView
{
    public class DicomSettingInfoValidate : BaseValidate
    {
    }
}
