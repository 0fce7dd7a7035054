-- The server's job scheduler (SQL Server Agent there, the event scheduler here) runs: the main window checks it once
-- after its start (StationDALC.IsJobServerRegistered) and reports an error when it does not.
SET GLOBAL event_scheduler = ON;
