-- [report]: the reports the reports tab (ReportsBrowserPlugin) lists, one per report the console opens by name (ReportActivator) and
-- one per remaining group, on a report server of this machine (its stand-in: stubs/ReportServer); score colours.
SET sql_mode = 'MSSQL';
USE report;

INSERT INTO [Report] ([ReportId], [GroupEnumDescriptorId], [ServerName], [ServerInstanceName], [ServerPort], [ProjectName], [ReportName], [Name], [UserName], [Password], [Parameters])
SELECT R.[ReportId], ED.[EnumDescriptorID], 'localhost', NULL, 8080, R.[ProjectName], R.[ReportName], R.[Name], 'reports', '', NULL
FROM (
  SELECT '5e90a7c0-0000-4000-8000-000000000001' AS [ReportId], 'Users' AS [GroupName], 'Rights' AS [ProjectName], 'UserList' AS [ReportName], 'Users' AS [Name]
  UNION ALL SELECT '5e90a7c0-0000-4000-8000-000000000002', 'Rights', 'Rights', 'UserRights', 'Rights of users'
  UNION ALL SELECT '5e90a7c0-0000-4000-8000-000000000003', 'Rights', 'Rights', 'HistoryUserRights', 'Changes of users'' rights'
  UNION ALL SELECT '5e90a7c0-0000-4000-8000-000000000004', 'Rights', 'Rights', 'ResourceRights', 'Rights on resources'
  UNION ALL SELECT '5e90a7c0-0000-4000-8000-000000000005', 'Rights', 'Rights', 'HistoryResourceRights', 'Changes of rights on resources'
  UNION ALL SELECT '5e90a7c0-0000-4000-8000-000000000006', 'Calls', 'Calls', 'CallsByDay', 'Calls by day'
  UNION ALL SELECT '5e90a7c0-0000-4000-8000-000000000007', 'QM', 'QM', 'QMTotal', 'Quality monitoring, total'
  UNION ALL SELECT '5e90a7c0-0000-4000-8000-000000000008', 'ScoreCards', 'ScoreCards', 'ScoreCardsTotal', 'Score cards, total'
) R INNER JOIN [dbo].[EnumDescriptor] ED ON ED.[EnumName] = 'ReportGroup' AND ED.[Name] = R.[GroupName];

INSERT INTO [ScoreCardColor] ([ScoreCardColorId], [CategoryName], [CategoryMin], [CategoryMax], [CategoryColor]) VALUES
  ('5e90a7c0-0000-4000-8000-000000000101', 'Poor', 0, 59, 'Red'),
  ('5e90a7c0-0000-4000-8000-000000000102', 'Good', 60, 84, 'Yellow'),
  ('5e90a7c0-0000-4000-8000-000000000103', 'Excellent', 85, 100, 'Green');
