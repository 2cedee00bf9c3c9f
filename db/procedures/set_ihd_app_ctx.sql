-- set_ihd_app_ctx(appFilter, computerSecretLevel): sets the application context of the session
-- (MyAppContext of the package EMODBAdvanceOption, HDDBUserAgentProceduresRule.SetMyAppContext):
-- the application's filter and the computer's secret level, kept in @app_filter and
-- @computer_secret_level.
DELIMITER //
CREATE OR REPLACE PROCEDURE set_ihd_app_ctx(p_app_filter VARCHAR2, p_computer_secret_level VARCHAR2)
AS
BEGIN
  SET @app_filter = p_app_filter;
  SET @computer_secret_level = p_computer_secret_level;
END;
//
DELIMITER ;
