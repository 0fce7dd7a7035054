-- [dbo]: the recordings of the operators' screens and the calls made while they ran (Dalc.OperatorsVideoDalc),
-- which the operators' video timeline shows.
SET sql_mode = 'MSSQL';
USE dbo;

CREATE OR REPLACE TABLE [OperatorVideo] (
  [VideoID] char(36) NOT NULL PRIMARY KEY,
  [OperatorID] char(36) NOT NULL,
  [StartTime] datetime(3) NOT NULL,
  [EndTime] datetime(3) NOT NULL,
  KEY ([StartTime])
);
CREATE OR REPLACE TABLE [OperatorVideoCall] (
  [VideoID] char(36) NOT NULL,
  [CallID] char(36) NOT NULL,
  [StartTime] datetime(3) NOT NULL,
  [EndTime] datetime(3) NOT NULL,
  [AudioFile] nvarchar(1024) NULL,
  PRIMARY KEY ([VideoID], [CallID])
);
