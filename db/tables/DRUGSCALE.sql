-- DrugScale: the doctors' drug costs against their total costs, which the procedure that
-- IHDStaffListDAO.GetDoctorDrugScaleListByProcduce calls fills and the DAO reads by position.
CREATE TABLE DRUGSCALE (
  SERIAL_NO  NUMBER(10),
  DEPT_CODE  VARCHAR2(16),
  DEPT_NAME  VARCHAR2(40),
  DOCTOR     VARCHAR2(20),
  DRUG_COST  NUMBER(12,2),
  TOTAL_COST NUMBER(12,2)
);
