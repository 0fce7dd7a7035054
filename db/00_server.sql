-- The DataService server's database on MariaDB: one database per SQL Server schema, and the server's own login.
-- Loaded by db/up.sh (as root) in name order with the other db/*.sql.
SET sql_mode = 'MSSQL';

CREATE DATABASE IF NOT EXISTS [dbo] CHARACTER SET utf8mb4;

-- The login the DataService stand-in (stubs/DataService) runs every command as.
CREATE USER IF NOT EXISTS 'dataservice'@'localhost' IDENTIFIED BY 'dataservice';
CREATE USER IF NOT EXISTS 'dataservice'@'127.0.0.1' IDENTIFIED BY 'dataservice';
GRANT ALL PRIVILEGES ON *.* TO 'dataservice'@'localhost';
GRANT ALL PRIVILEGES ON *.* TO 'dataservice'@'127.0.0.1';
