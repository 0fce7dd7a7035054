-- [Rights]: access rights (Dalc.AR.ArDalc): users, roles, departments, assignments of rights with their
-- schedules and resources, sessions, LDAP domains and the LDAP groups matched to roles.
SET sql_mode = 'MSSQL';
CREATE DATABASE IF NOT EXISTS [Rights] CHARACTER SET utf8mb4;
USE Rights;

CREATE OR REPLACE TABLE [User] (
  [ID] char(36) NOT NULL PRIMARY KEY,
  [UserName] nvarchar(256) NOT NULL,
  [Password] nvarchar(256) NOT NULL DEFAULT '',
  [Email] nvarchar(256) NULL,
  [Privileges] bigint NOT NULL DEFAULT 0,
  [IsBlocked] boolean NOT NULL DEFAULT 0,
  [IsDeleted] boolean NOT NULL DEFAULT 0,
  [LastLoginHostName] nvarchar(256) NULL,
  [LastLoginDate] datetime NULL
);
CREATE OR REPLACE TABLE [Role] (
  [ID] char(36) NOT NULL PRIMARY KEY,
  [RoleName] nvarchar(256) NOT NULL,
  [Privileges] bigint NOT NULL DEFAULT 0
);
CREATE OR REPLACE TABLE [UserRole] (
  [UserID] char(36) NOT NULL,
  [RoleID] char(36) NOT NULL,
  PRIMARY KEY ([UserID], [RoleID])
);
CREATE OR REPLACE TABLE [Departament] (
  [ID] char(36) NOT NULL PRIMARY KEY,
  [Name] nvarchar(256) NOT NULL
);
-- A user and an operator belong to one department at most.
CREATE OR REPLACE TABLE [DepartamentUser] (
  [DepartamentID] char(36) NOT NULL,
  [UserID] char(36) NOT NULL PRIMARY KEY
);
CREATE OR REPLACE TABLE [DepartamentOperator] (
  [DepartamentID] char(36) NOT NULL,
  [OperatorID] char(36) NOT NULL PRIMARY KEY
);
-- A user's or a role's rights on sources / operators / groups / departments ([Type] 0..3); with days in
-- [ScheduleDay] on those days, with [FromDate]..[ToDate] in that span, else always.
CREATE OR REPLACE TABLE [Assignment] (
  [ID] char(36) NOT NULL PRIMARY KEY,
  [UserID] char(36) NULL,
  [RoleID] char(36) NULL,
  [Name] nvarchar(256) NOT NULL DEFAULT '',
  [Privileges] bigint NOT NULL DEFAULT 0,
  [Type] int NOT NULL DEFAULT 0,
  [FromDate] datetime NULL,
  [ToDate] datetime NULL,
  KEY ([UserID]), KEY ([RoleID])
);
CREATE OR REPLACE TABLE [ScheduleDay] (
  [ID] char(36) NOT NULL PRIMARY KEY,
  [AssignmentID] char(36) NOT NULL,
  [DayOfWeek] int NOT NULL,
  [FromTime] int NOT NULL,
  [ToTime] int NOT NULL,
  KEY ([AssignmentID])
);
CREATE OR REPLACE TABLE [AssignmentResource] (
  [AssignmentID] char(36) NOT NULL,
  [ResourceID] char(36) NOT NULL,
  PRIMARY KEY ([AssignmentID], [ResourceID])
);
CREATE OR REPLACE TABLE [Session] (
  [ID] char(36) NOT NULL PRIMARY KEY,
  [UserID] char(36) NOT NULL,
  [Module] int NOT NULL,
  [HostName] nvarchar(256) NULL,
  [LoginTime] datetime NOT NULL,
  [LogoutTime] datetime NULL,
  KEY ([UserID])
);
CREATE OR REPLACE TABLE [LdapDomain] (
  [Id] int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Name] nvarchar(256) NOT NULL,
  [Settings] text NULL
);
CREATE OR REPLACE TABLE [LdapGroupRole] (
  [GroupName] nvarchar(256) NOT NULL PRIMARY KEY,
  [RoleID] char(36) NOT NULL
);

-- The first administrator (password admin), so that a restricted console can be signed in to.
INSERT INTO [User] ([ID], [UserName], [Password], [Privileges]) VALUES ('a5000000-0000-4000-8000-000000000001', 'admin', 'admin', 2);
INSERT INTO [Role] ([ID], [RoleName], [Privileges]) VALUES ('a5000000-0000-4000-8000-000000000002', 'Administrators', 2);
INSERT INTO [UserRole] VALUES ('a5000000-0000-4000-8000-000000000001', 'a5000000-0000-4000-8000-000000000002');
