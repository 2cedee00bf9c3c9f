-- order_oper_pkg_new.insert_act_index_temp: 把多条活动索引关系表插入数据库 (ActIndexTempDAO.ExecProc,
-- ActIndexTempRules.InsertActIndexTemp1). Each parameter holds one column of the rows, each value
-- followed by '&' (a row with no value leaves its slot empty, which is stored as null). Every row
-- becomes an ACT_INDEX_TEMP row whose SERIAL_NO is drawn from ACT_INDEX_TEMP_SEQ; dates come in
-- as the client's DateTime text and are read by to_date. The count of rows inserted is the
-- statement's affected-row count.
CREATE DATABASE IF NOT EXISTS order_oper_pkg_new;
DELIMITER //
CREATE OR REPLACE PROCEDURE order_oper_pkg_new.insert_act_index_temp(
  ACT_CLASS_CODE       IN CLOB,
  ACT_SUBCLASS_CODE    IN CLOB,
  ACT_CODE             IN CLOB,
  ACT_DEPICT           IN CLOB,
  ACT_TIME             IN CLOB,
  ACT_RECORD_TIME      IN CLOB,
  ACT_LAST_MODIFY_TIME IN CLOB,
  SUBJECT_ID           IN CLOB,
  SUBJECT              IN CLOB,
  OBJECT_ID            IN CLOB,
  OBJECT               IN CLOB,
  ACT_LOCATION         IN CLOB,
  INDEX1               IN CLOB,
  INDEX2               IN CLOB,
  INDEX3               IN CLOB,
  VISIT_DATE           IN CLOB,
  VISIT_ID             IN CLOB,
  ACT_STATUS_CODE      IN CLOB,
  ACT_STATUS_DEPICT    IN CLOB,
  ACT_TITLE            IN CLOB,
  ACT_KEYWORD          IN CLOB,
  ACT_END_TIME         IN CLOB,
  OPERATOR_ID          IN CLOB,
  ACT_CLIENT_ID        IN CLOB,
  QRY_INDEX1           IN CLOB,
  QRY_INDEX2           IN CLOB,
  QRY_INDEX3           IN CLOB)
AS
  v_rows NUMBER;
BEGIN
  -- As many rows as ACT_CLASS_CODE holds separators.
  v_rows := LENGTH(NVL(ACT_CLASS_CODE, '')) - LENGTH(REPLACE(NVL(ACT_CLASS_CODE, ''), '&', ''));
  INSERT INTO {db}.ACT_INDEX_TEMP (SERIAL_NO, ACT_CLASS_CODE, ACT_SUBCLASS_CODE, ACT_CODE, ACT_DEPICT,
      ACT_TIME, ACT_RECORD_TIME, ACT_LAST_MODIFY_TIME, SUBJECT_ID, SUBJECT, OBJECT_ID, OBJECT,
      ACT_LOCATION, INDEX1, INDEX2, INDEX3, VISIT_DATE, VISIT_ID, ACT_STATUS_CODE, ACT_STATUS_DEPICT,
      ACT_TITLE, ACT_KEYWORD, ACT_END_TIME, OPERATOR_ID, ACT_CLIENT_ID, QRY_INDEX1, QRY_INDEX2, QRY_INDEX3)
  SELECT NEXTVAL({db}.ACT_INDEX_TEMP_SEQ),
         NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(ACT_CLASS_CODE, '&', n.i), '&', -1), ''),
         NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(ACT_SUBCLASS_CODE, '&', n.i), '&', -1), ''),
         NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(ACT_CODE, '&', n.i), '&', -1), ''),
         NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(ACT_DEPICT, '&', n.i), '&', -1), ''),
         {db}.to_date(NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(ACT_TIME, '&', n.i), '&', -1), ''), 'yyyy-MM-dd hh24:mi:ss'),
         {db}.to_date(NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(ACT_RECORD_TIME, '&', n.i), '&', -1), ''), 'yyyy-MM-dd hh24:mi:ss'),
         {db}.to_date(NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(ACT_LAST_MODIFY_TIME, '&', n.i), '&', -1), ''), 'yyyy-MM-dd hh24:mi:ss'),
         NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(SUBJECT_ID, '&', n.i), '&', -1), ''),
         NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(SUBJECT, '&', n.i), '&', -1), ''),
         NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(OBJECT_ID, '&', n.i), '&', -1), ''),
         NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(OBJECT, '&', n.i), '&', -1), ''),
         NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(ACT_LOCATION, '&', n.i), '&', -1), ''),
         NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(INDEX1, '&', n.i), '&', -1), ''),
         NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(INDEX2, '&', n.i), '&', -1), ''),
         NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(INDEX3, '&', n.i), '&', -1), ''),
         {db}.to_date(NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(VISIT_DATE, '&', n.i), '&', -1), ''), 'yyyy-MM-dd hh24:mi:ss'),
         NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(VISIT_ID, '&', n.i), '&', -1), ''),
         NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(ACT_STATUS_CODE, '&', n.i), '&', -1), ''),
         NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(ACT_STATUS_DEPICT, '&', n.i), '&', -1), ''),
         NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(ACT_TITLE, '&', n.i), '&', -1), ''),
         NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(ACT_KEYWORD, '&', n.i), '&', -1), ''),
         {db}.to_date(NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(ACT_END_TIME, '&', n.i), '&', -1), ''), 'yyyy-MM-dd hh24:mi:ss'),
         NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(OPERATOR_ID, '&', n.i), '&', -1), ''),
         NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(ACT_CLIENT_ID, '&', n.i), '&', -1), ''),
         NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(QRY_INDEX1, '&', n.i), '&', -1), ''),
         NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(QRY_INDEX2, '&', n.i), '&', -1), ''),
         NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(QRY_INDEX3, '&', n.i), '&', -1), '')
    FROM (WITH RECURSIVE rowno (i) AS (SELECT 1 FROM dual UNION ALL SELECT i + 1 FROM rowno WHERE i < v_rows)
          SELECT i FROM rowno WHERE i <= v_rows) n
   ORDER BY n.i;
END;
//
DELIMITER ;
