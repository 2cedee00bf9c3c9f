using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 病人基本信息
    /// </summary>
    public class IHDPatBasicInfo
    {
        public string strPatientID { get; set; }
        public string strInpNo { get; set; }
        public string strName { get; set; }
        public string strNamePhonetic { get; set; }
        public string strSex { get; set; }
        public char? chSexCode { get; set; }
        public DateTime? dtDateOfBirth { get; set; }
        public string strBirthPlace { get; set; }
        public string strCityzenShipName { get; set; }
        public string strNation { get; set; }
        public string strNationCode { get; set; }
        public string strIdentity { get; set; }
        public string strChargeType { get; set; }
        public string strUnitInContrName { get; set; }
        public string strMailingAddress { get; set; }
        public string strZipCode { get; set; }
        public string strPhoneNumberHome { get; set; }
        public string strPhoneNumberBusiness { get; set; }
        public string strNextOfKin { get; set; }
        public string strNextOfKinPhone { get; set; }
        public string strNextOfKinZipCode { get; set; }
    }
}
