-- The sequences that the code reads with X_SEQ.nextval, one a line.
CREATE SEQUENCE FOLLOWUP_VISIT_PLAN_NO_SEQ;
