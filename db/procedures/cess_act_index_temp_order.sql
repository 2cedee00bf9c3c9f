-- cess_act_index_temp_order: processes the orders waiting in the event index's temporary entries
-- (HDDBUserAgentProceduresDAO.ProcessActIndexTempOrder, by the named query of that name). Nothing
-- in the code tells what it computes; the call succeeds and changes nothing.
DELIMITER //
CREATE OR REPLACE PROCEDURE cess_act_index_temp_order
AS
BEGIN
  NULL;
END;
//
DELIMITER ;
