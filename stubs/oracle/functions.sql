-- Oracle stand-in: Oracle's functions that MariaDB lacks, as stored functions of the schema
-- (MariaDB in Oracle mode runs sysdate, nvl, decode, to_char, sequences and dual itself).
DELIMITER //

-- to_date(text, format): reads the text by Oracle's format elements (yyyy, yy, mm, dd, hh24,
-- hh, mi, ss). As in Oracle, the punctuation of the text need not match the format's, so
-- '2026/12/13 9:05:03' (what zh-CN writes) reads by 'yyyy-MM-dd hh24:mi:ss', and missing
-- trailing parts (a date without its time) read as zero.
CREATE OR REPLACE FUNCTION to_date(p_text VARCHAR2, p_format VARCHAR2) RETURN DATE
AS
  v_format VARCHAR2(100) := LOWER(p_format);
BEGIN
  v_format := REPLACE(v_format, 'yyyy', '%Y');
  v_format := REPLACE(v_format, 'yy', '%y');
  v_format := REPLACE(v_format, 'hh24', '%H');
  v_format := REPLACE(v_format, 'hh', '%H');
  v_format := REPLACE(v_format, 'mm', '%m');
  v_format := REPLACE(v_format, 'dd', '%d');
  v_format := REPLACE(v_format, 'mi', '%i');
  v_format := REPLACE(v_format, 'ss', '%s');
  RETURN STR_TO_DATE(TRIM(REGEXP_REPLACE(p_text, '[^0-9A-Za-z]+', ' ')),
                     TRIM(REGEXP_REPLACE(v_format, '[^%0-9A-Za-z]+', ' ')));
END;
//

-- trunc(x): a date's midnight, or a number without its fraction. One function serves both, as
-- MariaDB has no overloading: the value comes as text and goes back as text, which MariaDB
-- compares with a date as a date and reads as a number where one is wanted.
CREATE OR REPLACE FUNCTION trunc(p_value VARCHAR2) RETURN VARCHAR2
AS
BEGIN
  IF p_value IS NULL THEN
    RETURN NULL;
  ELSIF p_value REGEXP '^[0-9]{4}-[0-9]{2}-[0-9]{2}' THEN
    RETURN CONCAT(LEFT(p_value, 10), ' 00:00:00');
  END IF;
  RETURN TRUNCATE(p_value, 0);
END;
//

-- months_between(d1, d2): whole months when both days are the same day of the month or both the
-- last of their months; else the rest in days (with the time) over a 31-day month, as Oracle.
CREATE OR REPLACE FUNCTION months_between(p_date1 DATE, p_date2 DATE) RETURN NUMBER
AS
  v_months NUMBER := (YEAR(p_date1) - YEAR(p_date2)) * 12 + MONTH(p_date1) - MONTH(p_date2);
BEGIN
  IF p_date1 IS NULL OR p_date2 IS NULL THEN
    RETURN NULL;
  ELSIF DAY(p_date1) = DAY(p_date2) OR (DATE(p_date1) = LAST_DAY(p_date1) AND DATE(p_date2) = LAST_DAY(p_date2)) THEN
    RETURN v_months;
  END IF;
  RETURN v_months + (DAY(p_date1) - DAY(p_date2)
                     + (TIME_TO_SEC(p_date1) - TIME_TO_SEC(p_date2)) / 86400) / 31;
END;
//

-- to_number(text): the number that the text shows.
CREATE OR REPLACE FUNCTION to_number(p_text VARCHAR2) RETURN DOUBLE
AS
BEGIN
  RETURN p_text + 0;
END;
//

-- ora_to_char(value, format): Oracle's to_char, to which OracleSql sends to_char. A number by a
-- format of 0 and 9 digits (FM drops the padding): 'FM0009' writes 5 as 0005; 'D' is the day of the
-- week with Sunday 1; no format gives the value's text; else MariaDB's to_char of a date.
CREATE OR REPLACE FUNCTION ora_to_char(p_value VARCHAR2, p_format VARCHAR2) RETURN VARCHAR2
AS
  v_digits VARCHAR2(40) := REGEXP_REPLACE(UPPER(p_format), '^FM', '');
BEGIN
  IF p_value IS NULL OR p_format IS NULL THEN
    RETURN p_value;
  ELSIF v_digits REGEXP '^[09]+$' THEN
    IF INSTR(v_digits, '0') = 0 OR LENGTH(p_value) >= LENGTH(v_digits) - INSTR(v_digits, '0') + 1 THEN
      RETURN p_value;
    END IF;
    RETURN LPAD(p_value, LENGTH(v_digits) - INSTR(v_digits, '0') + 1, '0');
  ELSIF UPPER(p_format) = 'D' THEN
    RETURN DAYOFWEEK(p_value);
  END IF;
  RETURN TO_CHAR(p_value, p_format);
END;
//

DELIMITER ;
