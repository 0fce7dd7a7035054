-- [dbo]: what the calls tab adds: operators' text labels on call recordings (TextLabelDALC), and the CTI call of the seeded calls.
SET sql_mode = 'MSSQL';
USE dbo;

CREATE OR REPLACE TABLE [TextLabel] (
  [Id] char(36) NOT NULL PRIMARY KEY,
  [CallId] char(36) NOT NULL,
  [StartTime] datetime(3) NOT NULL,
  [UserId] char(36) NOT NULL,
  [Modified] datetime(3) NOT NULL,
  [Description] nvarchar(4000) NULL,
  [Position] int NOT NULL DEFAULT 0,
  KEY ([CallId])
);

-- The CTI call that the parts of a call belong to (a joined export gathers the selected parts by it).
UPDATE [Calls] SET [CtiCallID] = CONCAT('c7100000-0000-4000-8000-00000000', [CallLID]) WHERE [CallID] LIKE 'ca110000-0000-4000-8000-%' AND [CtiCallID] IS NULL;

-- Words the speech recognition service found in a call (SRDalc.GetFTRResult): channel, start and length in ms.
CREATE OR REPLACE TABLE [FTRWord] (
  [CallID] char(36) NOT NULL,
  [Channel] tinyint NOT NULL,
  [StartMs] int NOT NULL,
  [DurationMs] int NOT NULL,
  [Word] nvarchar(256) NOT NULL,
  KEY ([CallID], [StartMs])
);
