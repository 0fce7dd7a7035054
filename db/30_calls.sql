-- [dbo]: the calls (recordings), their colour labels, external guides, and the user data that keeps filter presets.
-- CallDALC reads calls through CallsView (db/41_score.sql: with the names of source, station, operator, group and label,
-- and the call's score card).
SET sql_mode = 'MSSQL';
USE dbo;

CREATE OR REPLACE TABLE [CallLabel] (
  [ID] char(36) NOT NULL PRIMARY KEY,
  [Name] nvarchar(256) NOT NULL,
  [BackColor] int NOT NULL,
  [ForeColor] int NOT NULL,
  [OrderNumber] int NOT NULL DEFAULT 0,
  [CanDelete] boolean NOT NULL DEFAULT 1,
  [IsLocalizable] boolean NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE [Calls] (
  [CallID] char(36) NOT NULL PRIMARY KEY,
  [CallLID] bigint NOT NULL,
  [SourceID] char(36) NULL,
  [OperatorID] char(36) NULL,
  [GroupID] char(36) NULL,
  [FolderID] char(36) NULL,
  [LabelID] char(36) NULL,
  [StartTime] datetime(3) NOT NULL,
  [Duration] int NOT NULL DEFAULT 0,
  [CallDirection] int NOT NULL DEFAULT 0,
  [ObjectName] nvarchar(256) NULL,
  [RemotePhoneNumber] nvarchar(256) NULL,
  [FirstName1] nvarchar(128) NULL,
  [MiddleName1] nvarchar(128) NULL,
  [LastName1] nvarchar(128) NULL,
  [FirstName2] nvarchar(128) NULL,
  [MiddleName2] nvarchar(128) NULL,
  [LastName2] nvarchar(128) NULL,
  [Comments] nvarchar(4000) NULL,
  [Keywords] nvarchar(4000) NULL,
  [IsImportant] boolean NULL,
  [IsProcessed] boolean NULL,
  [IsMissed] boolean NULL,
  [IsArchived] boolean NULL,
  [IsTrash] boolean NULL,
  [IsFax] boolean NULL,
  [IsFaxDecoded] boolean NULL,
  [HasTextFile] boolean NULL,
  [IsSMS] boolean NULL,
  [IsVIP] boolean NULL,
  [FTRState] int NOT NULL DEFAULT 0,
  [CallState] int NOT NULL DEFAULT 4,
  [PhonogramState] int NOT NULL DEFAULT 3,
  [ChannelID] int NULL,
  [RCID] bigint NULL,
  [CtiCallID] nvarchar(64) NULL,
  [NativeCtiCallId] nvarchar(64) NULL,
  [TransferredTo] nvarchar(256) NULL,
  [CallBreakInitiator] smallint NULL,
  [ThemeId] tinyint NULL,
  [UserField1] nvarchar(256) NULL,
  [UserField2] nvarchar(256) NULL,
  [UserField3] nvarchar(256) NULL,
  [UserField4] nvarchar(256) NULL,
  [UserField5] nvarchar(256) NULL,
  [VideoFolderID] char(36) NULL,
  [VideoFileName] nvarchar(256) NULL,
  [VideoStartTime] datetime(3) NULL,
  [VideoFileStartTime] datetime(3) NULL,
  [VideoOffset] int NULL,
  [VideoDuration] int NULL,
  [IsReCalled] boolean NULL,
  -- CTI: the call's hold, mute, transfers and queue (seconds, counts) and the client's calls before it
  [TimeToHookOff] int NULL,
  [HoldDuration] int NULL,
  [MaxHoldDuration] int NULL,
  [HoldNumber] int NULL,
  [MuteDuration] int NULL,
  [MaxMuteDuration] int NULL,
  [MuteNumber] int NULL,
  [CtiCallTransfersNumber] int NULL,
  [BreakOnHold] boolean NULL,
  [CallsLastDay] int NULL,
  [CallsLastWeek] int NULL,
  [CallsLastMonth] int NULL,
  [ClientQueueDuration] int NULL,
  -- Speech analytics: who spoke how long, silences, talk-over and interruptions, their shares (percent)
  [ClientSpeechDuration] int NULL,
  [OperatorSpeechDuration] int NULL,
  [MaxClientSpeechDuration] int NULL,
  [MaxOperatorSpeechDuration] int NULL,
  [SilenceDuration] int NULL,
  [MaxSilenceDuration] int NULL,
  [TalkOver] int NULL,
  [ClientInterrupted] int NULL,
  [OperatorInterrupted] int NULL,
  [ClientSpeechRatio] float NULL,
  [OperatorSpeechRatio] float NULL,
  [OperatorToClientSpeechRatio] float NULL,
  [Silence] float NULL,
  [IsSpeechGood] boolean NULL,
  KEY ([StartTime]),
  KEY ([CallLID])
);

CREATE OR REPLACE TABLE [ExternalGuide] (
  [ExtGuideId] char(36) NOT NULL PRIMARY KEY,
  [Name] nvarchar(256) NOT NULL,
  [EGType] int NOT NULL DEFAULT 0
);
CREATE OR REPLACE TABLE [ExternalGuideMeta] (
  [ExtGuideMetaId] char(36) NOT NULL PRIMARY KEY,
  [Name] nvarchar(256) NOT NULL
);
CREATE OR REPLACE TABLE [ExternalGuideData] (
  [ExtGuideDataId] char(36) NOT NULL PRIMARY KEY,
  [ExtGuideId] char(36) NOT NULL,
  [ParentId] char(36) NULL,
  [ExtGuideMetaId] char(36) NULL,
  [Value] nvarchar(1024) NULL
);
-- The external guide entries a call is classified under.
CREATE OR REPLACE TABLE [CallExtGuideData] (
  [CallID] char(36) NOT NULL,
  [ExtGuideDataId] char(36) NOT NULL,
  PRIMARY KEY ([CallID], [ExtGuideDataId])
);

-- A user's data under a key (filter presets: key 'filterPreset'), own or public.
CREATE OR REPLACE TABLE [UserData] (
  [Id] char(36) NOT NULL PRIMARY KEY,
  [UserId] char(36) NOT NULL,
  [Key] nvarchar(128) NOT NULL,
  [Value] longtext NULL,
  [IsPublic] boolean NOT NULL DEFAULT 0,
  KEY ([Key], [UserId])
);

-- Colour labels to start with.
INSERT INTO [CallLabel] ([ID], [Name], [BackColor], [ForeColor], [OrderNumber]) VALUES
  ('ca11abe1-0000-4000-8000-000000000001', 'Red', -65536, -1, 0),
  ('ca11abe1-0000-4000-8000-000000000002', 'Yellow', -256, -16777216, 1),
  ('ca11abe1-0000-4000-8000-000000000003', 'Green', -16744448, -1, 2);

-- Calls on the sources, operator and group of 02_channels.sql, in January 2026; two parts of one call (CallLID 1005).
INSERT INTO [Calls] ([CallID], [CallLID], [SourceID], [OperatorID], [GroupID], [FolderID], [LabelID], [StartTime], [Duration],
                     [CallDirection], [ObjectName], [RemotePhoneNumber], [FirstName2], [LastName2], [Comments], [IsImportant], [ChannelID], [RCID]) VALUES
  ('ca110000-0000-4000-8000-000000000001', '1001', '5a1d0a9e-0000-4000-8000-000000000005', '5a1d0a9e-0000-4000-8000-000000000008',
   '5a1d0a9e-0000-4000-8000-000000000007', '5a1d0a9e-0000-4000-8000-000000000002', NULL, '2026-01-15 09:00:00', 35, 1, '100', '5551234', 'Ivan', 'Petrov', 'Order question', 1, 2, 1),
  ('ca110000-0000-4000-8000-000000000002', '1002', '5a1d0a9e-0000-4000-8000-000000000005', '5a1d0a9e-0000-4000-8000-000000000008',
   '5a1d0a9e-0000-4000-8000-000000000007', '5a1d0a9e-0000-4000-8000-000000000002', 'ca11abe1-0000-4000-8000-000000000001', '2026-01-15 10:30:00', 240, 2, '100', '5559876', 'Anna', 'Smirnova', 'Complaint', 0, 2, 2),
  ('ca110000-0000-4000-8000-000000000003', '1003', '5a1d0a9e-0000-4000-8000-000000000004', NULL,
   NULL, '5a1d0a9e-0000-4000-8000-000000000002', NULL, '2026-01-16 11:00:00', 12, 1, '1', '5550000', NULL, NULL, NULL, NULL, 1, 3),
  ('ca110000-0000-4000-8000-000000000004', '1004', '5a1d0a9e-0000-4000-8000-000000000004', NULL,
   NULL, '5a1d0a9e-0000-4000-8000-000000000002', NULL, '2026-01-16 14:15:00', 600, 2, '1', '5554321', NULL, NULL, 'Long call', 0, 1, 4),
  ('ca110000-0000-4000-8000-000000000005', '1005', '5a1d0a9e-0000-4000-8000-000000000005', '5a1d0a9e-0000-4000-8000-000000000008',
   '5a1d0a9e-0000-4000-8000-000000000007', '5a1d0a9e-0000-4000-8000-000000000002', NULL, '2026-01-17 16:00:00', 60, 1, '100', '5551111', NULL, NULL, NULL, 0, 2, 5),
  ('ca110000-0000-4000-8000-000000000006', '1005', '5a1d0a9e-0000-4000-8000-000000000005', '5a1d0a9e-0000-4000-8000-000000000008',
   '5a1d0a9e-0000-4000-8000-000000000007', '5a1d0a9e-0000-4000-8000-000000000002', NULL, '2026-01-17 16:01:10', 90, 1, '100', '5551111', NULL, NULL, NULL, 0, 2, 6);
