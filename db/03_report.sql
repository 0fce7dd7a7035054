-- [report]: the report server connections and score colours that ReportsBrowserPlugin.ReportsDalc reads and writes.
SET sql_mode = 'MSSQL';
CREATE DATABASE IF NOT EXISTS [report] CHARACTER SET utf8mb4;
USE report;

CREATE OR REPLACE TABLE [Report] (
  [ReportId] char(36) NOT NULL PRIMARY KEY,
  [GroupEnumDescriptorId] char(36) NOT NULL,
  [ServerName] nvarchar(256) NOT NULL,
  [ServerInstanceName] nvarchar(256) NULL,
  [ServerPort] int NOT NULL,
  [ProjectName] nvarchar(256) NOT NULL,
  [ReportName] nvarchar(256) NOT NULL,
  [Name] nvarchar(256) NOT NULL,
  [UserName] nvarchar(256) NOT NULL,
  [Password] nvarchar(256) NOT NULL,
  [Parameters] text NULL
);

CREATE OR REPLACE TABLE [ScoreCardColor] (
  [ScoreCardColorId] char(36) NOT NULL PRIMARY KEY,
  [CategoryName] nvarchar(256) NOT NULL,
  [CategoryMin] int NOT NULL,
  [CategoryMax] int NOT NULL,
  [CategoryColor] nvarchar(64) NOT NULL
);

DELIMITER //
-- Every report with the value of its group; the names are stored in one language.
CREATE OR REPLACE PROCEDURE [uspReports](IN [Language] nvarchar(8))
BEGIN
  SELECT R.*, ED.[Value] AS [GroupEnumDescriptorValue]
  FROM [report].[Report] R INNER JOIN [dbo].[EnumDescriptor] ED ON ED.[EnumDescriptorID] = R.[GroupEnumDescriptorId]
  ORDER BY R.[Name];
END //
DELIMITER ;
