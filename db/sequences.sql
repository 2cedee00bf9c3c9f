-- The sequences that the code reads with X_SEQ.nextval, one a line.
CREATE SEQUENCE EXAM_ITEM_DATA_SERIAL_SEQ;
CREATE SEQUENCE MEDIA_ARCHIVE_SEQ;
