-- [dbo]: the file and kind of each operator screen recording, which the main window's video play list
-- (OperatorsVideoDalc.GetOperatorsVideoByCallId) hands to the player.
SET sql_mode = 'MSSQL';
USE dbo;

ALTER TABLE [OperatorVideo] ADD COLUMN IF NOT EXISTS [VideoFile] nvarchar(1024) NULL,
  ADD COLUMN IF NOT EXISTS [VideoType] int NOT NULL DEFAULT 0;
