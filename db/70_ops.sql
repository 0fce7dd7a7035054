-- [dbo]: what the operators, groups and phones editors of OperatorUI (Dalc.CTIDALC, ArDalc.SetOperatorsInfo) keep beyond
-- the live floor: an operator's CTI id, names, hire date, login (its workstation address) and the fields the CSV
-- import fills; a group's CTI id; the workstation address of a phone; the operators' screen recording settings.
SET sql_mode = 'MSSQL';
USE dbo;

ALTER TABLE [Operator] ADD COLUMN IF NOT EXISTS [CTI_ID] nvarchar(64) NULL,
  ADD COLUMN IF NOT EXISTS [FirstName] nvarchar(256) NULL,
  ADD COLUMN IF NOT EXISTS [LastName] nvarchar(256) NULL,
  ADD COLUMN IF NOT EXISTS [DateHire] datetime NULL,
  ADD COLUMN IF NOT EXISTS [OperatorAddress] nvarchar(256) NULL,
  ADD COLUMN IF NOT EXISTS [LocalizedName] nvarchar(256) NULL,
  ADD COLUMN IF NOT EXISTS [Direction] nvarchar(256) NULL,
  ADD COLUMN IF NOT EXISTS [Section] nvarchar(256) NULL;
ALTER TABLE [Group] ADD COLUMN IF NOT EXISTS [CTI_ID] nvarchar(64) NULL;
ALTER TABLE [Phone] ADD COLUMN IF NOT EXISTS [OperatorAddress] nvarchar(256) NULL;

CREATE OR REPLACE TABLE [OperatorRecordSettings] (
  [OperatorId] char(36) NOT NULL PRIMARY KEY,
  [RecordMode] int NOT NULL,
  [RecordSettings] longtext NULL
);
