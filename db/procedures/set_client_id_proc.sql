-- set_client_id_proc(clientId): sets the client id of the session (the ClientId of the package
-- EMODBAdvanceOption, HDDBUserAgentProceduresRule.ChangeClientId). The session keeps it in the
-- variable @client_id.
DELIMITER //
CREATE OR REPLACE PROCEDURE set_client_id_proc(p_client_id VARCHAR2)
AS
BEGIN
  SET @client_id = p_client_id;
END;
//
DELIMITER ;
