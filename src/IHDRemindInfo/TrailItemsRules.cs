/*
 * Business rules for trail items, which sit between callers and TrailItemsDAO. Each public method
 * checks its input with the validator, converts between IHDTrailItems and the TrailItems entity,
 * and calls the DAO. Every exception, including the class's own parameter errors, is logged and
 * then passed to a new CIHDDBException. SetValidate must be called before insert, update or
 * lookup, because those methods use clsValidate with no null check. Without it they fail with a
 * NullReferenceException, which is wrapped the same way.
 */
using System;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDRemindInfo
{
    public class TrailItemsRules : CIHDDBBase, IValidatenable<TrailItemsValidate>
    {
        /// <summary>
        /// The DAO is given once in the constructor and used for all database work.
        /// </summary>
        private TrailItemsDAO clsDAO;
        /// <summary>
        /// Set only through SetValidate. It stays null until that call.
        /// </summary>
        private TrailItemsValidate clsValidate;

        public TrailItemsRules(TrailItemsDAO classDA0)
            : base()
        {
            clsDAO = classDA0;
        }

        public void SetValidate(TrailItemsValidate validateClass)
        {
            clsValidate = validateClass;
        }

        /// <summary>
        /// The decimal IDs and visit numbers are cast to long and int, which drops any fraction. A
        /// value outside the target range throws OverflowException.
        /// </summary>
        private IHDTrailItems ConvertEntityToIHD(TrailItems entity)
        {
            IHDTrailItems ihdTrailItems = new IHDTrailItems();

            ihdTrailItems.dtDeleteDateTime = entity.DeleteDatetime;
            ihdTrailItems.dtRecordDateTime = entity.RecordDatetime;
            ihdTrailItems.dtVisitDate = entity.VisitDate;
            ihdTrailItems.lItemID = (long?)entity.ItemId;
            ihdTrailItems.nVisitId = entity.VisitId.HasValue ? (int?)entity.VisitId.Value : null;
            ihdTrailItems.nVisitNo = entity.VisitNo.HasValue ? (int?)entity.VisitNo.Value : null;
            ihdTrailItems.strDeleteDepict = entity.DeleteDepict;
            ihdTrailItems.strDeleteDoctorID = entity.DeleteDoctorId;
            ihdTrailItems.strDeleteDoctorName = entity.DeleteDoctorName;
            ihdTrailItems.strItemDepict = entity.ItemDepict;
            ihdTrailItems.strPatientID = entity.PatientId;
            ihdTrailItems.strPatientName = entity.PatientName;
            ihdTrailItems.strRecordDept = entity.RecordDept;
            ihdTrailItems.strRecordDoctorId = entity.RecordDoctorId;
            ihdTrailItems.strRecordDoctorName = entity.RecordDoctorName;

            return ihdTrailItems;
        }

        /// <summary>
        /// Reads lItemID.Value without a check, so it throws if the ID is null. Both callers reject
        /// a null ID before they get here.
        /// </summary>
        private TrailItems ConvertIHDToEntity(IHDTrailItems clsTrailItems)
        {
            TrailItems entity = new TrailItems();

            entity.ItemId = (decimal)clsTrailItems.lItemID.Value;
            entity.PatientId = clsTrailItems.strPatientID;
            entity.PatientName = clsTrailItems.strPatientName;
            entity.VisitId = clsTrailItems.nVisitId.HasValue ? (decimal?)clsTrailItems.nVisitId.Value : null;
            entity.VisitDate = clsTrailItems.dtVisitDate;
            entity.VisitNo = clsTrailItems.nVisitNo.HasValue ? (decimal?)clsTrailItems.nVisitNo.Value : null;
            entity.RecordDoctorId = clsTrailItems.strRecordDoctorId;
            entity.RecordDoctorName = clsTrailItems.strRecordDoctorName;
            entity.RecordDatetime = clsTrailItems.dtRecordDateTime;
            entity.RecordDept = clsTrailItems.strRecordDept;
            entity.ItemDepict = clsTrailItems.strItemDepict;
            entity.DeleteDatetime = clsTrailItems.dtDeleteDateTime;
            entity.DeleteDoctorId = clsTrailItems.strDeleteDoctorID;
            entity.DeleteDoctorName = clsTrailItems.strDeleteDoctorName;
            entity.DeleteDepict = clsTrailItems.strDeleteDepict;

            return entity;
        }


        /// <summary>
        /// Six values are required: the object itself, the item ID, the patient ID, the recording
        /// doctor's ID and name, and the item description. The first one that fails validation
        /// raises CIHDDBInvalidParamExp. The catch block below passes that exception to a new
        /// CIHDDBException. Returns 1 on success. No path returns 0, because every failure throws.
        /// </summary>
        public int InsertTrailItems(IHDTrailItems clsTrailItems)
        {
            int nRes = 0;

            try
            {
                if (clsValidate.NullValueOfValidate(clsTrailItems))
                {
                    throw new CIHDDBInvalidParamExp("clsTrailItems");
                }

                if (clsValidate.NullValueOfValidate(clsTrailItems.lItemID))
                {
                    throw new CIHDDBInvalidParamExp("clsTrailItems.lItemID");
                }

                if (clsValidate.NullValueOfValidate(clsTrailItems.strPatientID))
                {
                    throw new CIHDDBInvalidParamExp("clsTrailItems.strPatientID");
                }

                if (clsValidate.NullValueOfValidate(clsTrailItems.strRecordDoctorId))
                {
                    throw new CIHDDBInvalidParamExp("clsTrailItems.strRecordDoctorId");
                }

                if (clsValidate.NullValueOfValidate(clsTrailItems.strRecordDoctorName))
                {
                    throw new CIHDDBInvalidParamExp("clsTrailItems.strRecordDoctorName");
                }

                if (clsValidate.NullValueOfValidate(clsTrailItems.strItemDepict))
                {
                    throw new CIHDDBInvalidParamExp("clsTrailItems.strItemDepict");
                }

                TrailItems trailItems = ConvertIHDToEntity(clsTrailItems);

                clsDAO.Save(trailItems);
                nRes = 1;
            }
            catch (System.Exception exp)
            {
                CIHDDBBase.AddLog(exp);
                throw new CIHDDBException(exp);
            }
            return nRes;
        }



        /// <summary>
        /// The caller must pass a non-null object even though it is replaced on success. Returns 1
        /// and a new converted object when the DAO finds an entity. If it finds none, it returns 0
        /// and leaves the caller's object unchanged.
        /// </summary>
        public int GetTrailItemsInfoByItemID(long lItemID, ref IHDTrailItems clsTrailItems)
        {
            int nRes = 0;

            try
            {
                if (clsValidate.NullValueOfValidate(clsTrailItems))
                {
                    throw new CIHDDBInvalidParamExp("clsTrailItems");
                }

                TrailItems entity = clsDAO.Load((long)lItemID);

                if (!clsValidate.NullValueOfValidate(entity))
                {
                    clsTrailItems = ConvertEntityToIHD(entity);

                    nRes = 1;
                }
            }
            catch (System.Exception exp)
            {
                CIHDDBBase.AddLog(exp);
                throw new CIHDDBException(exp);
            }
            return nRes;
        }



        /// <summary>
        /// Checks the same required fields as InsertTrailItems. It then builds a fresh entity from
        /// every field of the input rather than loading the stored row first, so the caller must
        /// supply the full record.
        /// </summary>
        public int UpdateTrailItem(IHDTrailItems clsTrailItems)
        {
            int nRes = 0;

            try
            {
                if (clsValidate.NullValueOfValidate(clsTrailItems))
                {
                    throw new CIHDDBInvalidParamExp("clsTrailItems");
                }

                if (clsValidate.NullValueOfValidate(clsTrailItems.lItemID))
                {
                    throw new CIHDDBInvalidParamExp("clsTrailItems.lItemID");
                }

                if (clsValidate.NullValueOfValidate(clsTrailItems.strPatientID))
                {
                    throw new CIHDDBInvalidParamExp("clsTrailItems.strPatientID");
                }

                if (clsValidate.NullValueOfValidate(clsTrailItems.strRecordDoctorId))
                {
                    throw new CIHDDBInvalidParamExp("clsTrailItems.strRecordDoctorId");
                }

                if (clsValidate.NullValueOfValidate(clsTrailItems.strRecordDoctorName))
                {
                    throw new CIHDDBInvalidParamExp("clsTrailItems.strRecordDoctorName");
                }

                if (clsValidate.NullValueOfValidate(clsTrailItems.strItemDepict))
                {
                    throw new CIHDDBInvalidParamExp("clsTrailItems.strItemDepict");
                }

                TrailItems entity = ConvertIHDToEntity(clsTrailItems);

                clsDAO.Update(entity);
                nRes = 1;
            }
            catch (System.Exception exp)
            {
                CIHDDBBase.AddLog(exp);
                throw new CIHDDBException(exp);
            }
            return nRes;
        }

        /// <summary>
        /// Gets the next value of an Oracle sequence by selecting from dual. It always returns 1,
        /// and the new ID comes back through the ref parameter. Any failure throws instead of
        /// returning a different code.
        /// </summary>
        public int FetchNewTrailItemID(ref long lTrailItemID)
        {
            int nRes = 1;

            string strSQL = "select TRAIL_ITEMS_ID_SEQ.nextval from dual";

            try
            {
                lTrailItemID = clsDAO.FetchNewTrailItemID(strSQL);
            }
            catch (System.Exception exp)
            {
                CIHDDBBase.AddLog(exp);
                throw new CIHDDBException(exp);
            }

            return nRes;
        }
    }
}
