using System;

namespace EMRS.DataModel
{
    public class IHDPatBasicInfo
    {
        public string strName { get; set; }

        public string strNamePhonetic { get; set; }

        public string strSex { get; set; }

        public char? chSexCode { get; set; }

        public DateTime? dtDateOfBirth { get; set; }

        public string strIdentity { get; set; }

        public string strChargeType { get; set; }

        public string strMailingAddress { get; set; }

        public string strZipCode { get; set; }

        public string strPhoneNumberHome { get; set; }
    }
}
