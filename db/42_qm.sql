-- [QM]: quality monitoring (Dalc.QM.QMDalc): locations, templates and their parameters, tasks, results, keywords.
SET sql_mode = 'MSSQL';
CREATE DATABASE IF NOT EXISTS [QM] CHARACTER SET utf8mb4;
USE QM;

-- The stations that are quality monitoring locations; templates are edited on the master one.
CREATE OR REPLACE TABLE [Location] (
  [StationID] char(36) NOT NULL PRIMARY KEY,
  [IsMaster] bit NOT NULL DEFAULT 0
);
INSERT INTO [Location] ([StationID], [IsMaster]) VALUES ('5a1d0a9e-0000-4000-8000-000000000001', 1);

-- The catalogue of assessment parameters by group.
CREATE OR REPLACE TABLE [ParameterGroup] (
  [ParameterGroupID] char(36) NOT NULL PRIMARY KEY,
  [Name] nvarchar(256) NOT NULL
);
CREATE OR REPLACE TABLE [TemplateParameter] (
  [TemplateParameterID] char(36) NOT NULL PRIMARY KEY,
  [ParameterGroupID] char(36) NOT NULL,
  [Name] nvarchar(256) NOT NULL,
  KEY ([ParameterGroupID])
);

CREATE OR REPLACE TABLE [TemplateTask] (
  [TemplateTaskID] char(36) NOT NULL PRIMARY KEY,
  [Name] nvarchar(256) NOT NULL,
  [Version] int NOT NULL DEFAULT 1,
  [DataCreate] datetime NOT NULL,
  [Creator] nvarchar(256) NULL,
  -- The score ranges of the results: <Ranges><Range group="Sum" lower=".." upper=".." score="Bad|Satisfactory|Good"/>...</Ranges>
  [GroupRanges] text NULL,
  [IsActual] bit NOT NULL DEFAULT 1
);
-- The catalogue parameters a template assesses.
CREATE OR REPLACE TABLE [Parameter] (
  [ParameterID] char(36) NOT NULL PRIMARY KEY,
  [TemplateTaskID] char(36) NOT NULL,
  [TemplateParameterID] char(36) NOT NULL,
  KEY ([TemplateTaskID])
);
CREATE OR REPLACE TABLE [TemplateTaskStation] (
  [TemplateTaskID] char(36) NOT NULL,
  [StationID] char(36) NOT NULL,
  PRIMARY KEY ([TemplateTaskID], [StationID])
);

CREATE OR REPLACE TABLE [Task] (
  [TaskID] char(36) NOT NULL PRIMARY KEY,
  [Name] nvarchar(256) NULL,
  [TemplateID] char(36) NOT NULL,
  [TemplateName] nvarchar(256) NULL,
  [TemplateVersion] int NOT NULL DEFAULT 0,
  [UserID] char(36) NULL,
  [UserName] nvarchar(256) NULL,
  [DateCreate] datetime NOT NULL,
  [FromTime] datetime NOT NULL,
  [ToTime] datetime NOT NULL,
  [AutoProlongation] bit NOT NULL DEFAULT 0,
  [DurationMin] int NOT NULL DEFAULT 0,
  [DurationMax] int NOT NULL DEFAULT 0,
  [Direction] int NOT NULL DEFAULT 0,
  [State] int NOT NULL DEFAULT 0,
  [Filter] mediumtext NULL,
  [LimitCount] int NOT NULL DEFAULT 0
);
-- The operators (Kind 0), groups (1) and departments (2) a task picks calls from.
CREATE OR REPLACE TABLE [TaskResource] (
  [TaskID] char(36) NOT NULL,
  [Kind] tinyint NOT NULL,
  [ResourceID] char(36) NOT NULL,
  KEY ([TaskID])
);
CREATE OR REPLACE TABLE [TaskConstraint] (
  [TaskID] char(36) NOT NULL,
  [ParameterID] char(36) NOT NULL,
  [Explanation] int NOT NULL,
  [Threshold] int NOT NULL,
  PRIMARY KEY ([TaskID], [ParameterID])
);
-- The calls in a task's results (State 0 correct, 1 rejected) and the score each got (NULL: not scored yet).
CREATE OR REPLACE TABLE [TaskResult] (
  [TaskID] char(36) NOT NULL,
  [CallID] char(36) NOT NULL,
  [State] int NOT NULL,
  [Score] float NULL,
  PRIMARY KEY ([TaskID], [CallID])
);

CREATE OR REPLACE TABLE [Word] (
  [WordID] char(36) NOT NULL PRIMARY KEY,
  [Text] nvarchar(256) NOT NULL UNIQUE
);
-- The keywords found in calls.
CREATE OR REPLACE TABLE [CallWord] (
  [CallID] char(36) NOT NULL,
  [StartTime] datetime NOT NULL,
  [WordID] char(36) NOT NULL,
  PRIMARY KEY ([CallID], [WordID])
);

-- One catalogue group and template on the local station, so that a task can be made (templates are edited elsewhere).
INSERT INTO [ParameterGroup] VALUES ('7e0a0000-0000-4000-8000-000000000001', 'Greeting');
INSERT INTO [TemplateParameter] VALUES
  ('7e0a0000-0000-4000-8000-000000000011', '7e0a0000-0000-4000-8000-000000000001', 'Greets the caller'),
  ('7e0a0000-0000-4000-8000-000000000012', '7e0a0000-0000-4000-8000-000000000001', 'Names the company');
INSERT INTO [TemplateTask] VALUES ('7e0a0000-0000-4000-8000-000000000100', 'Basic', 1, '2026-01-01 00:00:00', 'admin',
  '<Ranges><Range group="Sum" lower="0" upper="40" score="Bad"/><Range group="Sum" lower="41" upper="80" score="Satisfactory"/><Range group="Sum" lower="81" upper="100" score="Good"/></Ranges>', 1);
INSERT INTO [Parameter] VALUES
  ('7e0a0000-0000-4000-8000-000000000111', '7e0a0000-0000-4000-8000-000000000100', '7e0a0000-0000-4000-8000-000000000011'),
  ('7e0a0000-0000-4000-8000-000000000112', '7e0a0000-0000-4000-8000-000000000100', '7e0a0000-0000-4000-8000-000000000012');
INSERT INTO [TemplateTaskStation] VALUES ('7e0a0000-0000-4000-8000-000000000100', '5a1d0a9e-0000-4000-8000-000000000001');
