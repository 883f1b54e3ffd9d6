-- Stands in for the maker's SQL Server database behind its web service (which can't be had):
-- the tables the data layer (DAEIOBoard) reads and writes through the eb_* procedures.
-- Keys are named <Entity>Sys. Loaded first by stubs/database/start.sh; safe to load again
-- (CREATE TABLE IF NOT EXISTS keeps the data). Seeded with reference data only (status types,
-- version numbers): organisations, users and licenses come from the product's own sign-up.

CREATE TABLE IF NOT EXISTS VersionInfo (
	VersionInfoSys INT NOT NULL PRIMARY KEY,
	RequiredVersion VARCHAR(20) NOT NULL,
	RecommendedVersion VARCHAR(20) NOT NULL,
	DBVersion VARCHAR(20) NOT NULL
);
INSERT IGNORE INTO VersionInfo VALUES (1, '0.0.0.0', '0.0.0.0', '1.0.0.0');

-- Customer records of the maker; License holds the encrypted license (EBLP.EBEncryption).
CREATE TABLE IF NOT EXISTS SytariaCustomer (
	SytariaCustomerSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	OrganizationSys INT NULL,
	CompanyName VARCHAR(200) NULL,
	FirstName VARCHAR(100) NULL,
	LastName VARCHAR(100) NULL,
	EmailAddress VARCHAR(200) NULL,
	PhoneNumber VARCHAR(50) NULL,
	HowYouFoundUs VARCHAR(500) NULL,
	PersonIPWhoRequestedTrial VARCHAR(500) NULL,
	RegistrationCode VARCHAR(50) NULL,
	Intranet TINYINT(1) NOT NULL DEFAULT 0,
	DemoTrial TINYINT(1) NOT NULL DEFAULT 0,
	MaxUsers INT NULL,
	ExpirationDate DATETIME NULL,
	SupportExpiration DATETIME NULL,
	License TEXT NULL,
	DateCreated DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE IF NOT EXISTS Organization (
	OrganizationSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	Name VARCHAR(200) NOT NULL,
	Description VARCHAR(500) NULL,
	MaxUsers INT NULL,
	Intranet TINYINT(1) NOT NULL DEFAULT 0,
	Healthcare TINYINT(1) NOT NULL DEFAULT 0,
	DemoTrial TINYINT(1) NOT NULL DEFAULT 0,
	ExpirationDate DATETIME NULL,
	SytariaCustomerSys INT NULL,
	APIPublicID CHAR(36) NULL,
	DateCreated DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);
ALTER TABLE Organization ADD COLUMN IF NOT EXISTS APIPublicID CHAR(36) NULL AFTER SytariaCustomerSys;

-- One row per organisation: the settings BDCompanySettings reads.
CREATE TABLE IF NOT EXISTS OrganizationSettings (
	OrganizationSys INT NOT NULL PRIMARY KEY,
	EnableTAPI TINYINT(1) NOT NULL DEFAULT 0,
	IsTAPIServerMode TINYINT(1) NOT NULL DEFAULT 0,
	TSPProviderName VARCHAR(200) NULL,
	CanOverrideTAPI TINYINT(1) NOT NULL DEFAULT 1,
	EnableTAPIFromServer TINYINT(1) NOT NULL DEFAULT 0,
	EnableDialer TINYINT(1) NOT NULL DEFAULT 0,
	KeepCallHistory TINYINT(1) NOT NULL DEFAULT 1,
	ChatServer VARCHAR(200) NOT NULL DEFAULT '',
	ChatServerPort INT NOT NULL DEFAULT 0,
	ChatDisabled TINYINT(1) NOT NULL DEFAULT 0,
	EncryptChat TINYINT(1) NOT NULL DEFAULT 0,
	FutureStatusDisabled TINYINT(1) NOT NULL DEFAULT 0,
	DisableCalendarSync TINYINT(1) NOT NULL DEFAULT 0,
	SortOrder INT NOT NULL DEFAULT 0,
	AllowAutoFutureStatusUpdate TINYINT(1) NOT NULL DEFAULT 1,
	OnlyPromptForRequiredUpgrade TINYINT(1) NOT NULL DEFAULT 0,
	NotificationsDisabled TINYINT(1) NOT NULL DEFAULT 0,
	ShowLocationWithStatus TINYINT(1) NOT NULL DEFAULT 0,
	ShowMyFriends TINYINT(1) NOT NULL DEFAULT 1,
	DALRETROIntegration TINYINT(1) NOT NULL DEFAULT 0,
	RoundReturnTime TINYINT(1) NOT NULL DEFAULT 0,
	DisableEditDeleteFutureStatus TINYINT(1) NOT NULL DEFAULT 0,
	DisableIncomingAlertTracking TINYINT(1) NOT NULL DEFAULT 0,
	DisableMyCustomers TINYINT(1) NOT NULL DEFAULT 0,
	EnablePagingSystems TINYINT(1) NOT NULL DEFAULT 0,
	HideStatusHistory TINYINT(1) NOT NULL DEFAULT 0,
	SearchAllOrganizations TINYINT(1) NOT NULL DEFAULT 0,
	ShowCustomerSearchTab TINYINT(1) NOT NULL DEFAULT 0,
	ShowGuestLogTab TINYINT(1) NOT NULL DEFAULT 0,
	ShowResourcesTab TINYINT(1) NOT NULL DEFAULT 0,
	ShowWorkLists TINYINT(1) NOT NULL DEFAULT 0,
	SupportToEmail VARCHAR(200) NOT NULL DEFAULT '',
	AllowGroupChangesfromMenu TINYINT(1) NOT NULL DEFAULT 1,
	AllowReceptionistCommentEdit TINYINT(1) NOT NULL DEFAULT 1,
	CompanyNotesEnabled TINYINT(1) NOT NULL DEFAULT 1,
	DisableStatusHistoryModifications TINYINT(1) NOT NULL DEFAULT 0,
	EnableStatusCounter TINYINT(1) NOT NULL DEFAULT 0,
	HideStatusHistoryForOtherUsers TINYINT(1) NOT NULL DEFAULT 0,
	SendTextDirect TINYINT(1) NOT NULL DEFAULT 0,
	ShowCounterColAdmins TINYINT(1) NOT NULL DEFAULT 0,
	ShowCounterColAllUsers TINYINT(1) NOT NULL DEFAULT 0,
	ShowCustomerLocationWithStatus TINYINT(1) NOT NULL DEFAULT 0,
	ShowLocation TINYINT(1) NOT NULL DEFAULT 0,
	ShowPatientsOnlyInStatusBoard TINYINT(1) NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS OrganizationLocation (
	OrganizationLocationSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	OrganizationSys INT NOT NULL,
	LocationName VARCHAR(200) NOT NULL,
	CurrentValue TINYINT(1) NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS OrganizationGroup (
	GroupSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	OrganizationSys INT NOT NULL,
	Name VARCHAR(200) NOT NULL,
	LocationSys INT NULL,
	CurrentValue TINYINT(1) NOT NULL DEFAULT 1
);

-- People: users, guests, patients, customers.
CREATE TABLE IF NOT EXISTS Contact (
	ContactSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	OrganizationSys INT NOT NULL,
	OrganizationLocationSys INT NULL,
	UserTypeSys INT NOT NULL DEFAULT 1,
	FirstName VARCHAR(100) NULL,
	LastName VARCHAR(100) NULL,
	MiddleName VARCHAR(100) NULL,
	Position VARCHAR(200) NULL,
	EmailAddress VARCHAR(200) NULL,
	Phone VARCHAR(50) NULL,
	Ext VARCHAR(20) NULL,
	Cell VARCHAR(50) NULL,
	Pager VARCHAR(50) NULL,
	Fax VARCHAR(50) NULL,
	HomeAddress VARCHAR(200) NULL,
	HomeCity VARCHAR(100) NULL,
	HomeState VARCHAR(100) NULL,
	HomeZip VARCHAR(20) NULL,
	HomePhone VARCHAR(50) NULL,
	HomeFax VARCHAR(50) NULL,
	HomeEMail VARCHAR(200) NULL,
	StaticComment VARCHAR(500) NULL,
	SignatureSys INT NULL,
	Invisible TINYINT(1) NOT NULL DEFAULT 0,
	CurrentValue TINYINT(1) NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS ContactGroup (
	ContactSys INT NOT NULL,
	GroupSys INT NOT NULL,
	PRIMARY KEY (ContactSys, GroupSys)
);

-- Logins. PasswordHash is SHA2-256 of the salt followed by the password.
CREATE TABLE IF NOT EXISTS Users (
	UserSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	ContactSys INT NOT NULL,
	PrimaryOrganizationSys INT NOT NULL,
	UserName VARCHAR(100) NOT NULL,
	PasswordSalt VARCHAR(64) NOT NULL,
	PasswordHash CHAR(64) NOT NULL,
	CurrentValue TINYINT(1) NOT NULL DEFAULT 1,
	UNIQUE KEY UX_Users_UserName (UserName)
);

CREATE TABLE IF NOT EXISTS Session (
	SessionSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	UserSys INT NOT NULL,
	InterfaceSys INT NULL,
	IPv4Address VARCHAR(500) NULL,
	StartTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
	EndTime DATETIME NULL
);

CREATE TABLE IF NOT EXISTS StatusType (
	StatusTypeSys INT NOT NULL PRIMARY KEY,
	Name VARCHAR(50) NOT NULL,
	PresentStatusType INT NULL
);
INSERT IGNORE INTO StatusType VALUES (1, 'In', 1), (2, 'Out', 2), (3, 'Unavailable', 3);

CREATE TABLE IF NOT EXISTS Status (
	StatusSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	OrganizationSys INT NOT NULL,
	Status VARCHAR(100) NOT NULL,
	StatusTypeSys INT NOT NULL,
	ColorCode INT NOT NULL DEFAULT 0,
	LocationSys INT NULL,
	RequireComment TINYINT(1) NOT NULL DEFAULT 0,
	RequireReturnTime TINYINT(1) NOT NULL DEFAULT 0,
	DefaultReturnTime TINYINT(1) NOT NULL DEFAULT 0,
	DefaultReturnMinutes INT NULL,
	Counter TINYINT(1) NOT NULL DEFAULT 0,
	SortOrder INT NOT NULL DEFAULT 0,
	CurrentValue TINYINT(1) NOT NULL DEFAULT 1
);

-- One row per contact: the status shown on the board.
CREATE TABLE IF NOT EXISTS CurrentStatus (
	ContactSys INT NOT NULL PRIMARY KEY,
	StatusSys INT NOT NULL,
	Comment VARCHAR(1000) NULL,
	DateReturning DATETIME NULL,
	LocationSys INT NULL,
	AccountSys INT NULL,
	UpdatedByUserSys INT NULL,
	DateUpdated DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
	PhoneStatus TINYINT(1) NULL,
	Idle TINYINT(1) NOT NULL DEFAULT 0,
	Counter INT NULL,
	CallHistorySys INT NULL
);

CREATE TABLE IF NOT EXISTS StatusHistory (
	StatusHistorySys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	ContactSys INT NOT NULL,
	StatusSys INT NOT NULL,
	ActionDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
	DateReturning DATETIME NULL,
	Comment VARCHAR(1000) NULL,
	UserSys INT NULL,
	SessionSys INT NULL,
	LocationSys INT NULL,
	AccountSys INT NULL,
	Idle TINYINT(1) NOT NULL DEFAULT 0
);

-- Security groups: their objects (GlobalLibrary.SecurityObject numbers) and their users.
CREATE TABLE IF NOT EXISTS SecurityGroup (
	SecurityGroupSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	OrganizationSys INT NOT NULL,
	SecurityGroup VARCHAR(200) NOT NULL
);

CREATE TABLE IF NOT EXISTS SecurityGroupObject (
	SecurityGroupSys INT NOT NULL,
	SecurityObjectSys INT NOT NULL,
	PRIMARY KEY (SecurityGroupSys, SecurityObjectSys)
);

CREATE TABLE IF NOT EXISTS UserSecurityGroup (
	UserSys INT NOT NULL,
	SecurityGroupSys INT NOT NULL,
	PRIMARY KEY (UserSys, SecurityGroupSys)
);

-- The contacts each contact marked as a friend on the board.
CREATE TABLE IF NOT EXISTS MyFriends (
	ContactSys INT NOT NULL,
	FriendContactSys INT NOT NULL,
	PRIMARY KEY (ContactSys, FriendContactSys)
);

-- Contact details the board shows (written by the people editors' eb_InsertUpdateUser).
ALTER TABLE Contact ADD COLUMN IF NOT EXISTS DOB DATETIME NULL;
ALTER TABLE Contact ADD COLUMN IF NOT EXISTS MedicalRecordNumber VARCHAR(100) NULL;
ALTER TABLE Contact ADD COLUMN IF NOT EXISTS MobileCarrierSys INT NULL;
ALTER TABLE Contact ADD COLUMN IF NOT EXISTS UserID VARCHAR(100) NULL;
ALTER TABLE Contact ADD COLUMN IF NOT EXISTS UserPIN VARCHAR(50) NULL;
ALTER TABLE Contact ADD COLUMN IF NOT EXISTS AIMAccountName VARCHAR(200) NULL;
ALTER TABLE Contact ADD COLUMN IF NOT EXISTS MSNAccountName VARCHAR(200) NULL;
ALTER TABLE Contact ADD COLUMN IF NOT EXISTS SkypeUserName VARCHAR(200) NULL;
ALTER TABLE Contact ADD COLUMN IF NOT EXISTS ShowHomeInfo TINYINT(1) NOT NULL DEFAULT 0;
ALTER TABLE Contact ADD COLUMN IF NOT EXISTS WorkingTimeStart DATETIME NULL;
ALTER TABLE Contact ADD COLUMN IF NOT EXISTS WorkingTimeEnd DATETIME NULL;
ALTER TABLE Contact ADD COLUMN IF NOT EXISTS TagID VARCHAR(100) NULL;
ALTER TABLE Contact ADD COLUMN IF NOT EXISTS IMEI VARCHAR(100) NULL;
