-- The sequences that the code reads with X_SEQ.nextval, one a line.
CREATE SEQUENCE VISIT_NO;
