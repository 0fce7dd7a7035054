-- [dbo]: the number of a phone (Dalc.CTIPhone); a sound-block channel's phone has the channel number as its address.
SET sql_mode = 'MSSQL';
USE dbo;

ALTER TABLE [Phone] ADD COLUMN IF NOT EXISTS [Number] nvarchar(256) NULL;
