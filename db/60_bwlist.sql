-- [dbo]: the black and white lists of phone masks (Dalc.BwListExDALC) and their settings.
SET sql_mode = 'MSSQL';
USE dbo;

-- ListKind: 0 inbound near, 1 inbound far, 2 outbound near, 3 outbound far; ListType: 0 white, 1 black.
CREATE OR REPLACE TABLE [BWList] (
  [ListKind] int NOT NULL,
  [PhoneMask] nvarchar(64) NOT NULL,
  [ListType] int NOT NULL
);

-- One row; [TimeStamp] grows with every save, so a save over another user's one is refused.
CREATE OR REPLACE TABLE [BWListSettings] (
  [ID] int NOT NULL PRIMARY KEY,
  [IsBlackListPriority] boolean NOT NULL DEFAULT 0,
  [WaitForSmdrData] boolean NOT NULL DEFAULT 0,
  [IsEnabled] boolean NOT NULL DEFAULT 0,
  [TimeStamp] int NOT NULL DEFAULT 0
);
INSERT INTO [BWListSettings] ([ID]) VALUES (1);
