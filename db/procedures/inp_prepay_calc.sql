-- inp_prepay_calc: 计算病人费用类别预交金差额 (IHDChargeInfoDAO.GetPostageDue).
-- total_charges is the sum of the visit's charges (INP_BILL_DETAIL); self_charges is what the
-- patient pays of it, the whole of it, as nothing here splits a charge type's cover off;
-- prepay_costs is the balance: the patient's prepayments that are not voided (PREPAYMENT_RCPT,
-- TRANSACT_TYPE other than 作废) less self_charges. continue_operation_flag is 1 (continue) while
-- the balance is not negative, else 0 (prompt).
DELIMITER //
CREATE OR REPLACE PROCEDURE inp_prepay_calc(
  patient                 IN  VARCHAR2,
  visit                   IN  NUMBER,
  charge_type             IN  VARCHAR2,
  prepay_costs            OUT NUMBER,
  total_charges           OUT NUMBER,
  self_charges            OUT NUMBER,
  continue_operation_flag OUT NUMBER)
AS
  v_prepaid NUMBER;
BEGIN
  SELECT NVL(SUM(CHARGES), 0) INTO total_charges FROM INP_BILL_DETAIL
   WHERE PATIENT_ID = patient AND VISIT_ID = visit;
  self_charges := total_charges;
  SELECT NVL(SUM(AMOUNT), 0) INTO v_prepaid FROM PREPAYMENT_RCPT
   WHERE PATIENT_ID = patient AND TRANSACT_TYPE <> '作废';
  prepay_costs := v_prepaid - self_charges;
  IF prepay_costs < 0 THEN
    continue_operation_flag := 0;
  ELSE
    continue_operation_flag := 1;
  END IF;
END;
//
DELIMITER ;
