-- [dbo]: what the operators and groups editors (Dalc.CTIDALC) keep beside [dbo].[Operator] and [dbo].[Group].
SET sql_mode = 'MSSQL';
USE dbo;

ALTER TABLE [Operator] ADD COLUMN IF NOT EXISTS [MailAddress] nvarchar(256) NULL,
  ADD COLUMN IF NOT EXISTS [IsSupervisor] boolean NOT NULL DEFAULT 0;
ALTER TABLE [Group] ADD COLUMN IF NOT EXISTS [Description] nvarchar(1024) NULL;
