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
            mapper.Class<DiagCompGroupDict>(c => c.Id(x => x.DiagCompGroupCode));
            mapper.Class<DiagCorrDict>(c => c.Id(x => x.DiagCorrCode));
            mapper.Class<DeptDict>(c => c.Id(x => x.DeptCode));
            mapper.Class<FollowupVisit>(c => c.Id(x => x.PlanNo));
            mapper.Class<PatMasterIndex>(c => c.Id(x => x.PatientId));
            mapper.Class<DrugStorageDept>(c => c.Id(x => x.StorageCode));
            mapper.Class<OutpOrders>(c => c.Id(x => x.SerialNo));
            mapper.Class<OutpPrescClass>(c => c.Id(x => x.PrescClass));
            mapper.Class<ChargeTypeDict>(c => c.Id(x => x.ChargeTypeCode));
            mapper.Class<ChargePriceSchedule>(c => c.Id(x => x.ChargeType));
            mapper.Class<ClinicTypeDict>(c => c.Id(x => x.ClinicType));
            mapper.Class<OutpPrepayRcpt>(c => c.Id(x => x.RcptNo));
            mapper.Class<ClinicPrice>(c => c.Id(x => x.ChargeType));
            mapper.Class<InsuranceAccounts>(c => c.Id(x => x.InsuranceNo));
            mapper.Class<DiagComparing>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<Diagnosis>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<DiagnosticCategory>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<ClinicMaster>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<FollowupVisitItems>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<OutpMr>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<OutpPresc>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<OutpTreatRec>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<OutpMedrec>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<DiseaseDict>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<OutpBillItems>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<OutpPriceInfo>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<OutpOrderDesc>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<OutpDoctorPrescItems>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<OutpDoctorPrescMaster>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<OutpOrderDescTemp>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<OutpBillItemsTemp>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<DrugStock>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<DrugNameDict>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<DeptClinicPrice>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<SpecialRegistPrice>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<OutpDoctorAssistant>(c => c.ComponentAsId(x => x.IdX));

            HbmMapping mapping = mapper.CompileMappingFor(typeof(Mappings).Assembly.GetExportedTypes().Where(IsEntity));
            // A single-column key is named by the convention too.
            foreach (HbmId id in mapping.RootClasses.Select(c => c.Item).OfType<HbmId>())
                id.column1 = ToDbName(id.name);
            return mapping;
        }
    }
}
