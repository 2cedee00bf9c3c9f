-- CALC_CHARGE_PRICE_PROC: 根据新项目取得项目时点价格 (IHDChargeInfoDAO.CalcChargePrice).
-- The item's current price (CUR_PRICES) is its costs: the standard price, or the preferential
-- (CHARGE_PRICE_INDICATOR 1) or foreigner's price (2) as the charge type's CHARGE_TYPE_DICT row
-- says. Its charges are the costs times the charge type's price coefficient (CHARGE_PRICE_SCHEDULE,
-- numerator over denominator; 1 when the charge type has none). m_success is 1 when the item has a
-- current price, else 0 with zero costs and charges.
DELIMITER //
CREATE OR REPLACE PROCEDURE CALC_CHARGE_PRICE_PROC(
  m_charge_type      IN  VARCHAR2,
  m_charge_item_class IN VARCHAR2,
  m_charge_item_code IN  VARCHAR2,
  m_charge_item_spec IN  VARCHAR2,
  m_charge_item_unit IN  VARCHAR2,
  m_costs            OUT NUMBER,
  m_charges          OUT NUMBER,
  m_success          OUT NUMBER)
AS
  v_indicator   NUMBER;
  v_numerator   NUMBER;
  v_denominator NUMBER;
  v_found       NUMBER;
BEGIN
  m_costs := 0;
  m_charges := 0;
  m_success := 0;
  SELECT COUNT(*) INTO v_found FROM CUR_PRICES
   WHERE ITEM_CLASS = m_charge_item_class AND ITEM_CODE = m_charge_item_code
     AND ITEM_SPEC = m_charge_item_spec AND UNITS = m_charge_item_unit;
  IF v_found = 0 THEN
    RETURN;
  END IF;

  SELECT MAX(CHARGE_PRICE_INDICATOR) INTO v_indicator FROM CHARGE_TYPE_DICT
   WHERE CHARGE_TYPE_NAME = m_charge_type;
  SELECT DECODE(NVL(v_indicator, 0), 1, NVL(PREFER_PRICE, PRICE), 2, NVL(FOREIGNER_PRICE, PRICE), PRICE)
    INTO m_costs FROM CUR_PRICES
   WHERE ITEM_CLASS = m_charge_item_class AND ITEM_CODE = m_charge_item_code
     AND ITEM_SPEC = m_charge_item_spec AND UNITS = m_charge_item_unit;

  SELECT MAX(PRICE_COEFF_NUMERATOR), MAX(PRICE_COEFF_DENOMINATOR) INTO v_numerator, v_denominator
    FROM CHARGE_PRICE_SCHEDULE WHERE CHARGE_TYPE = m_charge_type;
  IF v_numerator IS NULL OR NVL(v_denominator, 0) = 0 THEN
    m_charges := m_costs;
  ELSE
    m_charges := ROUND(m_costs * v_numerator / v_denominator, 2);
  END IF;
  m_success := 1;
END;
//
DELIMITER ;
