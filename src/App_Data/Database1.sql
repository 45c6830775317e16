-- Schema and seed of Database1 (SQLite); the start command creates App_Data/Database1.db from it when there is none.
CREATE TABLE "User" (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    userId nvarchar(50),
    userPassword nvarchar(50),
    category nvarchar(50),
    name nvarchar(50),
    sex nvarchar(10),
    age int,
    email nvarchar(50),
    image nvarchar(200)
);
CREATE TABLE flight (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    economyClassCap int,
    firstClassCap int
);
CREATE TABLE schedule (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    sourceAirport nvarchar(50),
    destinstionAirport nvarchar(50),
    flightNo int REFERENCES flight (Id),
    date nvarchar(50),
    time nvarchar(50),
    isValid int,
    economyClassFare int,
    firstClassFare int
);
CREATE TABLE ticketReserv (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    sheduleId int REFERENCES schedule (Id),
    quantity int,
    flightClass nvarchar(50),
    name nvarchar(50),
    email nvarchar(50),
    payment int,
    isValid int
);
INSERT INTO flight (economyClassCap, firstClassCap) VALUES (100, 10), (150, 20), (50, 5);
INSERT INTO "User" (userId, userPassword, category, name, email) VALUES ('admin', 'admin', 'admin', 'Administrator', 'admin@example.com');
