-- [dbo]: two more operators for the operators list (OperatorUI UCOperatorList): one with a phone that no channel carries
-- (ready), one without a phone (logged off).
SET sql_mode = 'MSSQL';
USE dbo;

INSERT INTO [Phone] ([Id], [Address]) VALUES ('f1000000-0000-4000-8000-000000000001', '200');
INSERT INTO [Operator] ([Id], [Name], [PhoneId], [IsDeleted]) VALUES ('f1000000-0000-4000-8000-000000000002', 'Operator 2', 'f1000000-0000-4000-8000-000000000001', 0);
INSERT INTO [Operator] ([Id], [Name], [PhoneId], [IsDeleted]) VALUES ('f1000000-0000-4000-8000-000000000003', 'Operator 3', NULL, 0);
