-- [dbo]: the message bus connection as Program reads it (Dalc.BusDalc): a plain string starting with the protocol
-- prefix (setting BusConnectionProtocolNameStart), so it is not taken as protected; it points at this machine.
SET sql_mode = 'MSSQL';
USE dbo;

INSERT INTO [Constants] ([Key], [Value]) VALUES ('BusConnectionString', 'amqp://localhost');
