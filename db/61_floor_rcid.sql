-- [dbo]: the registration card number (RCID) of each source, as the channels' RCID reset (OperatorUI UCRCIDReset) reads and sets it.
SET sql_mode = 'MSSQL';
USE dbo;

ALTER TABLE [SourceSB] ADD COLUMN IF NOT EXISTS [RCID] int NOT NULL DEFAULT 0;
ALTER TABLE [SourceIP] ADD COLUMN IF NOT EXISTS [RCID] int NOT NULL DEFAULT 0;
