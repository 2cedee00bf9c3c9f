/*
 * A reduced set of patient details for a viewer: name, sex, identity, birth date, address, home
 * phone and a bed label string.
 */
using System;

namespace EMRS.DataModel
{
    public class IHDPatBasicInfoForMdeViewer
    {
        public string strMailingAddress { get; set; }

        public DateTime? dtDateOfBirth { get; set; }

        public string strPatientID { get; set; }

        public string strName { get; set; }

        public string strIdentity { get; set; }

        public string strSex { get; set; }

        public string strPhoneNumberHome { get; set; }

        public string strBedLable { get; set; }
    }
}
