-- [DesktopLogger]: the desktop logger's applications and their groups, and the operators' work in application windows
-- (RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.OperatorUI.DesktopLoggerDataServiceDalc).
SET sql_mode = 'MSSQL';
CREATE DATABASE IF NOT EXISTS [DesktopLogger] CHARACTER SET utf8mb4;
USE DesktopLogger;

-- GroupColor is the colour's ARGB value.
CREATE OR REPLACE TABLE [ApplicationGroup] (
  [ApplicationGroupId] int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Name] nvarchar(256) NOT NULL,
  [Description] nvarchar(1024) NULL,
  [GroupColor] int NOT NULL
);
CREATE OR REPLACE TABLE [Application] (
  [ApplicationId] int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Name] nvarchar(256) NOT NULL,
  [ProcessFileName] nvarchar(256) NULL,
  [ApplicationGroupId] int NULL
);
-- One stay of an operator in an application's window (Duration in ms), with the call it fell in (NULL outside calls)
-- and what the operator did there.
CREATE OR REPLACE TABLE [WindowEvent] (
  [WindowEventId] bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [OperatorName] nvarchar(256) NOT NULL,
  [CallID] char(36) NULL,
  [ApplicationId] int NOT NULL,
  [Timestamp] datetime(3) NOT NULL,
  [Duration] int NOT NULL,
  [CopyPasteCount] int NOT NULL DEFAULT 0,
  [HotKeysCount] int NOT NULL DEFAULT 0,
  [MouseWheelCount] int NOT NULL DEFAULT 0,
  KEY ([CallID]),
  KEY ([OperatorName], [Timestamp])
);
