-- valdania.EXECUTE_ALL_NO_PROS: 历史数据迁移 (ActIndexDAO.ExecProc, ActIndexRules.ImportHistoryData):
-- brings one patient's history into the act index. The act that the code spells out is the
-- order (IHDOrderListRules finds an order's act by OBJECT_ID = patient, VISIT_ID, and
-- INDEX1 = ORDER_NO|ORDER_SUB_NO): each order of the patient that has no act yet becomes an act
-- of class 1 (医嘱) with an ACT_ID drawn from ACT_INDEX_ACT_ID_SEQ, its code, text, status, start,
-- stop and entry times. Orders already indexed are left alone, so a second run adds nothing.
CREATE DATABASE IF NOT EXISTS valdania;
DELIMITER //
CREATE OR REPLACE PROCEDURE valdania.EXECUTE_ALL_NO_PROS(PatientID IN VARCHAR2)
AS
BEGIN
  INSERT INTO {db}.ACT_INDEX (ACT_ID, ACT_CLASS_CODE, ACT_CODE, ACT_DEPICT, ACT_STATUS_CODE,
      ACT_TIME, ACT_END_TIME, ACT_RECORD_TIME, ACT_LAST_MODIFY_TIME, SUBJECT_ID, OBJECT_ID,
      VISIT_ID, INDEX1)
  SELECT NEXTVAL({db}.ACT_INDEX_ACT_ID_SEQ), '1', o.ORDER_CODE, o.ORDER_TEXT, o.ORDER_STATUS,
         o.START_DATE_TIME, o.STOP_DATE_TIME, o.ENTER_DATE_TIME, SYSDATE, o.DOCTOR, o.PATIENT_ID,
         o.VISIT_ID, o.ORDER_NO || '|' || o.ORDER_SUB_NO
    FROM {db}.ORDERS o
   WHERE o.PATIENT_ID = PatientID
     AND NOT EXISTS (SELECT 1 FROM {db}.ACT_INDEX a
                      WHERE a.ACT_CLASS_CODE = '1' AND a.OBJECT_ID = o.PATIENT_ID
                        AND a.VISIT_ID = o.VISIT_ID
                        AND a.INDEX1 = o.ORDER_NO || '|' || o.ORDER_SUB_NO)
   ORDER BY o.VISIT_ID, o.ORDER_NO, o.ORDER_SUB_NO;
END;
//
DELIMITER ;
