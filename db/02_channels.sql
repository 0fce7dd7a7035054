-- [dbo]: stations, their sources and the operators, and the procedures ChannelManager.ChannelsDalc calls.
-- Each procedure returns one result set per entity, read from the table of the entity's name.
SET sql_mode = 'MSSQL';
USE dbo;

CREATE OR REPLACE TABLE [Station] (
  [Id] char(36) NOT NULL PRIMARY KEY,
  [Name] nvarchar(256) NOT NULL,
  [Address] nvarchar(256) NULL,
  [IsDeleted] boolean NOT NULL DEFAULT 0,
  [InstalledModules] int NOT NULL DEFAULT 0,
  [RaidInstalled] bit NOT NULL DEFAULT 0
);
CREATE OR REPLACE VIEW [stations] AS SELECT * FROM [Station];

CREATE OR REPLACE TABLE [Folder] (
  [Id] char(36) NOT NULL PRIMARY KEY,
  [StationId] char(36) NOT NULL,
  [Name] nvarchar(256) NOT NULL
);

CREATE OR REPLACE TABLE [GWSource] (
  [Id] char(36) NOT NULL PRIMARY KEY,
  [StationId] char(36) NOT NULL,
  [Name] nvarchar(256) NOT NULL,
  [Address] nvarchar(256) NULL
);

-- Sound-block (radio) and IP sources.
CREATE OR REPLACE TABLE [SourceSB] (
  [Id] char(36) NOT NULL PRIMARY KEY,
  [GWSourceId] char(36) NULL,
  [StationId] char(36) NOT NULL,
  [FolderId] char(36) NULL,
  [Name] nvarchar(256) NOT NULL,
  [Address] nvarchar(256) NULL,
  [ChannelId] int NULL,
  [IsDeleted] boolean NOT NULL DEFAULT 0
);
CREATE OR REPLACE TABLE [SourceIP] LIKE [SourceSB];

CREATE OR REPLACE TABLE [Phone] (
  [Id] char(36) NOT NULL PRIMARY KEY,
  [Address] nvarchar(256) NOT NULL
);
CREATE OR REPLACE TABLE [Group] (
  [Id] char(36) NOT NULL PRIMARY KEY,
  [Name] nvarchar(256) NOT NULL
);
CREATE OR REPLACE TABLE [Operator] (
  [Id] char(36) NOT NULL PRIMARY KEY,
  [Name] nvarchar(256) NOT NULL,
  [PhoneId] char(36) NULL,
  [IsDeleted] boolean NOT NULL DEFAULT 0
);
CREATE OR REPLACE TABLE [OperatorGroup] (
  [Id] char(36) NOT NULL PRIMARY KEY,
  [OperatorId] char(36) NOT NULL,
  [GroupId] char(36) NOT NULL
);

-- This machine as the one station, with one source of each kind, and one operator.
INSERT INTO [Station] VALUES ('5a1d0a9e-0000-4000-8000-000000000001', 'Local station', 'localhost', 0, 17, 0);
INSERT INTO [Folder] VALUES ('5a1d0a9e-0000-4000-8000-000000000002', '5a1d0a9e-0000-4000-8000-000000000001', 'Channels');
INSERT INTO [GWSource] VALUES ('5a1d0a9e-0000-4000-8000-000000000003', '5a1d0a9e-0000-4000-8000-000000000001', 'Gateway', 'localhost');
INSERT INTO [SourceSB] VALUES ('5a1d0a9e-0000-4000-8000-000000000004', '5a1d0a9e-0000-4000-8000-000000000003',
  '5a1d0a9e-0000-4000-8000-000000000001', '5a1d0a9e-0000-4000-8000-000000000002', 'Radio 1', '1', 1, 0);
INSERT INTO [SourceIP] VALUES ('5a1d0a9e-0000-4000-8000-000000000005', '5a1d0a9e-0000-4000-8000-000000000003',
  '5a1d0a9e-0000-4000-8000-000000000001', '5a1d0a9e-0000-4000-8000-000000000002', 'Phone 100', '100', 2, 0);
INSERT INTO [Phone] VALUES ('5a1d0a9e-0000-4000-8000-000000000006', '100');
INSERT INTO [Group] VALUES ('5a1d0a9e-0000-4000-8000-000000000007', 'Operators');
INSERT INTO [Operator] VALUES ('5a1d0a9e-0000-4000-8000-000000000008', 'Operator 1', '5a1d0a9e-0000-4000-8000-000000000006', 0);
INSERT INTO [OperatorGroup] VALUES ('5a1d0a9e-0000-4000-8000-000000000009', '5a1d0a9e-0000-4000-8000-000000000008', '5a1d0a9e-0000-4000-8000-000000000007');

DELIMITER //
CREATE OR REPLACE PROCEDURE [GetStationsModel]()
BEGIN
  SELECT * FROM [Station] WHERE [IsDeleted] = 0;
  SELECT * FROM [Folder];
  SELECT * FROM [GWSource];
  SELECT * FROM [SourceSB] WHERE [IsDeleted] = 0;
  SELECT * FROM [SourceIP] WHERE [IsDeleted] = 0;
END //

CREATE OR REPLACE PROCEDURE [GetOperatorsModel](IN [OnlyActual] boolean)
BEGIN
  SELECT * FROM [Operator] WHERE [OnlyActual] = 0 OR [IsDeleted] = 0;
  SELECT * FROM [OperatorGroup];
  SELECT * FROM [Group];
  SELECT * FROM [Phone];
END //

CREATE OR REPLACE PROCEDURE [GetStationSources](IN [stationId] char(36))
BEGIN
  SELECT * FROM [SourceSB] WHERE [SourceSB].[StationId] = [stationId] AND [IsDeleted] = 0;
  SELECT * FROM [SourceIP] WHERE [SourceIP].[StationId] = [stationId] AND [IsDeleted] = 0;
END //
DELIMITER ;
