-- [Score]: score cards (Dalc.Score.ScoreDalc): catalogues, card templates with blocks and questions, filled cards,
-- supervisors' tasks. Deleted catalogue rows stay (IsActual/IsActive 0): saved cards refer to them.
SET sql_mode = 'MSSQL';
CREATE DATABASE IF NOT EXISTS [Score] CHARACTER SET utf8mb4;
USE Score;

CREATE OR REPLACE TABLE [ScoreType] (
  [ScoreTypeID] smallint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Name] nvarchar(256) NOT NULL,
  [IsActive] bit NOT NULL DEFAULT 1
);
CREATE OR REPLACE TABLE [BlockType] (
  [BlockTypeID] char(36) NOT NULL PRIMARY KEY,
  [Name] nvarchar(256) NOT NULL
);
CREATE OR REPLACE TABLE [BlockParameterType] (
  [BlockParameterTypeID] char(36) NOT NULL PRIMARY KEY,
  [Name] nvarchar(256) NOT NULL,
  [IsActual] bit NOT NULL DEFAULT 1
);
CREATE OR REPLACE TABLE [GlobalParameterType] (
  [GlobalParameterTypeID] char(36) NOT NULL PRIMARY KEY,
  [Name] nvarchar(256) NOT NULL,
  [IsActual] bit NOT NULL DEFAULT 1
);
CREATE OR REPLACE TABLE [GlobalParameter] (
  [GlobalParameterID] char(36) NOT NULL PRIMARY KEY,
  [GlobalParameterTypeID] char(36) NOT NULL,
  [IsActual] bit NOT NULL DEFAULT 1
);
CREATE OR REPLACE TABLE [GlobalParameterValue] (
  [GlobalParameterValueID] char(36) NOT NULL PRIMARY KEY,
  [GlobalParameterID] char(36) NOT NULL,
  [Value] nvarchar(256) NOT NULL,
  [IsActual] bit NOT NULL DEFAULT 1,
  KEY ([GlobalParameterID])
);

-- A template; DepartamentID is all zeros for the templates every department shares, DateStop NULL while it is in use.
CREATE OR REPLACE TABLE [CardTemplate] (
  [CardTemplateID] char(36) NOT NULL PRIMARY KEY,
  [Name] nvarchar(256) NOT NULL,
  [Version] int NOT NULL,
  [DateCreate] datetime NOT NULL,
  [DateStop] datetime NULL,
  [UserID] char(36) NULL,
  [DepartamentID] char(36) NOT NULL
);
CREATE OR REPLACE TABLE [Block] (
  [BlockID] char(36) NOT NULL PRIMARY KEY,
  [CardTemplateID] char(36) NOT NULL,
  [BlockTypeID] char(36) NOT NULL,
  [Weight] int NOT NULL,
  [Position] int NOT NULL,
  KEY ([CardTemplateID])
);
CREATE OR REPLACE TABLE [BlockParameter] (
  [BlockParameterID] char(36) NOT NULL PRIMARY KEY,
  [BlockID] char(36) NOT NULL,
  [BlockParameterTypeID] char(36) NOT NULL,
  [Weight] int NOT NULL,
  [Position] int NOT NULL,
  KEY ([BlockID])
);
-- The scores a question offers.
CREATE OR REPLACE TABLE [BlockParameterValue] (
  [BlockParameterValueID] char(36) NOT NULL PRIMARY KEY,
  [BlockParameterID] char(36) NOT NULL,
  [ScoreTypeID] smallint NOT NULL,
  [Value] int NOT NULL,
  KEY ([BlockParameterID])
);
CREATE OR REPLACE TABLE [CardTemplateGlobalParameter] (
  [CardTemplateID] char(36) NOT NULL,
  [GlobalParameterID] char(36) NOT NULL,
  [Position] int NOT NULL,
  PRIMARY KEY ([CardTemplateID], [GlobalParameterID])
);

-- A filled card of an operator's call; CallLID -1 when it belongs to no call, TaskID of the supervisor's task or NULL.
CREATE OR REPLACE TABLE [Card] (
  [CardID] char(36) NOT NULL PRIMARY KEY,
  [CardTemplateID] char(36) NOT NULL,
  [Name] nvarchar(256) NULL,
  [CallID] char(36) NULL,
  [CallLID] bigint NOT NULL DEFAULT -1,
  [StartTime] datetime NOT NULL,
  [DateCreate] datetime NOT NULL,
  [OperatorID] char(36) NULL,
  [UserID] char(36) NULL,
  [TaskID] char(36) NULL,
  [TotalScore] float NOT NULL DEFAULT 0,
  [History] mediumtext NULL,
  KEY ([StartTime]),
  KEY ([TaskID])
);
CREATE OR REPLACE TABLE [CardBlockParameterValue] (
  [CardID] char(36) NOT NULL,
  [BlockParameterID] char(36) NOT NULL,
  [BlockParameterValueID] char(36) NOT NULL,
  PRIMARY KEY ([CardID], [BlockParameterID])
);
CREATE OR REPLACE TABLE [CardGlobalParameterValue] (
  [CardID] char(36) NOT NULL,
  [GlobalParameterID] char(36) NOT NULL,
  [GlobalParameterValueID] char(36) NOT NULL,
  PRIMARY KEY ([CardID], [GlobalParameterID])
);
CREATE OR REPLACE TABLE [Comment] (
  [CommentID] char(36) NOT NULL PRIMARY KEY,
  [CardID] char(36) NOT NULL,
  [UserID] char(36) NULL,
  [UserName] nvarchar(256) NULL,
  [Text] text NULL,
  [DateCreate] datetime NOT NULL,
  [IsMailSend] bit NOT NULL DEFAULT 0,
  KEY ([CardID])
);

-- A supervisor's task: score Number calls of an operator by a template between DateStart and DateFinish.
CREATE OR REPLACE TABLE [Task] (
  [TaskID] char(36) NOT NULL PRIMARY KEY,
  [CardTemplateID] char(36) NOT NULL,
  [DateStart] datetime NOT NULL,
  [DateFinish] datetime NOT NULL,
  [Number] int NOT NULL,
  [OperatorID] char(36) NULL,
  [OperatorName] nvarchar(256) NULL,
  [UserID] char(36) NOT NULL,
  [UserName] nvarchar(256) NULL,
  [State] int NOT NULL DEFAULT 0
);

-- The block kinds a template is made of (no editor among the parts).
INSERT INTO [BlockType] VALUES
  ('5c0e0000-0000-4000-8000-000000000001', 'Greeting'),
  ('5c0e0000-0000-4000-8000-000000000002', 'Conversation'),
  ('5c0e0000-0000-4000-8000-000000000003', 'Farewell');

-- [dbo].[CallsView]: the calls CallDALC reads, with the names of source, station, operator, group and colour label, the
-- external guide entries, and the call's score card (HasCard, CardName); here, since it reads [Score].[Card].
CREATE OR REPLACE VIEW [dbo].[CallsView] AS
  SELECT c.*, s.[Name] AS [SourceName], st.[Name] AS [StationName], o.[Name] AS [OperatorName], g.[Name] AS [GroupName],
         l.[Name] AS [LabelName],
         (SELECT GROUP_CONCAT(e.[ExtGuideDataId]) FROM [dbo].[CallExtGuideData] e WHERE e.[CallID] = c.[CallID]) AS [ExtGuideData],
         EXISTS (SELECT 1 FROM [Card] k WHERE k.[CallID] = c.[CallID]) AS [HasCard],
         (SELECT MAX(k.[Name]) FROM [Card] k WHERE k.[CallID] = c.[CallID]) AS [CardName]
  FROM [dbo].[Calls] c
  LEFT JOIN (SELECT [Id], [Name], [StationId] FROM [dbo].[SourceSB] UNION ALL SELECT [Id], [Name], [StationId] FROM [dbo].[SourceIP]) s ON s.[Id] = c.[SourceID]
  LEFT JOIN [dbo].[Station] st ON st.[Id] = s.[StationId]
  LEFT JOIN [dbo].[Operator] o ON o.[Id] = c.[OperatorID]
  LEFT JOIN [dbo].[Group] g ON g.[Id] = c.[GroupID]
  LEFT JOIN [dbo].[CallLabel] l ON l.[ID] = c.[LabelID];
