CREATE DATABASE IF NOT EXISTS order_oper_pkg_new;

-- order_oper_pkg_new.insert_orders_costs: inserts a batch of order cost items (ORDERS_COSTS),
-- as ordersCostsRules.InsertOrderCosts1 sends them: one parameter a column, each holding the
-- items' values in order, every value followed by '&' ("P1&P2&"); an empty value is null.
DELIMITER //
CREATE OR REPLACE PROCEDURE order_oper_pkg_new.insert_orders_costs(
  PATIENT_ID_STR   IN VARCHAR2,
  VISIT_ID_STR     IN VARCHAR2,
  ORDER_NO_STR     IN VARCHAR2,
  ORDER_SUB_NO_STR IN VARCHAR2,
  ITEM_NO_STR      IN VARCHAR2,
  ITEM_CLASS_STR   IN VARCHAR2,
  ITEM_NAME_STR    IN VARCHAR2,
  ITEM_CODE_STR    IN VARCHAR2,
  ITEM_SPEC_STR    IN VARCHAR2,
  UNITS_STR        IN VARCHAR2,
  AMOUNT_STR       IN VARCHAR2,
  TOTAL_AMOUNT_STR IN VARCHAR2,
  COSTS_STR        IN VARCHAR2)
AS
  -- the number of items: one '&' closes each
  v_count NUMBER := NVL(LENGTH(PATIENT_ID_STR), 0) - NVL(LENGTH(REPLACE(PATIENT_ID_STR, '&', '')), 0);
BEGIN
  FOR i IN 1 .. v_count LOOP
    INSERT INTO {db}.ORDERS_COSTS (PATIENT_ID, VISIT_ID, ORDER_NO, ORDER_SUB_NO, ITEM_NO, ITEM_CLASS,
                                  ITEM_NAME, ITEM_CODE, ITEM_SPEC, UNITS, AMOUNT, TOTAL_AMOUNT, COSTS)
    VALUES (NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(PATIENT_ID_STR, '&', i), '&', -1), ''),
            NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(VISIT_ID_STR, '&', i), '&', -1), ''),
            NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(ORDER_NO_STR, '&', i), '&', -1), ''),
            NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(ORDER_SUB_NO_STR, '&', i), '&', -1), ''),
            NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(ITEM_NO_STR, '&', i), '&', -1), ''),
            NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(ITEM_CLASS_STR, '&', i), '&', -1), ''),
            NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(ITEM_NAME_STR, '&', i), '&', -1), ''),
            NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(ITEM_CODE_STR, '&', i), '&', -1), ''),
            NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(ITEM_SPEC_STR, '&', i), '&', -1), ''),
            NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(UNITS_STR, '&', i), '&', -1), ''),
            NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(AMOUNT_STR, '&', i), '&', -1), ''),
            NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(TOTAL_AMOUNT_STR, '&', i), '&', -1), ''),
            NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(COSTS_STR, '&', i), '&', -1), ''));
  END LOOP;
END;
//
DELIMITER ;
