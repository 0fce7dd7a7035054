-- [VIP]: VIP clients and their phones (Dalc.VIP.VIPDALC), the search pattern length and the list version.
SET sql_mode = 'MSSQL';
CREATE DATABASE IF NOT EXISTS [VIP] CHARACTER SET utf8mb4;
USE VIP;

CREATE OR REPLACE TABLE [VIP] (
  [VIPID] char(36) NOT NULL PRIMARY KEY,
  [Name] nvarchar(256) NOT NULL,
  [Company] nvarchar(256) NULL,
  [Position] nvarchar(256) NULL,
  [Comments] text NULL,
  [IsActual] bit NOT NULL DEFAULT 1
);

CREATE OR REPLACE TABLE [VIPPhone] (
  [VIPPhoneID] bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [VIPID] char(36) NOT NULL,
  [Number] nvarchar(64) NOT NULL,
  [Description] nvarchar(256) NULL,
  KEY ([VIPID])
);

-- One row: how many trailing digits a phone lookup compares, and the version of the list, raised on each change.
CREATE OR REPLACE TABLE [VIPSettings] (
  [PatternLength] int NOT NULL,
  [Version] bigint NOT NULL
);
INSERT INTO [VIPSettings] ([PatternLength], [Version]) VALUES (10, 0);
