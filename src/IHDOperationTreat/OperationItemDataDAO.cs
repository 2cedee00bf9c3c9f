/*
 * Reads, numbers, inserts and deletes operation item data through an NHibernate session, using HQL
 * built by the caller. Queried rows are copied into IHDOperationItemData transfer objects, and
 * inserts and deletes are flushed before returning.
 */
namespace DataDeal.IHDOperationTreat
{
    using EMRS.DataModel;
    using ModelMapping;
    using NHibernate;
    using System.Collections.Generic;
    using System.Linq;

    public class OperationItemDataDAO : BaseDAO, IOperationItemDataDAO
    {
        public OperationItemDataDAO(ISession session) : base(session)
        {
        }

        /// <summary>
        /// Clears the caller's list, then adds one converted item per row of the query. The list
        /// must not be null, and the return value equals the number of rows found.
        /// </summary>
        public int GetOperationItemData(string strHql, ref IHDOperationItemDataList clsListOperationItemData)
        {
            int num = 0;
            clsListOperationItemData.Clear();
            IQuery query = this.session.CreateQuery(strHql);
            // The select clause passes each row through unchanged.
            foreach (OperationItemData data in from mod in query.List<OperationItemData>() select mod)
            {
                IHDOperationItemData item = new IHDOperationItemData
                {
                    lSerialNo = DataTransactionMethod.GetLongValue(data.SerialNo),
                    strDataType = DataTransactionMethod.GetStrValue(data.DataType),
                    strDicomMoDality = DataTransactionMethod.GetStrValue(data.DicomModality),
                    strFilterScheduleId = DataTransactionMethod.GetStrValue(data.FillerScheduleId),
                    strFirstMedia = DataTransactionMethod.GetStrValue(data.FirstMedia),
                    strFirstPath = DataTransactionMethod.GetStrValue(data.FirstPath),
                    strRefSerialNo = DataTransactionMethod.GetStrValue(data.RefSerialNo),
                    strSecondMedia = DataTransactionMethod.GetStrValue(data.SecondMedia),
                    strSecondPath = DataTransactionMethod.GetStrValue(data.SecondPath)
                };
                clsListOperationItemData.Add(item);
            }
            num = clsListOperationItemData.Count;
            return num;
        }

        /// <summary>
        /// Runs a single-value query and stores its result, converted to long, in lSerialNo. The
        /// method returns 1 whenever no exception is thrown.
        /// </summary>
        public int FetchNewOperationItemDataSerialNo(string strHql, ref long lSerialNo)
        {
            int num = 0;
            object uniqueResult = this.session.CreateQuery(strHql).UniqueResult();
            lSerialNo = DataTransactionMethod.TakeUniqueResultTransfer<long>(uniqueResult);
            num = 1;
            return num;
        }

        public int InsertOperationItemData(OperationItemData entity)
        {
            int num = 0;
            this.session.Save((object) entity);
            // Flushing right after Save sends the insert to the database before the method returns
            // 1.
            this.session.Flush();
            num = 1;
            return num;
        }

        public int DeleteOperationItemData(string strHql)
        {
            int num = 0;
            // Returns how many objects the HQL matched and deleted.
            num = this.session.Delete(strHql);
            this.session.Flush();
            return num;
        }
    }
}
