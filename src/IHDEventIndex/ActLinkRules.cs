/*
 * Business rules for links between events. InsertActLinkInfo converts caller-side IHDActLinkInfo
 * items into ActLink entities and saves them as one list. GetActLinkList builds query text over
 * ActLink from an IHDActLinkQry and lets the DAO fill the result list. The private converters map
 * between the long IDs of the info type and the decimal IDs of the entity. SetValidate must be
 * called before either public method, and DAO failures are logged and rethrown as CIHDDBException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDEventIndex
{
    /// <summary>
    /// 事件关联规则业务类。
    /// </summary>
    public class ActLinkRules : CIHDDBBase, IValidatenable<ActLinkValidate>
    {
        /// <summary>
        /// Data access object supplied by the constructor and used by both public methods without a
        /// null check.
        /// </summary>
        private ActLinkDAO clsDAO = null;

        /// <summary>
        /// Validator set by SetValidate. It is null until then, so both public methods fail on
        /// their first check if called earlier.
        /// </summary>
        private ActLinkValidate clsValidate = null;

        /// <summary>
        /// 初始化ActLinkRules的新实例。
        /// </summary>
        /// <param name="clsDAO">事件关联的数据访问层实例。</param>
        public ActLinkRules(ActLinkDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }

        /// <summary>
        /// 设置数据校验类。
        /// </summary>
        /// <param name="validateClass">数据校验类实例。</param>
        public void SetValidate(ActLinkValidate validateClass)
        {
            this.clsValidate = validateClass;
        }

        /// <summary>
        /// Maps an entity to the info type. Each decimal ID is cast to long, which drops any
        /// fraction and throws OverflowException outside the long range. A missing target ID stays
        /// null.
        /// </summary>
        private IHDActLinkInfo ConvertEntityToIHD(ActLink entity)
        {
            IHDActLinkInfo info = new IHDActLinkInfo() 
            {
                lSourceActID = (long)entity.Id.ActId,
                strLinkTypeCode = entity.LinkTypeCode,
                lTargetActID = (entity.TargetActId.HasValue) ? (long)entity.TargetActId : new long?()
            };

            return info;
        }

        /// <summary>
        /// Reverse of ConvertEntityToIHD. Long IDs widen to decimal without loss, so 42 becomes
        /// 42m, and a null lTargetActID becomes a null TargetActId.
        /// </summary>
        private ActLink ConvertIHDToEntity(IHDActLinkInfo clsActLinkInfo)
        {
            ActLink actLink = new ActLink() 
            {
                Id = new ActLinkId() 
                {
                    ActId = (decimal)clsActLinkInfo.lSourceActID
                },
                LinkTypeCode = clsActLinkInfo.strLinkTypeCode,
                TargetActId = (clsActLinkInfo.lTargetActID.HasValue) ? (decimal)(long)clsActLinkInfo.lTargetActID : new decimal?()
            };

            return actLink;
        }

        /// <summary>
        /// 插入建立关联信息。
        /// </summary>
        /// <param name="clsListActLinkInfo">事件关系信息列表。</param>
        /// <returns>成功插入事件关系信息记录个数。</returns>
        /// <exception cref="CIHDDBInvalidParamExp"><b>clsListActLinkInfo</b>为null引用或者为空引用。</exception>
        public int InsertActLinkInfo(IHDActLinkInfoList clsListActLinkInfo)
        {
            if (clsValidate.NullValueOfValidate(clsListActLinkInfo))
            {
                throw new CIHDDBInvalidParamExp("clsListActLinkInfo");
            }

            int iLinkCount = 0;
            try
            {
                List<ActLink> actLinkList = new List<ActLink>();

                // All items are converted before anything is saved, so an exception during
                // conversion leaves nothing written.
                foreach (IHDActLinkInfo actLinkInfo in clsListActLinkInfo)
                {
                    actLinkList.Add(ConvertIHDToEntity(actLinkInfo));
                }
                this.clsDAO.SaveList(actLinkList);
                // The count returned is the size of the input list, not a figure reported by
                // SaveList.
                iLinkCount = clsListActLinkInfo.Count;
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iLinkCount;
        }

        /// <summary>
        /// 检索事件关系的数据集。
        /// </summary>
        /// <param name="clsActLinkQry">事件关系检索条件。</param>
        /// <param name="clsListActLinkInfo">检索出来的事件关系信息列表。</param>
        /// <returns>被检索事件关系个数，0表示没有被检索到的事件关系。</returns>
        /// <exception cref="CIHDDBInvalidParamExp"><b>clsActLinkQry</b>或其<b>eSourceOrTarget</b>为null引用或者为空引用。</exception>
        public int GetActLinkList(IHDActLinkQry clsActLinkQry, ref IHDActLinkInfoList clsListActLinkInfo)
        {
            if (clsValidate.NullValueOfValidate(clsActLinkQry))
            {
                throw new CIHDDBInvalidParamExp("clsActLinkQry");
            }

            // eSourceOrTarget chooses, in the switch below, which column the act ID is matched
            // against.
            if (clsValidate.NullValueOfValidate(clsActLinkQry.eSourceOrTarget))
            {
                throw new CIHDDBInvalidParamExp("clsActLinkQry.eSourceOrTarget");
            }

            int iActCount = 0;

            try
            {                
                // The always-true 1 = 1 lets every optional filter below be appended with a
                // leading and, whether or not an earlier filter was added.
                string strSql = "from {0} where 1 = 1";
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append(IHDFormatSQL.FormatSQL(strSql, "ActLink ActLink"));
                switch (clsActLinkQry.eSourceOrTarget)
                {
                    case IHDEnumActorLabel.enumTargetActID:
                        // Without an act ID no act filter is added. The query then covers the
                        // links of every act, narrowed only by the link code if one is given.
                        if (clsActLinkQry.lActID.HasValue)
                        {
                            // The ID is written into the format string before formatting; with
                            // lActID 42 this adds and ActLink.TargetActId='42'.
                            sbSql.Append(IHDFormatSQL.FormatSQL(" and {0}='" + clsActLinkQry.lActID + "' ", 
                                "ActLink.TargetActId"));
                        }
                        break;
                    case IHDEnumActorLabel.enumSourceActID:
                        if (clsActLinkQry.lActID.HasValue)
                        {
                            // Same pattern against the source act, which is the ActId part of the
                            // composite Id.
                            sbSql.Append(IHDFormatSQL.FormatSQL(" and {0}='" + clsActLinkQry.lActID + "' ", 
                                "ActLink.Id.ActId"));
                        }
                        break;
                    default:
                        // Any other label matches the ID on either side of the link. With 42 this
                        // adds and (ActLink.Id.ActId='42' or ActLink.TargetActId = '42').
                        if (clsActLinkQry.lActID.HasValue)
                        {
                            sbSql.Append(string.Format(" and " + "({0}='" + clsActLinkQry.lActID + "' or {1} = '" 
                                + clsActLinkQry.lActID + "')",
                                "ActLink.Id.ActId", "ActLink.TargetActId"));
                        }
                        break;
                }
               
                // A null or empty link code means no link-type filter. Quotes in the code are
                // doubled so the value stays one string literal.
                if (clsActLinkQry.strLinkCode != null && clsActLinkQry.strLinkCode != string.Empty)
                {
                    sbSql.Append(string.Format(" and {0}='{1}'", "ActLink.LinkTypeCode",
                        clsActLinkQry.strLinkCode.Replace("'", "''")));
                }
                // The DAO fills the caller's list through the ref parameter. Its count is
                // returned, and that count is 0 when nothing matches.
                iActCount = this.clsDAO.Load(sbSql.ToString(), ref clsListActLinkInfo);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }

            return iActCount;
        }
    }
}
