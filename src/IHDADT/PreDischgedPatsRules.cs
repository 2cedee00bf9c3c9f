/*
 * Checks, inserts, updates and deletes pre-discharge patient records keyed by patient ID, with a
 * validator and a DAO doing the checks and the data work. SetValidate must be called before any
 * other method, since each one calls the stored validator first. Input that fails validation
 * throws a plain Exception carrying the validator's message. Input that passes is looked up or
 * written through the DAO, and any DAO error is logged through AddLog and rethrown wrapped in
 * CIHDDBException. Each method returns 1 on success, even when no matching record was found.
 */
using ModelMapping;
using EMRS.DataModel;
using System;
using System.Linq;


namespace DataDeal.IHDADT
{
    public class PreDischgedPatsRules : CIHDDBBase
    {
        /// <summary>
        /// Supplied by the constructor; every database read and write in this class goes through
        /// it.
        /// </summary>
        private PreDischgedPatsDAO clsPreDischgedPatsDAO;
        /// <summary>
        /// Null until SetValidate is called, so any operation before that throws a
        /// NullReferenceException.
        /// </summary>
        private PreDischgedPatsValidate clsPreDischgedPatsValidate;

        public PreDischgedPatsRules(PreDischgedPatsDAO clsDAO)
        {
            clsPreDischgedPatsDAO = clsDAO;
        }

        public void SetValidate(PreDischgedPatsValidate clsValidate)
        {
            clsPreDischgedPatsValidate = clsValidate;
        }

        public int DeletePreDischgedPats(string strPatientID)
        {
            string err = string.Empty;
            if (clsPreDischgedPatsValidate.CompleteOfValidate(strPatientID, ref err))
            {
                // A null ID becomes an empty literal, and single quotes are doubled so the value
                // stays one literal, e.g. O'Neil becomes 'O''Neil'.
                string strHQL = "from {0} where {1} ='" + (strPatientID ?? string.Empty).Replace("'", "''") + "'";
                // The {0} and {1} placeholders are filled here with the entity alias and the
                // PatientId column; as an object array, since two strings would pick the overload
                // that quotes its second argument as a value.
                strHQL = IHDFormatSQL.FormatSQL(strHQL, new object[] { "PreDischgedPats a", "a.PatientId" });
                try
                {
                    ModelMapping.PreDischgedPats Entity = clsPreDischgedPatsDAO.GetBasicPreDischargedPats(strHQL);
                    // When no record matches, nothing is deleted and the method still returns 1.
                    if (Entity != null)
                        clsPreDischgedPatsDAO.DeletePreDischgedPats(Entity);
                }
                catch (Exception ex)
                {
                    AddLog(ex);
                    // The original exception is logged before being wrapped, so callers only see
                    // CIHDDBException for database failures.
                    throw new CIHDDBException(ex);
                }
                return 1;
            }
            else
                throw new Exception(err);
        }


        public int InsertBasicPreDischargePat(EMRS.DataModel.IHDBasicPreDischargePat clsBasicPreDischargePat)
        {
            string err = string.Empty;
            // The whole data object is validated here, unlike the delete methods, which validate
            // only the ID string.
            if (clsPreDischgedPatsValidate.CompleteOfValidate(clsBasicPreDischargePat, ref err))
            {
                // A new entity is built and inserted without first looking for an existing row
                // with the same patient ID.
                ModelMapping.PreDischgedPats Entity = new ModelMapping.PreDischgedPats();
                Entity.CreateDateTime = clsBasicPreDischargePat.dtCreateDatetime;
                Entity.DischargeDateExpcted = clsBasicPreDischargePat.dtDischargedDateExpected;
                Entity.PatientId = clsBasicPreDischargePat.strPatientID;
                try
                {
                    clsPreDischgedPatsDAO.InsertBasicPreDischargePat(Entity);
                }
                catch (Exception ex)
                {
                    AddLog(ex);
                    throw new CIHDDBException(ex);
                }
                return 1;
            }
            else
                throw new Exception(err);
        }

        /// <summary>
        /// Performs the same lookup-then-delete steps as DeletePreDischgedPats, with the HQL
        /// written out directly instead of filled through placeholders.
        /// </summary>
        public int DeletePreDischargedPats(string strPatID)
        {
            string err = string.Empty;
            if (clsPreDischgedPatsValidate.CompleteOfValidate(strPatID, ref err))
            {
                string strHQL = "from PreDischgedPats a  where a.PatientId ='" + (strPatID ?? string.Empty).Replace("'", "''") + "'";
                try
                {
                    ModelMapping.PreDischgedPats Entity = clsPreDischgedPatsDAO.GetBasicPreDischargedPats(strHQL);
                    if (Entity != null)
                        clsPreDischgedPatsDAO.DeletePreDischgedPats(Entity);
                }
                catch (Exception ex)
                {
                    AddLog(ex);
                    throw new CIHDDBException(ex);
                }
                return 1;
            }
            else
                throw new Exception(err);
        }

        public int UpdateBasicPreDischargedPats(IHDBasicPreDischargePat clsBasicPreDischargedPat)
        {
            string err = string.Empty;
            if (clsPreDischgedPatsValidate.CompleteOfValidate(clsBasicPreDischargedPat, ref err))
            {
                // The patient ID in the incoming object is used only as the lookup key and is
                // never written back.
                string strHQL = "from  PreDischgedPats a where a.PatientId='" + (clsBasicPreDischargedPat.strPatientID ?? string.Empty).Replace("'", "''") + "'";
                try
                {
                    ModelMapping.PreDischgedPats entity = clsPreDischgedPatsDAO.GetBasicPreDischargedPats(strHQL);
                    // Only the two date fields change; if no row matches, nothing is written and 1
                    // is still returned.
                    if (entity != null)
                    {
                        entity.CreateDateTime = clsBasicPreDischargedPat.dtCreateDatetime;
                        entity.DischargeDateExpcted = clsBasicPreDischargedPat.dtDischargedDateExpected;
                        clsPreDischgedPatsDAO.UpdateBasicPreDischargedPats(entity);
                    }
                }
                catch (Exception ex)
                {
                    AddLog(ex);
                    throw new CIHDDBException(ex);
                }
                return 1;
            }
            else
                throw new Exception(err);
        }


    }
}
