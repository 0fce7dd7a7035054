-- [dbo]: constants, enum descriptors, the event log, and the SQL Server catalog views the given SQL reads.
SET sql_mode = 'MSSQL';
USE dbo;

CREATE OR REPLACE TABLE [Constants] (
  [Key] nvarchar(128) NOT NULL PRIMARY KEY,
  [Value] nvarchar(4000) NULL
);
-- The schema version this create script makes (DBToolsNew.DALC.GetVersionFromCreateDatabase expects it).
INSERT INTO [Constants] ([Key], [Value]) VALUES ('SchemaVersion', '5');
-- First day of the week as a DayOfWeek number (1 = Monday), which the schedules and statistics parse.
INSERT INTO [Constants] ([Key], [Value]) VALUES ('FirstDayWeek', '1');

CREATE OR REPLACE TABLE [EnumDescriptor] (
  [EnumDescriptorID] char(36) NOT NULL PRIMARY KEY,
  [EnumName] nvarchar(128) NOT NULL,
  [Name] nvarchar(128) NOT NULL,
  [Value] bigint NOT NULL,
  UNIQUE KEY ([EnumName], [Value])
);
INSERT INTO [EnumDescriptor] ([EnumDescriptorID], [EnumName], [Name], [Value]) VALUES
  (UUID(), 'ReportGroup', 'Dashboards', 0),
  (UUID(), 'ReportGroup', 'Calls', 1),
  (UUID(), 'ReportGroup', 'Rights', 2),
  (UUID(), 'ReportGroup', 'QM', 3),
  (UUID(), 'ReportGroup', 'ScoreCards', 4),
  (UUID(), 'ReportGroup', 'Users', 5);

-- Event log rows written by DBLoggerLib.DBLogger.
CREATE OR REPLACE TABLE [EventLog] (
  [EventLogID] bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [EventTime] datetime(3) NOT NULL,
  [Module] int NULL,
  [EventType] int NOT NULL,
  [MessageID] int NULL,
  [UserName] nvarchar(256) NULL,
  [Computer] nvarchar(256) NULL,
  [CallID] bigint NULL,
  [ObjectID] char(36) NULL,
  [Parameters] text NULL,
  KEY ([EventTime])
);

-- SQL Server's server configuration, as ConstantsDalc.IsCLREnabled asks it.
CREATE DATABASE IF NOT EXISTS [sys];
CREATE TABLE IF NOT EXISTS [sys].[configurations] (
  [name] nvarchar(35) NOT NULL PRIMARY KEY,
  [value_in_use] int NOT NULL
);
REPLACE INTO [sys].[configurations] ([name], [value_in_use]) VALUES ('clr enabled', 1);

-- dbo.sysobjects / dbo.syscolumns over the tables and views of every schema database.
CREATE OR REPLACE VIEW [sysobjects] AS
  SELECT CRC32(CONCAT(t.TABLE_SCHEMA, '.', t.TABLE_NAME)) AS [id], t.TABLE_NAME AS [name],
         CASE t.TABLE_TYPE WHEN 'VIEW' THEN 'V' ELSE 'U' END AS [xtype], t.TABLE_SCHEMA AS [schema_name]
  FROM information_schema.TABLES t
  WHERE t.TABLE_SCHEMA NOT IN ('mysql', 'information_schema', 'performance_schema', 'sys', 'setup');

CREATE OR REPLACE VIEW [syscolumns] AS
  SELECT CRC32(CONCAT(c.TABLE_SCHEMA, '.', c.TABLE_NAME)) AS [id], c.COLUMN_NAME AS [name],
         c.ORDINAL_POSITION AS [colid]
  FROM information_schema.COLUMNS c
  WHERE c.TABLE_SCHEMA NOT IN ('mysql', 'information_schema', 'performance_schema', 'sys', 'setup');
