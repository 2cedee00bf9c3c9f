using System;
using System.Linq;
using System.Text.RegularExpressions;
using NHibernate.Cfg.MappingSchema;
using NHibernate.Mapping.ByCode;

namespace ModelMapping
{
    /// <summary>
    /// The mapping of every entity of this namespace by one naming convention: entity SexDict is
    /// table SEX_DICT, property SerialNo is column SERIAL_NO, and a composite key is the
    /// property Id of class SexDictId, whose properties are the key's columns. The lines below the
    /// convention name the key of each entity that needs one.
    /// </summary>
    public static class Mappings
    {
        public static string ToDbName(string name)
        {
            return Regex.Replace(name, "(?<=[a-z0-9])(?=[A-Z])", "_").ToUpperInvariant();
        }

        private static bool IsEntity(Type type)
        {
            return type.Namespace == typeof(Mappings).Namespace && type.IsClass && type.IsPublic
                && !type.IsAbstract && !typeof(CompositeKey).IsAssignableFrom(type);
        }

        public static HbmMapping Build()
        {
            ConventionModelMapper mapper = new ConventionModelMapper();
            mapper.IsEntity((type, declared) => IsEntity(type));
            mapper.IsComponent((type, declared) => typeof(CompositeKey).IsAssignableFrom(type));
            mapper.BeforeMapClass += (inspector, type, map) => map.Table(ToDbName(type.Name));
            mapper.BeforeMapProperty += (inspector, member, map) => map.Column(ToDbName(member.LocalMember.Name));

            mapper.Class<SystemPolicy>(c => c.Id(x => x.PolicyId));
            mapper.Class<BedRec>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<ClinicMaster>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<InsuranceAccounts>(c => c.Id(x => x.InsuranceNo));
            mapper.Class<MediaLibrary>(c => c.Id(x => x.SerialNo));
            mapper.Class<OutpWaitQueue>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<PatAllergicRec>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<PatientImage>(c => c.Id(x => x.PatientId));
            mapper.Class<PatMasterIndex>(c => c.Id(x => x.PatientId));
            mapper.Class<PatsInHospital>(c => c.Id(x => x.PatientId));
            mapper.Class<PatVisit>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<ChargePriceSchedule>(c => c.Id(x => x.ChargeType));
            mapper.Class<ChargeSpecialItemDict>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<ChargeSpecialExceptDict>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<ChargeTypeDict>(c => c.Id(x => x.ChargeTypeName));
            mapper.Class<InsurCodeDict>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<InpChargeItemTemp>(c => c.Id(x => x.SerialNo));
            mapper.Class<PrepaymentRcpt>(c => c.Id(x => x.RcptNo));
            mapper.Class<InpBillDetail>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<MedicalCosts>(c => c.Id(x => x.PatientId));
            mapper.Class<TemplateBillMaster>(c => c.Id(x => x.TemplateBillId));
            mapper.Class<TemplateBillItems>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<DeliverRankMaster>(c => c.Id(x => x.SerialNo));
            mapper.Class<DeliverRankItems>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<DrugDict>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<DrugDispenseRec>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<DrugDispenseReq>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<DrugInfo>(c => c.Id(x => x.DrugCode));
            mapper.Class<DrugStock>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<DrugPriceList>(c => c.ComponentAsId(x => x.Id));
            // YEAR_MONTH is a reserved word of the stand-in (MariaDB), so its column is quoted.
            mapper.Class<QueryDoctorDrug>(c => c.ComponentAsId(x => x.Id, id => id.Property(p => p.YearMonth, p => p.Column("`YEAR_MONTH`"))));
            mapper.Class<Users>(c => c.Id(x => x.DbUser));
            mapper.Class<PatMasterIndex>(c => c.Id(x => x.PatientId));
            mapper.Class<CurPrices>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<ExamMaster>(c => c.Id(x => x.ExamNo));
            mapper.Class<ExamAppoints>(c => c.Id(x => x.ExamNo));
            mapper.Class<EcgExamData>(c => c.Id(x => x.ExamNo));
            mapper.Class<EcgPathData>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<ExamApplyAssist>(c => c.Id(x => x.SerialNo));
            mapper.Class<ExamBillItems>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<ExamItems>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<ExamMasterItemData>(c => c.Id(x => x.SerialNo));
            mapper.Class<ExamMasterItemReport>(c => c.Id(x => x.ReportNo));
            mapper.Class<ExamMasterItems>(c => c.Id(x => x.SerialNo));
            mapper.Class<ExamTemplateItems>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<ExamTemplateMaster>(c => c.Id(x => x.ExamTemplateId));
            mapper.Class<ExamImageIndex>(c => c.Id(x => x.ExamNo));
            mapper.Class<DicomSettingInfo>(c => c.Id(x => x.IpAddress));
            mapper.Class<SexDict>(c => c.Id(x => x.SexCode));
            mapper.Class<DeptDict>(c => c.Id(x => x.DeptCode));
            mapper.Class<CriticalNurserecordSheet>(c => c.Id(x => x.SerialNo));
            mapper.Class<CriticaltendPlanTemplate>(c => c.Id(x => x.SerialNo));
            mapper.Class<IllpatientNurserecordPlan>(c => c.Id(x => x.SerialNo));
            mapper.Class<NormalNurserecordSheet>(c => c.Id(x => x.SerialNo));
            mapper.Class<NormalNurserecordSummary>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<NurseRecordTemplate>(c => c.Id(x => x.SerialNo));
            mapper.Class<NurserecordImagesheet>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<NursingOrderDict>(c => c.Id(x => x.SerialNo));
            mapper.Class<SpecialNurserecord>(c => c.Id(x => x.SerialNo));
            mapper.Class<VitalSignsRec>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<Orders>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<CareReport>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<ActClassDict>(c => c.Id(x => x.ActClassCode));
            mapper.Class<ActDatasourceDict>(c => c.Id(x => x.ActDatasourceId));
            mapper.Class<ActDatasourceIndex>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<ActDict>(c => c.Id(x => x.ActCode));
            mapper.Class<ActSubclassDict>(c => c.Id(x => x.ActSubclassCode));
            mapper.Class<ActLinkDict>(c => c.Id(x => x.ActLinkCode));
            mapper.Class<ActLink>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<ActIndex>(c => c.Id(x => x.ActId));
            mapper.Class<ActIndexTemp>(c => c.Id(x => x.SerialNo));
            mapper.Class<EmrTimelineDict>(c => c.Id(x => x.EmrTypeId));
            mapper.Class<TrailItems>(c => c.Id(x => x.ItemId));
            mapper.Class<Remind>(c => c.Id(x => x.RemindId));
            mapper.Class<MedicalWordRec>(c => c.Id(x => x.RecNo));

            HbmMapping mapping = mapper.CompileMappingFor(typeof(Mappings).Assembly.GetExportedTypes().Where(IsEntity));
            // A single-column key is named by the convention too.
            foreach (HbmId id in mapping.RootClasses.Select(c => c.Item).OfType<HbmId>())
                id.column1 = ToDbName(id.name);
            return mapping;
        }
    }
}
