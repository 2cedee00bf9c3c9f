/*
 * Builds the NHibernate mapping for the entities in this namespace. IsEntity picks the types to
 * map, and ToDbName turns each class or property name into its table or column name. Build wires
 * both into a ConventionModelMapper and adds the key of each listed entity. It then compiles,
 * renames the columns of single-column keys and attaches three named SQL queries. Each call to
 * Build returns a new HbmMapping, and nothing is cached between calls.
 */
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
        /// <summary>
        /// Puts an underscore between a lowercase letter or digit and the uppercase letter after
        /// it, then uppercases the whole name: SerialNo gives SERIAL_NO, IpAddress gives IP_ADDRESS
        /// and SciUrid gives SCI_URID. No underscore goes before a digit (Index1 gives INDEX1) or
        /// between two capitals, so a run of capitals stays joined. A null name makes Regex.Replace
        /// throw.
        /// </summary>
        public static string ToDbName(string name)
        {
            // The pattern is zero-width, a lookbehind and a lookahead, so it inserts the
            // underscore without consuming either letter. ToUpperInvariant gives the same result
            // under any culture.
            return Regex.Replace(name, "(?<=[a-z0-9])(?=[A-Z])", "_").ToUpperInvariant();
        }

        /// <summary>
        /// Decides which types get a table: public top-level, non-abstract classes in this
        /// namespace that do not derive from CompositeKey. Key classes are left to IsComponent.
        /// Mappings itself drops out because a static class is abstract in .NET metadata. Nested
        /// classes also fail, because IsPublic is true only for top-level types.
        /// </summary>
        private static bool IsEntity(Type type)
        {
            return type.Namespace == typeof(Mappings).Namespace && type.IsClass && type.IsPublic
                && !type.IsAbstract && !typeof(CompositeKey).IsAssignableFrom(type);
        }

        /// <summary>
        /// The convention hooks and the per-class lines take effect only if they are registered
        /// before CompileMappingFor, which applies them as it compiles each class.
        /// </summary>
        public static HbmMapping Build()
        {
            ConventionModelMapper mapper = new ConventionModelMapper();
            // Uses the same test as the type filter at compile time, so the mapper and the
            // compiled type list agree on what an entity is.
            mapper.IsEntity((type, declared) => IsEntity(type));
            // Any CompositeKey subclass, such as InfectDiagReportId, is mapped as a component, so
            // its properties become columns of the owning table.
            mapper.IsComponent((type, declared) => typeof(CompositeKey).IsAssignableFrom(type));
            // Every class gets its table from its own name, so LabTestMaster gives
            // LAB_TEST_MASTER.
            mapper.BeforeMapClass += (inspector, type, map) => map.Table(ToDbName(type.Name));
            // Every mapped property gets a column from its name, so SpcmReceivedDateTime gives
            // SPCM_RECEIVED_DATE_TIME. A Column set later in a class's own lines, as for YearMonth
            // and Others, replaces it.
            mapper.BeforeMapProperty += (inspector, member, map) => map.Column(ToDbName(member.LocalMember.Name));

            // Each line names the property that keys the entity. That key's column is set after
            // compiling, in the loop that renames single-column keys.
            mapper.Class<SystemPolicy>(c => c.Id(x => x.PolicyId));
            mapper.Class<FollowupVisit>(c => c.Id(x => x.PlanNo));
            mapper.Class<OutpOrders>(c => c.Id(x => x.SerialNo));
            mapper.Class<OutpPrescClass>(c => c.Id(x => x.PrescClass));
            mapper.Class<ClinicTypeDict>(c => c.Id(x => x.ClinicType));
            mapper.Class<OutpPrepayRcpt>(c => c.Id(x => x.RcptNo));
            mapper.Class<ClinicPrice>(c => c.Id(x => x.ChargeType));
            // OutpDoctorAssistant's key is its component property IdX, not a property named Id.
            mapper.Class<OutpDoctorAssistant>(c => c.ComponentAsId(x => x.IdX));
            // Only this key is given a generator. With Increment, NHibernate reads the table's
            // highest LogNo once and counts up from it in memory.
            mapper.Class<BusinessEventDetailLog>(c => c.Id(x => x.LogNo, m => m.Generator(Generators.Increment)));
            mapper.Class<BusinessEventMasterLog>(c => c.Id(x => x.ClientId));
            mapper.Class<BusinessOperateDict>(c => c.Id(x => x.BusinessOperateId));
            mapper.Class<UsersPassword>(c => c.Id(x => x.DbUser));
            mapper.Class<UserSerialNumber>(c => c.Id(x => x.UserId));
            mapper.Class<UserSession>(c => c.Id(x => x.SessionNo));
            mapper.Class<StaffGroupClassDict>(c => c.Id(x => x.SerialNo));
            mapper.Class<AdministrationDict>(c => c.Id(x => x.AdministrationCode));
            mapper.Class<AnaesthesiaDict>(c => c.Id(x => x.AnaesthesiaCode));
            mapper.Class<AreaDict>(c => c.Id(x => x.AreaCode));
            mapper.Class<BedApprovedTypeDict>(c => c.Id(x => x.BedApprovedTypeCode));
            mapper.Class<BedClassDict>(c => c.Id(x => x.BedClassCode));
            mapper.Class<BedTypeDict>(c => c.Id(x => x.BedTypeCode));
            mapper.Class<BillItemClassDict>(c => c.Id(x => x.ClassCode));
            mapper.Class<BillUnitsDict>(c => c.Id(x => x.BillUnitsCode));
            mapper.Class<BloodComponent>(c => c.Id(x => x.BloodType));
            mapper.Class<BloodTypeDict>(c => c.Id(x => x.BloodTypeCode));
            mapper.Class<ClinicItemDict>(c => c.Id(x => x.ItemCode));
            mapper.Class<ClinicSystemClassDict>(c => c.Id(x => x.ClinicSystemClassCode));
            mapper.Class<DeliverRankDict>(c => c.Id(x => x.DeliverRankCode));
            mapper.Class<DeptDict>(c => c.Id(x => x.DeptCode));
            mapper.Class<DiagCompGroupDict>(c => c.Id(x => x.DiagCompGroupCode));
            mapper.Class<DiagCorrDict>(c => c.Id(x => x.DiagCorrCode));
            mapper.Class<DiagnosisDict>(c => c.Id(x => x.DiagnosisCode));
            mapper.Class<DiagnosisTypeDict>(c => c.Id(x => x.DiagnosisTypeCode));
            mapper.Class<DischargeDispositionDict>(c => c.Id(x => x.DischargeDispositionCode));
            mapper.Class<DosageUnitsDict>(c => c.Id(x => x.DosageUnits));
            mapper.Class<DrugStorageDept>(c => c.Id(x => x.StorageCode));
            mapper.Class<HealDict>(c => c.Id(x => x.HealCode));
            mapper.Class<IdentityDict>(c => c.Id(x => x.IdentityCode));
            mapper.Class<InpRcptFeeDict>(c => c.Id(x => x.FeeClassCode));
            mapper.Class<IsolationIndicatorDict>(c => c.Id(x => x.IsolationIndicatorCode));
            mapper.Class<MediaDict>(c => c.Id(x => x.MediaName));
            mapper.Class<MediaTypeDict>(c => c.Id(x => x.MediaCode));
            mapper.Class<MedicalPayWayDict>(c => c.Id(x => x.SerialNo));
            mapper.Class<MrQualityDict>(c => c.Id(x => x.MrQualityCode));
            mapper.Class<MrValueDict>(c => c.Id(x => x.MrValueCode));
            mapper.Class<NurseRankDict>(c => c.Id(x => x.RankCode));
            mapper.Class<NursingClassDict>(c => c.Id(x => x.NursingClassCode));
            mapper.Class<OperationDict>(c => c.Id(x => x.OperationCode));
            mapper.Class<OperationResultStatusDict>(c => c.Id(x => x.OperationResultStatusCode));
            mapper.Class<OperationScaleDict>(c => c.Id(x => x.OperationScaleCode));
            mapper.Class<OperationSchedule>(c => c.Id(x => x.ScheduleId));
            mapper.Class<OtherExamClassDict>(c => c.Id(x => x.OtherClassCode));
            mapper.Class<OuterCodingConfigIndex>(c => c.Id(x => x.OuterCodingIndex));
            mapper.Class<PatAdmConditionDict>(c => c.Id(x => x.PatConditionCode));
            mapper.Class<PatientClassDict>(c => c.Id(x => x.PatientClassCode));
            mapper.Class<PatientStatusChgDict>(c => c.Id(x => x.PatientStatusChgCode));
            mapper.Class<PatientStatusDict>(c => c.Id(x => x.PatientStatusCode));
            mapper.Class<PerformFreqDict>(c => c.Id(x => x.FreqDesc));
            mapper.Class<PrintNotice>(c => c.Id(x => x.Item));
            mapper.Class<ReckItemClassDict>(c => c.Id(x => x.ClassCode));
            mapper.Class<SexDict>(c => c.Id(x => x.SexCode));
            mapper.Class<Syncflag>(c => c.Id(x => x.AppName));
            mapper.Class<TreatingResultDict>(c => c.Id(x => x.TreatingResultCode));
            mapper.Class<WoundGradeDict>(c => c.Id(x => x.WoundGradeCode));
            mapper.Class<DoctDrugPrescMaster>(c => c.Id(x => x.PrescNo));
            mapper.Class<GroupOrderMaster>(c => c.Id(x => x.GroupOrderId));
            mapper.Class<PerformDefaultSchedule>(c => c.Id(x => x.SerialNo));
            mapper.Class<UserOrderMaster>(c => c.Id(x => x.GroupOrderId));
            mapper.Class<InsuranceAccounts>(c => c.Id(x => x.InsuranceNo));
            mapper.Class<MediaLibrary>(c => c.Id(x => x.SerialNo));
            // These three are keyed by PatientId, so each holds at most one row per patient.
            mapper.Class<PatientImage>(c => c.Id(x => x.PatientId));
            mapper.Class<PatMasterIndex>(c => c.Id(x => x.PatientId));
            mapper.Class<PatsInHospital>(c => c.Id(x => x.PatientId));
            mapper.Class<ChargePriceSchedule>(c => c.Id(x => x.ChargeType));
            mapper.Class<ChargeTypeDict>(c => c.Id(x => x.ChargeTypeName));
            mapper.Class<InpChargeItemTemp>(c => c.Id(x => x.SerialNo));
            mapper.Class<PrepaymentRcpt>(c => c.Id(x => x.RcptNo));
            mapper.Class<MedicalCosts>(c => c.Id(x => x.PatientId));
            mapper.Class<TemplateBillMaster>(c => c.Id(x => x.TemplateBillId));
            mapper.Class<DeliverRankMaster>(c => c.Id(x => x.SerialNo));
            mapper.Class<DrugInfo>(c => c.Id(x => x.DrugCode));
            // YEAR_MONTH is a reserved word of the stand-in (MariaDB), so its column is quoted.
            mapper.Class<QueryDoctorDrug>(c => c.ComponentAsId(x => x.Id, id => id.Property(p => p.YearMonth, p => p.Column("`YEAR_MONTH`"))));
            mapper.Class<Users>(c => c.Id(x => x.DbUser));
            mapper.Class<ExamMaster>(c => c.Id(x => x.ExamNo));
            mapper.Class<ExamAppoints>(c => c.Id(x => x.ExamNo));
            mapper.Class<EcgExamData>(c => c.Id(x => x.ExamNo));
            mapper.Class<ExamApplyAssist>(c => c.Id(x => x.SerialNo));
            mapper.Class<ExamMasterItemData>(c => c.Id(x => x.SerialNo));
            mapper.Class<ExamMasterItemReport>(c => c.Id(x => x.ReportNo));
            mapper.Class<ExamMasterItems>(c => c.Id(x => x.SerialNo));
            mapper.Class<ExamTemplateMaster>(c => c.Id(x => x.ExamTemplateId));
            mapper.Class<ExamImageIndex>(c => c.Id(x => x.ExamNo));
            mapper.Class<DicomSettingInfo>(c => c.Id(x => x.IpAddress));
            mapper.Class<CriticalNurserecordSheet>(c => c.Id(x => x.SerialNo));
            mapper.Class<CriticaltendPlanTemplate>(c => c.Id(x => x.SerialNo));
            // IllpatientNurserecordPlan is keyed by SerialNo, whose column becomes SERIAL_NO in
            // the loop after compiling.
            mapper.Class<IllpatientNurserecordPlan>(c => c.Id(x => x.SerialNo));
            mapper.Class<NormalNurserecordSheet>(c => c.Id(x => x.SerialNo));
            mapper.Class<NurseRecordTemplate>(c => c.Id(x => x.SerialNo));
            mapper.Class<NursingOrderDict>(c => c.Id(x => x.SerialNo));
            mapper.Class<SpecialNurserecord>(c => c.Id(x => x.SerialNo));
            mapper.Class<PreDischgedPats>(c => c.Id(x => x.PatientId));
            mapper.Class<HospitalIndex>(c => c.Id(x => x.HospitalCode));
            mapper.Class<PatsInTransferring>(c => c.Id(x => x.PatientId));
            mapper.Class<WaitBedPats>(c => c.Id(x => x.WaitNo));
            mapper.Class<Referal>(c => c.Id(x => x.SerialNo));
            mapper.Class<ActClassDict>(c => c.Id(x => x.ActClassCode));
            mapper.Class<ActDatasourceDict>(c => c.Id(x => x.ActDatasourceId));
            mapper.Class<ActDict>(c => c.Id(x => x.ActCode));
            mapper.Class<ActSubclassDict>(c => c.Id(x => x.ActSubclassCode));
            mapper.Class<ActLinkDict>(c => c.Id(x => x.ActLinkCode));
            mapper.Class<ActIndex>(c => c.Id(x => x.ActId));
            mapper.Class<ActIndexTemp>(c => c.Id(x => x.SerialNo));
            mapper.Class<EmrTimelineDict>(c => c.Id(x => x.EmrTypeId));
            mapper.Class<TrailItems>(c => c.Id(x => x.ItemId));
            mapper.Class<Remind>(c => c.Id(x => x.RemindId));
            mapper.Class<MedicalWordRec>(c => c.Id(x => x.RecNo));
            mapper.Class<CancelSubmitMrRec>(c => c.Id(x => x.SerialNo));
            mapper.Class<AppUpdate>(c => c.Id(x => x.AppName));
            mapper.Class<DeptVsWard>(c => c.Id(x => x.DeptCode));
            mapper.Class<SpecimanDict>(c => c.Id(x => x.SpecimanCode));
            mapper.Class<CarePerformDeptDict>(c => c.Id(x => x.PerformDept));
            mapper.Class<ExamClassDict>(c => c.Id(x => x.ExamClassCode));
            mapper.Class<SketchClassIndex>(c => c.Id(x => x.SciUrid));
            // UpdateHistory is keyed by its UpdateTime value, column UPDATE_TIME.
            mapper.Class<UpdateHistory>(c => c.Id(x => x.UpdateTime));
            mapper.Class<ExamPerformDeptDict>(c => c.Id(x => x.PerformDept));
            mapper.Class<OperatingRoom>(c => c.Id(x => x.RoomNo));
            mapper.Class<StaffDict>(c => c.Id(x => x.EmpNo));
            mapper.Class<OperationItemData>(c => c.Id(x => x.SerialNo));
            // LabTestMaster and LabTestTemplateMaster are keyed here, while their item and result
            // tables use composite keys.
            mapper.Class<LabTestMaster>(c => c.Id(x => x.TestNo));
            mapper.Class<LabTestTemplateMaster>(c => c.Id(x => x.LabTestTemplateId));
            mapper.Class<LabSheetMaster>(c => c.Id(x => x.LabSheetId));
            // LabItemVsClass is keyed by ItemCode alone, so NHibernate treats rows with the same
            // item code as one entity.
            mapper.Class<LabItemVsClass>(c => c.Id(x => x.ItemCode));
            mapper.Class<LabReportItemDict>(c => c.Id(x => x.ItemCode));
            mapper.Class<BloodApply>(c => c.Id(x => x.ApplyNum));
            mapper.Class<BloodRec>(c => c.Id(x => x.BloodId));
            // OTHERS is a reserved word of the stand-in (MariaDB in Oracle mode), so its column is quoted.
            mapper.Class<BloodTransfusion>(c => c.Property(x => x.Others, p => p.Column("`OTHERS`")));

            // Compiles only the exported types that pass IsEntity. The loop after this sets each
            // HbmId's column from its name, so SerialNo becomes SERIAL_NO. Composite keys are not
            // HbmId and keep their columns, so QueryDoctorDrug's quoted YEAR_MONTH stays quoted.
            HbmMapping mapping = mapper.CompileMappingFor(typeof(Mappings).Assembly.GetExportedTypes().Where(IsEntity));
            // A single-column key is named by the convention too.
            foreach (HbmId id in mapping.RootClasses.Select(c => c.Item).OfType<HbmId>())
                id.column1 = ToDbName(id.name);
            // The named queries that the DAOs call: the database's stored procedures (db/procedures).
            mapping.Items1 = new object[]
            {
                NamedSql("cess_act_index_temp_order", "call cess_act_index_temp_order()"),
                NamedSql("set_client_id_proc", "call set_client_id_proc(:clientId)"),
                NamedSql("set_ihd_app_ctx", "call set_ihd_app_ctx(:appFilter, :computerSecretLevel)"),
            };
            // The result carries exactly the three named queries set just above, because assigning
            // Items1 drops whatever it held before. A caller runs them by name and binds clientId,
            // appFilter and computerSecretLevel as named parameters.
            return mapping;
        }

        /// <summary>
        /// Wraps one SQL string as a named native query. A session looks the query up by its name,
        /// and the text goes in as a one-element array.
        /// </summary>
        private static HbmSqlQuery NamedSql(string name, string sql)
        {
            return new HbmSqlQuery { name = name, Text = new[] { sql } };
        }
    }
}
