/*
 * A flat record of a patient's master details: identity, birth, contact, next of kin, nation,
 * citizenship and contract unit. It also holds a sex code and a nullable secrecy-level enum.
 */
using System;

namespace EMRS.DataModel
{
    public class IHDPatBasicInfo
    {
        public DateTime? dtDateOfBirth { get; set; }

        public string strBirthPlace { get; set; }

        public string strChargeType { get; set; }

        public string strIdentity { get; set; }

        public string strInpNo { get; set; }

        public string strMailingAddress { get; set; }

        public string strName { get; set; }

        public string strNamePhonetic { get; set; }

        public string strNextOfKin { get; set; }

        public string strNextOfKinPhone { get; set; }

        public string strPatientID { get; set; }

        public string strSex { get; set; }

        public string strZipCode { get; set; }

        /// <summary>
        /// strNation is paired with strNationCode, as strCityzenShip is with strCityzenShipName and
        /// strUnitInContr with strUnitInContrName; each member of a pair is set independently.
        /// </summary>
        public string strNation { get; set; }

        public string strPhoneNumberHome { get; set; }

        public string strNextOfKinZipCode { get; set; }

        public string strIDNO { get; set; }

        public string strPhoneNumberBusiness { get; set; }

        public string strNextOfKinAddr { get; set; }

        public string strRelationship { get; set; }

        public string strBirthPlaceName { get; set; }

        public string strNationCode { get; set; }

        public string strCityzenShipName { get; set; }

        public string strUnitInContrName { get; set; }

        /// <summary>
        /// A nullable single-character sex code kept next to the free-text strSex; nothing here
        /// keeps the two consistent.
        /// </summary>
        public char? chSexCode { get; set; }

        public IHDEnumSecretLevel? eSecretLevel { get; set; }

        public string strCityzenShip { get; set; }

        public string strUnitInContr { get; set; }
    }
}
