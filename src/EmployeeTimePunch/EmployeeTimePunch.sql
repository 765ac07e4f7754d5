-- The time clock's database: sqlite3 FILE < EmployeeTimePunch.sql
PRAGMA foreign_keys = ON;

CREATE TABLE Department (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Department TEXT,
    Disabled BIT NOT NULL DEFAULT 0
);

CREATE TABLE Job (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Job TEXT,
    Disabled BIT NOT NULL DEFAULT 0
);

CREATE TABLE PayType (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    PayType TEXT,
    Disabled BIT NOT NULL DEFAULT 0
);

CREATE TABLE Employee (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    CurrentEmployeeTimeID INTEGER,
    DepartmentID INTEGER REFERENCES Department (ID),
    FirstName TEXT,
    EmployeeCompanyID TEXT,
    LastName TEXT,
    Address TEXT,
    City TEXT,
    State TEXT,
    Zip TEXT,
    HomePhone TEXT,
    MobilePhone TEXT,
    SSN TEXT,
    Email TEXT,
    BirthDate DATETIME,
    HireDate DATETIME,
    HourlyPayRate DOUBLE,
    OTHourlyPayRate DOUBLE,
    PIN TEXT,
    Disabled BIT NOT NULL DEFAULT 0,
    Comment TEXT
);

CREATE TABLE EmployeeTime (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    EmployeeID INTEGER REFERENCES Employee (ID),
    JobID INTEGER REFERENCES Job (ID),
    PayTypeID INTEGER REFERENCES PayType (ID),
    DepartmentID INTEGER REFERENCES Department (ID),
    FirstName TEXT,
    EmployeeCompanyID TEXT,
    LastName TEXT,
    HourlyPayRate DOUBLE,
    OTHourlyPayRate DOUBLE,
    Comment TEXT,
    TimeIn DATETIME,
    TimeOut DATETIME,
    RegularHours DOUBLE,
    OTHours DOUBLE,
    LastComputerEdit TEXT,
    LastUserEdit TEXT,
    LastEditDateTime DATETIME
);

CREATE TABLE Settings (
    AdminPIN TEXT,
    LicenseKey TEXT,
    RoundingEnabled BIT NOT NULL DEFAULT 0,
    RoundingMinute INTEGER,
    RoundingDirection INTEGER,
    OTWeeklyEnabled BIT NOT NULL DEFAULT 0,
    OTDailyEnabled BIT NOT NULL DEFAULT 0,
    OTWeekly DOUBLE,
    OTDaily DOUBLE,
    DailyStartTime DATETIME,
    WeeklyStartDay INTEGER,
    CompanyName TEXT,
    TrialStart DATETIME
);

INSERT INTO Settings (RoundingMinute, RoundingDirection, OTWeekly, OTDaily, DailyStartTime, WeeklyStartDay)
VALUES (15, 0, 40, 8, '1899-12-30 00:00:00', 0);
