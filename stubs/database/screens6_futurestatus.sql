-- Stands in for the maker's SQL Server database (future statuses: statuses set ahead of time by
-- the user, a calendar or Outlook sync): the table and procedures the screens call through the
-- data layer. Safe to load again.

CREATE TABLE IF NOT EXISTS FutureStatus (
	FutureStatusSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	ContactSys INT NOT NULL,
	StatusSys INT NOT NULL,
	StartDate DATETIME NOT NULL,
	DateReturning DATETIME NULL,
	Comment VARCHAR(1000) NULL,
	LocationSys INT NULL,
	AccountSys INT NULL,
	CompanyCalendar TINYINT(1) NOT NULL DEFAULT 0,
	AutoReturnStatus TINYINT(1) NOT NULL DEFAULT 0,
	ReturnStatusSys INT NULL,
	OutlookEntryID VARCHAR(400) NULL,
	HasHigherPrecedence TINYINT(1) NOT NULL DEFAULT 0,
	Processed TINYINT(1) NOT NULL DEFAULT 0,
	UserSys INT NULL,
	SessionSys INT NULL,
	DateAdded DATETIME NOT NULL,
	DateUpdated DATETIME NULL,
	CurrentValue TINYINT(1) NOT NULL DEFAULT 1,
	KEY IX_FutureStatus_Contact (ContactSys, StartDate)
);

DELIMITER //

DROP PROCEDURE IF EXISTS eb_SetFutureStatus //
CREATE PROCEDURE eb_SetFutureStatus(IN ContactSys INT, IN UserSys INT, IN StatusSys INT, IN ReturningDate DATETIME, IN ReturningTime TIME,
	IN Comment VARCHAR(1000), IN SessionSys INT, IN LocationSys INT, IN AccountSys INT, IN FutureStatusSys INT, IN StartDate DATETIME,
	IN CompanyCalendar TINYINT, IN FullUpdate TINYINT, IN OutlookEntryID VARCHAR(400), IN HasHigherPrecedence TINYINT, IN AutoReturnStatus TINYINT,
	IN ReturnStatusSys INT)
BEGIN
	-- The returning date takes the returning time when both are given. Without a key an entry
	-- synchronised from Outlook (OutlookEntryID) updates the entry it made before.
	DECLARE vSys INT DEFAULT FutureStatusSys;
	DECLARE vReturning DATETIME DEFAULT CASE WHEN ReturningDate IS NOT NULL AND ReturningTime IS NOT NULL
		THEN TIMESTAMP(DATE(ReturningDate), ReturningTime) ELSE ReturningDate END;
	IF (vSys IS NULL OR vSys <= 0) AND OutlookEntryID IS NOT NULL THEN
		SELECT MIN(f.FutureStatusSys) INTO vSys FROM FutureStatus f
		WHERE f.ContactSys = ContactSys AND f.OutlookEntryID = OutlookEntryID AND f.StartDate = StartDate AND f.CurrentValue = 1;
	END IF;
	IF vSys IS NULL OR vSys <= 0 THEN
		INSERT INTO FutureStatus (ContactSys, StatusSys, StartDate, DateReturning, Comment, LocationSys, AccountSys, CompanyCalendar, AutoReturnStatus,
			ReturnStatusSys, OutlookEntryID, HasHigherPrecedence, UserSys, SessionSys, DateAdded)
		VALUES (ContactSys, StatusSys, StartDate, vReturning, Comment, LocationSys, AccountSys, IFNULL(CompanyCalendar, 0), IFNULL(AutoReturnStatus, 0),
			ReturnStatusSys, OutlookEntryID, IFNULL(HasHigherPrecedence, 0), UserSys, SessionSys, NOW());
		SET vSys = LAST_INSERT_ID();
	ELSE
		UPDATE FutureStatus f
		SET f.StatusSys = IFNULL(StatusSys, f.StatusSys), f.StartDate = IFNULL(StartDate, f.StartDate), f.DateReturning = vReturning,
			f.Comment = Comment, f.LocationSys = LocationSys, f.AccountSys = AccountSys, f.CompanyCalendar = IFNULL(CompanyCalendar, f.CompanyCalendar),
			f.AutoReturnStatus = IFNULL(AutoReturnStatus, f.AutoReturnStatus), f.ReturnStatusSys = ReturnStatusSys,
			f.OutlookEntryID = IFNULL(OutlookEntryID, f.OutlookEntryID), f.HasHigherPrecedence = IFNULL(HasHigherPrecedence, f.HasHigherPrecedence),
			f.UserSys = UserSys, f.SessionSys = SessionSys, f.DateUpdated = NOW(), f.Processed = 0
		WHERE f.FutureStatusSys = vSys;
	END IF;
	SELECT f.FutureStatusSys FROM FutureStatus f WHERE f.FutureStatusSys = vSys;
END //

DROP PROCEDURE IF EXISTS eb_GetFutureStatuses //
CREATE PROCEDURE eb_GetFutureStatuses(IN ContactSys INT, IN StartDate DATETIME, IN EndDate DATETIME, IN OutlookEntryID VARCHAR(400))
BEGIN
	SELECT f.FutureStatusSys, f.ContactSys, f.StatusSys, s.Status, f.StartDate, f.DateReturning, f.Comment, f.LocationSys, f.AccountSys,
		CAST(f.CompanyCalendar AS SIGNED) AS CompanyCalendar, CAST(f.AutoReturnStatus AS SIGNED) AS AutoReturnStatus,
		IFNULL(f.ReturnStatusSys, 0) AS ReturnStatusSys, rs.Status AS AutoReturnStatus1, f.OutlookEntryID,
		CAST(f.HasHigherPrecedence AS SIGNED) AS HasHigherPrecedence, CAST(f.Processed AS SIGNED) AS Processed, f.UserSys, f.DateAdded, f.DateUpdated
	FROM FutureStatus f JOIN Status s ON s.StatusSys = f.StatusSys LEFT JOIN Status rs ON rs.StatusSys = f.ReturnStatusSys
	WHERE f.ContactSys = ContactSys AND f.CurrentValue = 1
		AND (StartDate IS NULL OR IFNULL(f.DateReturning, f.StartDate) >= StartDate) AND (EndDate IS NULL OR f.StartDate <= EndDate)
		AND (OutlookEntryID IS NULL OR f.OutlookEntryID LIKE OutlookEntryID)
	ORDER BY f.StartDate, f.FutureStatusSys;
END //

DROP PROCEDURE IF EXISTS eb_FutureStatusRemove //
CREATE PROCEDURE eb_FutureStatusRemove(IN UserSys INT, IN FutureStatusSys INT, IN OutlookEntryID VARCHAR(400))
BEGIN
	DELETE v FROM FutureStatusColumnValue v
	WHERE v.FutureStatusSys IN (SELECT f.FutureStatusSys FROM FutureStatus f
		WHERE f.FutureStatusSys = FutureStatusSys OR (FutureStatusSys IS NULL AND f.OutlookEntryID = OutlookEntryID));
	DELETE f FROM FutureStatus f WHERE f.FutureStatusSys = FutureStatusSys OR (FutureStatusSys IS NULL AND f.OutlookEntryID = OutlookEntryID);
END //

DROP PROCEDURE IF EXISTS eb_GetFutureStatusColumnValues //
CREATE PROCEDURE eb_GetFutureStatusColumnValues(IN ContactSys INT, IN StartDate DATETIME, IN EndDate DATETIME)
BEGIN
	SELECT v.FutureStatusColumnValueSys, v.FutureStatusSys, v.CustomColumnSys, v.ColumnValue
	FROM FutureStatusColumnValue v JOIN FutureStatus f ON f.FutureStatusSys = v.FutureStatusSys
	WHERE f.ContactSys = ContactSys AND f.CurrentValue = 1
		AND (StartDate IS NULL OR IFNULL(f.DateReturning, f.StartDate) >= StartDate) AND (EndDate IS NULL OR f.StartDate <= EndDate);
END //

DROP PROCEDURE IF EXISTS eb_SearchFutureStatusColumnValues //
CREATE PROCEDURE eb_SearchFutureStatusColumnValues(IN FutureStatusColumnValueSys INT, IN FutureStatusSys INT, IN CustomColumnSys INT, IN ColumnValue TEXT,
	IN ContactSys INT, IN FromDate DATETIME, IN ToDate DATETIME)
BEGIN
	SELECT v.FutureStatusColumnValueSys, v.FutureStatusSys, v.CustomColumnSys, v.ColumnValue
	FROM FutureStatusColumnValue v JOIN FutureStatus f ON f.FutureStatusSys = v.FutureStatusSys
	WHERE (FutureStatusColumnValueSys IS NULL OR v.FutureStatusColumnValueSys = FutureStatusColumnValueSys)
		AND (FutureStatusSys IS NULL OR v.FutureStatusSys = FutureStatusSys) AND (CustomColumnSys IS NULL OR v.CustomColumnSys = CustomColumnSys)
		AND (ColumnValue IS NULL OR v.ColumnValue = ColumnValue) AND (ContactSys IS NULL OR f.ContactSys = ContactSys)
		AND (FromDate IS NULL OR f.StartDate >= FromDate) AND (ToDate IS NULL OR f.StartDate <= ToDate);
END //

DELIMITER ;

-- Calendar events of the schedule; an event can set a future status for the people on it.
CREATE TABLE IF NOT EXISTS CalendarEvent (
	EventSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	OrganizationSys INT NOT NULL,
	EventName VARCHAR(400) NULL,
	EventDescription TEXT NULL,
	UserSys INT NULL,
	ContactSys INT NULL,
	AllDay TINYINT(1) NOT NULL DEFAULT 0,
	ExcludeMe TINYINT(1) NOT NULL DEFAULT 0,
	AddFutureStatus TINYINT(1) NOT NULL DEFAULT 0,
	MeOnly TINYINT(1) NOT NULL DEFAULT 0,
	FutureStatusSys INT NULL,
	AutoReturnStatus TINYINT(1) NOT NULL DEFAULT 0,
	FutureStatusMessage VARCHAR(1000) NULL,
	PrivateNote TEXT NULL,
	EmailNote TEXT NULL,
	AutoAccept TINYINT(1) NOT NULL DEFAULT 0,
	ResourceSysString TEXT NULL,
	ContactSysString TEXT NULL,
	StartDateTime DATETIME NULL,
	EndDateTime DATETIME NULL,
	Recurrence TINYINT(1) NOT NULL DEFAULT 0,
	RecurrenceData TEXT NULL,
	ScheduleDescription VARCHAR(1000) NULL,
	CurrentValue TINYINT(1) NOT NULL DEFAULT 1
);

ALTER TABLE FutureStatus ADD COLUMN IF NOT EXISTS EventSys INT NULL;

DELIMITER //

DROP PROCEDURE IF EXISTS eb_InsertUpdateEvents //
CREATE PROCEDURE eb_InsertUpdateEvents(IN Action INT, IN EventSys INT, IN OrganizationSys INT, IN EventName VARCHAR(400), IN EventDescription TEXT,
	IN UserSys INT, IN ContactSys INT, IN AllDay TINYINT, IN ExcludeMe TINYINT, IN AddFutureStatus TINYINT, IN MeOnly TINYINT, IN FutureStatus INT,
	IN AutoReturnStatus TINYINT, IN FutureStatusMessage VARCHAR(1000), IN PrivateNote TEXT, IN EmailNote TEXT, IN AutoAccept TINYINT,
	IN ResourceSysString TEXT, IN ContactSysString TEXT, IN StartDateTime DATETIME, IN EndDateTime DATETIME, IN Recurrence TINYINT,
	IN RecurringTypeSys INT, IN RunOnceLaunchDateTime VARCHAR(50), IN DailyFrequencyTypeSys INT, IN DurationStartDate VARCHAR(50),
	IN DurationEndDate VARCHAR(50), IN DailyStartTime VARCHAR(50), IN DailyEndTime VARCHAR(50), IN DailyOccursOnceTime VARCHAR(50),
	IN DailyOccursEvery INT, IN RecursEveryPeriod INT, IN SelectedDayCode VARCHAR(50), IN MonthlyDay INT, IN MonthlyFrequencyTypeSys INT,
	IN MonthlyWeekOrderSys INT, IN OccurrenceDurationInSeconds INT, IN ScheduleDescription VARCHAR(1000))
BEGIN
	-- Action 3 deletes the event; otherwise it is added (no key) or changed. A non-recurring
	-- event that adds a future status gives one to each person on it (the organiser too unless
	-- ExcludeMe, only the organiser when MeOnly).
	DECLARE vSys INT DEFAULT EventSys;
	DECLARE vRecurrence TEXT DEFAULT CASE WHEN IFNULL(Recurrence, 0) = 1 THEN JSON_OBJECT('RecurringTypeSys', RecurringTypeSys,
		'RunOnceLaunchDateTime', RunOnceLaunchDateTime, 'DailyFrequencyTypeSys', DailyFrequencyTypeSys, 'DurationStartDate', DurationStartDate,
		'DurationEndDate', DurationEndDate, 'DailyStartTime', DailyStartTime, 'DailyEndTime', DailyEndTime, 'DailyOccursOnceTime', DailyOccursOnceTime,
		'DailyOccursEvery', DailyOccursEvery, 'RecursEveryPeriod', RecursEveryPeriod, 'SelectedDayCode', SelectedDayCode, 'MonthlyDay', MonthlyDay,
		'MonthlyFrequencyTypeSys', MonthlyFrequencyTypeSys, 'MonthlyWeekOrderSys', MonthlyWeekOrderSys,
		'OccurrenceDurationInSeconds', OccurrenceDurationInSeconds) END;
	IF vSys IS NOT NULL AND vSys > 0 THEN
		DELETE f FROM FutureStatus f WHERE f.EventSys = vSys;
	END IF;
	IF Action = 3 THEN
		DELETE e FROM CalendarEvent e WHERE e.EventSys = vSys;
	ELSE
		IF vSys IS NULL OR vSys <= 0 THEN
			INSERT INTO CalendarEvent (OrganizationSys) VALUES (OrganizationSys);
			SET vSys = LAST_INSERT_ID();
		END IF;
		UPDATE CalendarEvent e
		SET e.EventName = EventName, e.EventDescription = EventDescription, e.UserSys = UserSys, e.ContactSys = ContactSys, e.AllDay = IFNULL(AllDay, 0),
			e.ExcludeMe = IFNULL(ExcludeMe, 0), e.AddFutureStatus = IFNULL(AddFutureStatus, 0), e.MeOnly = IFNULL(MeOnly, 0), e.FutureStatusSys = FutureStatus,
			e.AutoReturnStatus = IFNULL(AutoReturnStatus, 0), e.FutureStatusMessage = FutureStatusMessage, e.PrivateNote = PrivateNote,
			e.EmailNote = EmailNote, e.AutoAccept = IFNULL(AutoAccept, 0), e.ResourceSysString = ResourceSysString, e.ContactSysString = ContactSysString,
			e.StartDateTime = StartDateTime, e.EndDateTime = EndDateTime, e.Recurrence = IFNULL(Recurrence, 0), e.RecurrenceData = vRecurrence,
			e.ScheduleDescription = ScheduleDescription
		WHERE e.EventSys = vSys;
		IF IFNULL(AddFutureStatus, 0) = 1 AND IFNULL(Recurrence, 0) = 0 AND FutureStatus IS NOT NULL AND StartDateTime IS NOT NULL THEN
			INSERT INTO FutureStatus (ContactSys, StatusSys, StartDate, DateReturning, Comment, AutoReturnStatus, CompanyCalendar, UserSys, DateAdded, EventSys)
			SELECT p.ContactSys, FutureStatus, StartDateTime, EndDateTime, IFNULL(FutureStatusMessage, EventName), IFNULL(AutoReturnStatus, 0), 1,
				UserSys, NOW(), vSys
			FROM (SELECT ContactSys AS ContactSys FROM DUAL WHERE IFNULL(ExcludeMe, 0) = 0
				UNION SELECT jt.ContactSys FROM JSON_TABLE(eb_ListToJson(ContactSysString), '$[*]' COLUMNS (ContactSys INT PATH '$')) jt
				WHERE IFNULL(MeOnly, 0) = 0) p
			WHERE p.ContactSys IS NOT NULL;
		END IF;
	END IF;
	SELECT e.EventSys FROM CalendarEvent e WHERE e.EventSys = vSys;
END //

DELIMITER ;
