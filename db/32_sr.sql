-- [SR]: the speech recognition service's queue (SRSvcShared.SRDalc): the calls sent to recognition. The console
-- counts speech recognition as installed while this schema is there.
SET sql_mode = 'MSSQL';
CREATE DATABASE IF NOT EXISTS [SR] CHARACTER SET utf8mb4;
USE SR;

CREATE OR REPLACE TABLE [Task] (
  [CallID] char(36) NOT NULL PRIMARY KEY,
  [StartTime] datetime(3) NOT NULL,
  [PhonogramState] smallint NOT NULL,
  [DateCreate] datetime NOT NULL DEFAULT CURRENT_TIMESTAMP
);
