-- [dbo]: a sound-block source's number in its equipment (DomainModel.Source.Identifier) is its channel number.
SET sql_mode = 'MSSQL';
USE dbo;

ALTER TABLE [SourceSB] ADD COLUMN IF NOT EXISTS [Identifier] nvarchar(64) NULL;
UPDATE [SourceSB] SET [Identifier] = [ChannelId] WHERE [Identifier] IS NULL;

-- A second radio channel on the same card, so that two channels can be joined.
INSERT INTO [SourceSB] VALUES ('5a1d0a9e-0000-4000-8000-00000000000a', '5a1d0a9e-0000-4000-8000-000000000003',
  '5a1d0a9e-0000-4000-8000-000000000001', '5a1d0a9e-0000-4000-8000-000000000002', 'Radio 2', '2', 2, 0, '2');
