-- [dbo]: a sound-block source's number in its equipment (DomainModel.Source.Identifier) is its channel number.
SET sql_mode = 'MSSQL';
USE dbo;

ALTER TABLE [SourceSB] ADD COLUMN IF NOT EXISTS [Identifier] nvarchar(64) NULL;
UPDATE [SourceSB] SET [Identifier] = [ChannelId] WHERE [Identifier] IS NULL;
