-- [dbo]: where the console finds the hosts of this machine. The seed station is named by its host, localhost
-- (its gateway is addressed on the bus, its sound block by remoting, by the station's name). The recording file
-- server: RecordingAccess gives its host:port (HTTP: RecordingAccessSsl 0), RecordingFolder the folder it serves.
SET sql_mode = 'MSSQL';
USE dbo;

UPDATE [Station] SET [Name] = 'localhost' WHERE [Id] = '5a1d0a9e-0000-4000-8000-000000000001';
DELETE FROM [Constants] WHERE [Key] IN ('RecordingAccess', 'RecordingAccessSsl', 'RecordingFolder');
INSERT INTO [Constants] ([Key], [Value]) VALUES ('RecordingAccess', 'localhost:8180'), ('RecordingAccessSsl', '0'),
  ('RecordingFolder', '/tmp/recordings');
