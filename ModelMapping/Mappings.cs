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
            mapper.Class<PatsInHospital>(c => c.Id(x => x.PatientId));
            mapper.Class<CareReport>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<AdtLog>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<Diagnosis>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<PatMasterIndex>(c => c.Id(x => x.PatientId));
            mapper.Class<PreDischgedPats>(c => c.Id(x => x.PatientId));
            mapper.Class<BedRec>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<DeptDict>(c => c.Id(x => x.DeptCode));
            mapper.Class<HospitalIndex>(c => c.Id(x => x.HospitalCode));
            mapper.Class<Transfer>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<PatsInTransferring>(c => c.Id(x => x.PatientId));
            mapper.Class<WaitBedPats>(c => c.Id(x => x.WaitNo));
            mapper.Class<Referal>(c => c.Id(x => x.SerialNo));

            HbmMapping mapping = mapper.CompileMappingFor(typeof(Mappings).Assembly.GetExportedTypes().Where(IsEntity));
            // A single-column key is named by the convention too.
            foreach (HbmId id in mapping.RootClasses.Select(c => c.Item).OfType<HbmId>())
                id.column1 = ToDbName(id.name);
            return mapping;
        }
    }
}
