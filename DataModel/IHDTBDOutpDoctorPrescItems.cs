/*
 * One prescription line for a visit, placed by visit date, visit number, item number and
 * sub-number. It carries the drug class, code, name, spec and firm, per-dose amount and unit,
 * frequency, days, totals, administration, performer, cost, payment and notes.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 门诊医生处方明细
    /// </summary>
    public class IHDTBDOutpDoctorPrescItems
    {
        public DateTime? dtVisitDate { get; set; }

        public int? nVisitNO { get; set; }

        public int? nItemNO { get; set; }

        public int? nItemSubNO { get; set; }

        public string strPhamClass { get; set; }

        public string strPhamCode { get; set; }

        public string strPhamName { get; set; }

        public string strPhamSpec { get; set; }

        public string strFirmID { get; set; }

        public double? dPerAmount { get; set; }

        public string strPUnit { get; set; }

        public string strFrequency { get; set; }

        public int? nDays { get; set; }

        /// <summary>
        /// Named with an n prefix but typed double?, so it can hold fractional amounts.
        /// </summary>
        public double? nAmount { get; set; }

        public int? nRepetition { get; set; }

        public string strUnit { get; set; }

        /// <summary>
        /// nNumbers pairs with strNUnit and nNumberPerPackage; nothing here derives one from the
        /// others.
        /// </summary>
        public int? nNumbers { get; set; }

        public string strNUnit { get; set; }

        public int? nNumberPerPackage { get; set; }

        public string strAdministration { get; set; }

        public string strPerformedBy { get; set; }

        public double? dCosts { get; set; }

        public double? dPayments { get; set; }

        public string strNotes { get; set; }
    }
}
