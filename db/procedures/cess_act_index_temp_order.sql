-- cess_act_index_temp_order: processes the act-index entries that wait in ACT_INDEX_TEMP (where
-- order_oper_pkg_new.insert_act_index_temp and ActIndexTempRules put them) into the event index
-- ACT_INDEX (HDDBUserAgentProceduresDAO.ProcessActIndexTempOrder, by the named query of that name).
-- Read from its name, the columns that the two tables share and ACT_INDEX_ACT_ID_SEQ: each entry
-- becomes an act, in SERIAL_NO order, with an ACT_ID drawn from that sequence, and is taken out of
-- ACT_INDEX_TEMP. The call's count is the number of entries processed: MariaDB's CALL reports the
-- rows of all its statements together, but not those of triggers, so the acts are written by the
-- trigger below while the procedure's delete (and no other delete) takes the entries out.
DELIMITER //
CREATE OR REPLACE TRIGGER ACT_INDEX_TEMP_PROCESSED BEFORE DELETE ON ACT_INDEX_TEMP FOR EACH ROW
BEGIN
  IF @act_index_temp_processing = 1 THEN
    INSERT INTO ACT_INDEX (ACT_ID, ACT_CLASS_CODE, ACT_SUBCLASS_CODE, ACT_CODE, ACT_DEPICT, ACT_TIME,
        ACT_END_TIME, ACT_RECORD_TIME, ACT_LAST_MODIFY_TIME, SUBJECT_ID, SUBJECT, OBJECT_ID, OBJECT,
        ACT_LOCATION, INDEX1, INDEX2, INDEX3, VISIT_DATE, VISIT_ID, ACT_STATUS_CODE, ACT_STATUS_DEPICT,
        ACT_TITLE, ACT_KEYWORD)
    VALUES (NEXTVAL(ACT_INDEX_ACT_ID_SEQ), :OLD.ACT_CLASS_CODE, :OLD.ACT_SUBCLASS_CODE, :OLD.ACT_CODE,
        :OLD.ACT_DEPICT, :OLD.ACT_TIME, :OLD.ACT_END_TIME, :OLD.ACT_RECORD_TIME, :OLD.ACT_LAST_MODIFY_TIME,
        :OLD.SUBJECT_ID, :OLD.SUBJECT, :OLD.OBJECT_ID, :OLD.OBJECT, :OLD.ACT_LOCATION, :OLD.INDEX1,
        :OLD.INDEX2, :OLD.INDEX3, :OLD.VISIT_DATE, :OLD.VISIT_ID, :OLD.ACT_STATUS_CODE,
        :OLD.ACT_STATUS_DEPICT, :OLD.ACT_TITLE, :OLD.ACT_KEYWORD);
  END IF;
END;
//
CREATE OR REPLACE PROCEDURE cess_act_index_temp_order
AS
BEGIN
  SET @act_index_temp_processing = 1;
  DELETE FROM ACT_INDEX_TEMP ORDER BY SERIAL_NO;
  SET @act_index_temp_processing = NULL;
EXCEPTION
  WHEN OTHERS THEN
    SET @act_index_temp_processing = NULL;
    RESIGNAL;
END;
//
DELIMITER ;
