-- Columns in the order that IHDInHosPrescListDAO reads a prescription's columns by position.
CREATE TABLE DOCT_DRUG_PRESC_MASTER (
  DISPENSARY         VARCHAR2(8),
  MEMO               VARCHAR2(100),
  ORDER_NO           VARCHAR2(20),
  PATIENT_ID         VARCHAR2(10),
  PRESC_ATTR         VARCHAR2(10),
  PRESC_DATE         DATE,
  PRESC_NO           VARCHAR2(20) NOT NULL PRIMARY KEY,
  PRESC_SOURCE       NUMBER(1),
  PRESC_TYPE         NUMBER(1),
  PRESCRIBED_BY_DEPT VARCHAR2(8),
  PRESCRIBED_BY_DOCT VARCHAR2(20),
  REPETITION         NUMBER(2),
  STATUS             VARCHAR2(1),
  VISIT_ID           NUMBER(2)
);
