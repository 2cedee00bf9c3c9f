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
            mapper.Class<ClinicItemNameDict>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<ClinicVsCharge>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<DeptDict>(c => c.Id(x => x.DeptCode));
            mapper.Class<DocOrderTemp>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<DoctDrugPrescDetail>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<DoctDrugPrescMaster>(c => c.Id(x => x.PrescNo));
            mapper.Class<DoctorOrders>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<DrugDict>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<DrugPrescDetailTemp>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<DrugPrescMasterTemp>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<DrugPriceList>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<DrugStock>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<GroupOrderItems>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<GroupOrderMaster>(c => c.Id(x => x.GroupOrderId));
            mapper.Class<HuanyaoRec>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<InpPresc>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<Orders>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<OrdersCosts>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<OrdersSheetImage>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<PatMasterIndex>(c => c.Id(x => x.PatientId));
            mapper.Class<PatReminderRec>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<PatVisit>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<PatsInHospital>(c => c.Id(x => x.PatientId));
            mapper.Class<PerformDefaultSchedule>(c => c.Id(x => x.SerialNo));
            mapper.Class<PriceItemNameDict>(c => c.ComponentAsId(x => x.Id));
            mapper.Class<UserOrderMaster>(c => c.Id(x => x.GroupOrderId));

            HbmMapping mapping = mapper.CompileMappingFor(typeof(Mappings).Assembly.GetExportedTypes().Where(IsEntity));
            // A single-column key is named by the convention too.
            foreach (HbmId id in mapping.RootClasses.Select(c => c.Item).OfType<HbmId>())
                id.column1 = ToDbName(id.name);
            return mapping;
        }
    }
}
