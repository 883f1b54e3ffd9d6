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
-- The status an auto-return entry replaced at its start, kept until its return is applied.
ALTER TABLE FutureStatus ADD COLUMN IF NOT EXISTS PreviousStatusSys INT NULL;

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

-- The maker's server's work, done here when the board reads the statuses (eb_GetUserStatuses):
-- each future status of the organisation that is due becomes its contact's current status, with
-- its status history row, and is marked Processed; one whose return has already passed is only
-- marked. An auto-return entry applied so keeps the status it replaced, and at its return the
-- contact gets its return status, or for 0, -1 or none that kept status, with a history row at the
-- return time. Returns go first, so an entry starting as another returns wins. Each row is claimed
-- first, so boards reading at once apply it once.
DROP PROCEDURE IF EXISTS eb_int_ProcessFutureStatuses //
CREATE PROCEDURE eb_int_ProcessFutureStatuses(IN OrganizationSys INT)
BEGIN
	FOR r IN (SELECT f.*, IF(f.ReturnStatusSys > 0, f.ReturnStatusSys, f.PreviousStatusSys) AS ReturnTo FROM FutureStatus f JOIN Contact c ON c.ContactSys = f.ContactSys
		WHERE c.OrganizationSys = OrganizationSys AND f.PreviousStatusSys IS NOT NULL AND f.AutoReturnStatus = 1 AND f.CurrentValue = 1
			AND f.DateReturning <= NOW()
		ORDER BY f.DateReturning, f.FutureStatusSys) DO
		UPDATE FutureStatus f SET f.PreviousStatusSys = NULL WHERE f.FutureStatusSys = r.FutureStatusSys AND f.PreviousStatusSys IS NOT NULL;
		IF ROW_COUNT() = 1 AND r.ReturnTo > 0 THEN
			UPDATE CurrentStatus cs SET cs.StatusSys = r.ReturnTo, cs.Comment = NULL,
				cs.DateReturning = NULL, cs.UpdatedByUserSys = r.UserSys, cs.DateUpdated = NOW(), cs.Idle = 0, cs.Counter = NULL
			WHERE cs.ContactSys = r.ContactSys;
			INSERT INTO StatusHistory (ContactSys, StatusSys, ActionDate, UserSys, SessionSys)
			VALUES (r.ContactSys, r.ReturnTo, r.DateReturning, r.UserSys, r.SessionSys);
		END IF;
	END FOR;
	FOR r IN (SELECT f.* FROM FutureStatus f JOIN Contact c ON c.ContactSys = f.ContactSys
		WHERE c.OrganizationSys = OrganizationSys AND f.Processed = 0 AND f.CurrentValue = 1 AND f.StartDate <= NOW()
		ORDER BY f.StartDate, f.FutureStatusSys) DO
		UPDATE FutureStatus f SET f.Processed = 1 WHERE f.FutureStatusSys = r.FutureStatusSys AND f.Processed = 0;
		IF ROW_COUNT() = 1 AND (r.DateReturning IS NULL OR r.DateReturning > NOW()) THEN
			UPDATE FutureStatus f SET f.PreviousStatusSys = IFNULL(f.PreviousStatusSys, IFNULL((SELECT cs.StatusSys FROM CurrentStatus cs WHERE cs.ContactSys = r.ContactSys), 0))
			WHERE f.FutureStatusSys = r.FutureStatusSys AND f.AutoReturnStatus = 1;
			INSERT INTO CurrentStatus (ContactSys, StatusSys, Comment, DateReturning, LocationSys, AccountSys, UpdatedByUserSys, DateUpdated)
			VALUES (r.ContactSys, r.StatusSys, r.Comment, r.DateReturning, r.LocationSys, r.AccountSys, r.UserSys, NOW())
			ON DUPLICATE KEY UPDATE StatusSys = r.StatusSys, Comment = r.Comment, DateReturning = r.DateReturning, LocationSys = r.LocationSys,
				AccountSys = r.AccountSys, UpdatedByUserSys = r.UserSys, DateUpdated = NOW(), Idle = 0, Counter = NULL;
			INSERT INTO StatusHistory (ContactSys, StatusSys, ActionDate, DateReturning, Comment, UserSys, SessionSys, LocationSys, AccountSys)
			VALUES (r.ContactSys, r.StatusSys, r.StartDate, r.DateReturning, r.Comment, r.UserSys, r.SessionSys, r.LocationSys, r.AccountSys);
		END IF;
	END FOR;
END //

DROP PROCEDURE IF EXISTS eb_GetFutureStatuses //
CREATE PROCEDURE eb_GetFutureStatuses(IN ContactSys INT, IN StartDate DATETIME, IN EndDate DATETIME, IN OutlookEntryID VARCHAR(400))
BEGIN
	SELECT f.FutureStatusSys, f.ContactSys, f.StatusSys, s.Status, f.StartDate, f.DateReturning, f.Comment, f.LocationSys, f.AccountSys,
		CAST(f.CompanyCalendar AS SIGNED) AS CompanyCalendar, CAST(f.AutoReturnStatus AS SIGNED) AS AutoReturnStatus,
		IFNULL(f.ReturnStatusSys, 0) AS ReturnStatusSys, rs.Status AS AutoReturnStatus1, f.OutlookEntryID,
		CASE WHEN f.AutoReturnStatus = 1 THEN IFNULL(rs.Status, '[Previous Status]') END AS ReturnStatus,
		CAST(f.HasHigherPrecedence AS SIGNED) AS HasHigherPrecedence, CAST(f.Processed AS SIGNED) AS Processed, f.UserSys, f.DateAdded, f.DateUpdated,
		TRIM(CONCAT(IFNULL(cc.FirstName, ''), ' ', IFNULL(cc.LastName, ''))) AS CreatorName
	FROM FutureStatus f JOIN Status s ON s.StatusSys = f.StatusSys LEFT JOIN Status rs ON rs.StatusSys = f.ReturnStatusSys
		LEFT JOIN Users cu ON cu.UserSys = f.UserSys LEFT JOIN Contact cc ON cc.ContactSys = cu.ContactSys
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

-- Calendar events of the schedule: their people and resources (";"-separated keys), recurrence,
-- and the future status (AddFutureStatus, a status key) they give their people when FutureStatus.
CREATE TABLE IF NOT EXISTS CalendarEvent (
	EventSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	OrganizationSys INT NOT NULL,
	EventName VARCHAR(400) NULL,
	EventDescription TEXT NULL,
	UserSys INT NULL,
	ContactSys INT NULL,
	AllDay TINYINT(1) NOT NULL DEFAULT 0,
	ExcludeMe TINYINT(1) NOT NULL DEFAULT 0,
	AddFutureStatus INT NULL,
	MeOnly TINYINT(1) NOT NULL DEFAULT 0,
	FutureStatus TINYINT(1) NOT NULL DEFAULT 0,
	AutoReturnStatus TINYINT(1) NOT NULL DEFAULT 0,
	FutureStatusMessage VARCHAR(1000) NULL,
	PrivateNote TINYINT(1) NOT NULL DEFAULT 0,
	EmailNote TINYINT(1) NOT NULL DEFAULT 0,
	AutoAccept TINYINT(1) NOT NULL DEFAULT 0,
	ResourceSysString TEXT NULL,
	ContactSysString TEXT NULL,
	StartDateTime DATETIME NULL,
	EndDateTime DATETIME NULL,
	Recurrence TINYINT(1) NOT NULL DEFAULT 0,
	RecurringTypeSys INT NULL,
	RunOnceLaunchDateTime DATETIME NULL,
	DailyFrequencyTypeSys INT NULL,
	DurationStartDate DATETIME NULL,
	DurationEndDate DATETIME NULL,
	DailyStartTime DATETIME NULL,
	DailyEndTime DATETIME NULL,
	DailyOccursOnceTime DATETIME NULL,
	DailyOccursEvery INT NULL,
	RecursEveryPeriod INT NULL,
	SelectedDayCode VARCHAR(50) NULL,
	MonthlyDay INT NULL,
	MonthlyFrequencyTypeSys INT NULL,
	MonthlyWeekOrderSys INT NULL,
	OccurrenceDurationInSeconds INT NULL,
	ScheduleDescription VARCHAR(1000) NULL
);

ALTER TABLE FutureStatus ADD COLUMN IF NOT EXISTS EventSys INT NULL;

DELIMITER //

DROP PROCEDURE IF EXISTS eb_InsertUpdateEvents //
CREATE PROCEDURE eb_InsertUpdateEvents(IN Action INT, IN EventSys INT, IN OrganizationSys INT, IN EventName VARCHAR(400), IN EventDescription TEXT,
	IN UserSys INT, IN ContactSys INT, IN AllDay TINYINT, IN ExcludeMe TINYINT, IN AddFutureStatus INT, IN MeOnly TINYINT, IN FutureStatus TINYINT,
	IN AutoReturnStatus TINYINT, IN FutureStatusMessage VARCHAR(1000), IN PrivateNote TINYINT, IN EmailNote TINYINT, IN AutoAccept TINYINT,
	IN ResourceSysString TEXT, IN ContactSysString TEXT, IN StartDateTime DATETIME, IN EndDateTime DATETIME, IN Recurrence TINYINT,
	IN RecurringTypeSys INT, IN RunOnceLaunchDateTime DATETIME, IN DailyFrequencyTypeSys INT, IN DurationStartDate DATETIME,
	IN DurationEndDate DATETIME, IN DailyStartTime DATETIME, IN DailyEndTime DATETIME, IN DailyOccursOnceTime DATETIME,
	IN DailyOccursEvery INT, IN RecursEveryPeriod INT, IN SelectedDayCode VARCHAR(50), IN MonthlyDay INT, IN MonthlyFrequencyTypeSys INT,
	IN MonthlyWeekOrderSys INT, IN OccurrenceDurationInSeconds INT, IN ScheduleDescription VARCHAR(1000))
BEGIN
	-- Action 3 deletes the event; otherwise it is added (no key) or changed. A non-recurring
	-- event with FutureStatus gives the status AddFutureStatus to each person on it (the
	-- organiser too unless ExcludeMe, only the organiser when MeOnly).
	DECLARE vSys INT DEFAULT EventSys;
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
			e.ExcludeMe = IFNULL(ExcludeMe, 0), e.AddFutureStatus = AddFutureStatus, e.MeOnly = IFNULL(MeOnly, 0), e.FutureStatus = IFNULL(FutureStatus, 0),
			e.AutoReturnStatus = IFNULL(AutoReturnStatus, 0), e.FutureStatusMessage = FutureStatusMessage, e.PrivateNote = IFNULL(PrivateNote, 0),
			e.EmailNote = IFNULL(EmailNote, 0), e.AutoAccept = IFNULL(AutoAccept, 0), e.ResourceSysString = ResourceSysString,
			e.ContactSysString = ContactSysString, e.StartDateTime = StartDateTime, e.EndDateTime = EndDateTime, e.Recurrence = IFNULL(Recurrence, 0),
			e.RecurringTypeSys = RecurringTypeSys, e.RunOnceLaunchDateTime = RunOnceLaunchDateTime, e.DailyFrequencyTypeSys = DailyFrequencyTypeSys,
			e.DurationStartDate = DurationStartDate, e.DurationEndDate = DurationEndDate, e.DailyStartTime = DailyStartTime, e.DailyEndTime = DailyEndTime,
			e.DailyOccursOnceTime = DailyOccursOnceTime, e.DailyOccursEvery = DailyOccursEvery, e.RecursEveryPeriod = RecursEveryPeriod,
			e.SelectedDayCode = SelectedDayCode, e.MonthlyDay = MonthlyDay, e.MonthlyFrequencyTypeSys = MonthlyFrequencyTypeSys,
			e.MonthlyWeekOrderSys = MonthlyWeekOrderSys, e.OccurrenceDurationInSeconds = OccurrenceDurationInSeconds, e.ScheduleDescription = ScheduleDescription
		WHERE e.EventSys = vSys;
		IF IFNULL(FutureStatus, 0) = 1 AND AddFutureStatus > 0 AND IFNULL(Recurrence, 0) = 0 AND StartDateTime IS NOT NULL THEN
			INSERT INTO FutureStatus (ContactSys, StatusSys, StartDate, DateReturning, Comment, AutoReturnStatus, CompanyCalendar, UserSys, DateAdded, EventSys)
			SELECT p.ContactSys, AddFutureStatus, StartDateTime, EndDateTime, IFNULL(FutureStatusMessage, EventName), IFNULL(AutoReturnStatus, 0), 1,
				UserSys, NOW(), vSys
			FROM (SELECT ContactSys AS ContactSys FROM DUAL WHERE IFNULL(ExcludeMe, 0) = 0
				UNION SELECT jt.ContactSys FROM JSON_TABLE(eb_ListToJson(ContactSysString), '$[*]' COLUMNS (ContactSys INT PATH '$')) jt
				WHERE IFNULL(MeOnly, 0) = 0) p
			WHERE p.ContactSys IS NOT NULL;
		END IF;
	END IF;
	SELECT e.EventSys FROM CalendarEvent e WHERE e.EventSys = vSys;
END //

DROP PROCEDURE IF EXISTS eb_GetEvents //
CREATE PROCEDURE eb_GetEvents(IN OrganizationSys INT, IN StartDate DATETIME, IN EndDate DATETIME)
BEGIN
	-- The organisation's events that overlap the range (recurring ones over their whole span),
	-- with their resources and people: the keys (ResourceNameString, ContactNameString, which the
	-- schedule reads the keys from) and the names (…Ex, the list view's columns).
	SELECT e.EventSys, e.EventName, e.EventDescription, e.UserSys, e.ContactSys, e.StartDateTime, e.EndDateTime,
		e.StartDateTime AS StartDate, e.EndDateTime AS DateReturning, IFNULL(e.FutureStatusMessage, e.EventName) AS Comment,
		CAST(e.AllDay AS SIGNED) AS AllDay, CAST(e.MeOnly AS SIGNED) AS MeOnly, CAST(e.ExcludeMe AS SIGNED) AS ExcludeMe,
		IFNULL(e.AddFutureStatus, 0) AS AddFutureStatus, IFNULL(e.AddFutureStatus, 0) AS StatusSys, s.Status, CAST(e.AutoAccept AS SIGNED) AS AutoAccept,
		e.FutureStatus, e.AutoReturnStatus, e.FutureStatusMessage, e.PrivateNote, e.EmailNote, e.ResourceSysString, e.ContactSysString,
		e.ResourceSysString AS ResourceNameString, e.ContactSysString AS ContactNameString,
		(SELECT GROUP_CONCAT(r.ResourceName ORDER BY r.ResourceName SEPARATOR ';')
			FROM JSON_TABLE(eb_ListToJson(e.ResourceSysString), '$[*]' COLUMNS (Sys INT PATH '$')) jt JOIN Resource r ON r.ResourceSys = jt.Sys)
			AS ResourceNameStringEx,
		(SELECT GROUP_CONCAT(TRIM(CONCAT(IFNULL(c.FirstName, ''), ' ', IFNULL(c.LastName, ''))) ORDER BY c.LastName, c.FirstName SEPARATOR ';')
			FROM JSON_TABLE(eb_ListToJson(e.ContactSysString), '$[*]' COLUMNS (Sys INT PATH '$')) jt JOIN Contact c ON c.ContactSys = jt.Sys)
			AS ContactNameStringEx,
		e.Recurrence, e.ScheduleDescription, e.RecurringTypeSys, e.RunOnceLaunchDateTime, e.DailyFrequencyTypeSys, e.DurationStartDate,
		e.DurationEndDate, e.DailyStartTime, e.DailyEndTime, e.DailyOccursOnceTime, e.DailyOccursEvery, e.RecursEveryPeriod, e.SelectedDayCode,
		e.MonthlyDay, e.MonthlyFrequencyTypeSys, e.MonthlyWeekOrderSys, IFNULL(e.OccurrenceDurationInSeconds, 0) AS OccurrenceDurationInSeconds,
		TRIM(CONCAT(IFNULL(cc.FirstName, ''), ' ', IFNULL(cc.LastName, ''))) AS CreatorName
	FROM CalendarEvent e LEFT JOIN Status s ON s.StatusSys = e.AddFutureStatus
		LEFT JOIN Users cu ON cu.UserSys = e.UserSys LEFT JOIN Contact cc ON cc.ContactSys = cu.ContactSys
	WHERE e.OrganizationSys = OrganizationSys
		AND (EndDate IS NULL OR IF(e.Recurrence = 1, IFNULL(e.DurationStartDate, e.StartDateTime), e.StartDateTime) < EndDate)
		AND (StartDate IS NULL OR IF(e.Recurrence = 1, IFNULL(e.DurationEndDate, '9999-12-31'), e.EndDateTime) > StartDate)
	ORDER BY e.StartDateTime, e.EventSys;
END //

-- A resource's status history (ResourceStatusHistoryForm), from the events that hold it as the
-- board's Resources view shows them: "In use" at an event's start (until its end, set by the event
-- and its organiser), "Available" again at its end; the changes made so far from FromDate to before
-- ToDate, oldest first. The colours are ARGB values (dark red, dark green).
DROP PROCEDURE IF EXISTS eb_GetResourceStatusHistory //
CREATE PROCEDURE eb_GetResourceStatusHistory(IN ResourceSys INT, IN FromDate DATETIME, IN ToDate DATETIME)
BEGIN
	WITH held AS (SELECT e.StartDateTime, e.EndDateTime, e.EventName, e.EventDescription,
			TRIM(CONCAT(IFNULL(c.FirstName, ''), ' ', IFNULL(c.LastName, ''))) AS UpdateByUser
		FROM CalendarEvent e LEFT JOIN Users u ON u.UserSys = e.UserSys LEFT JOIN Contact c ON c.ContactSys = u.ContactSys
		WHERE e.StartDateTime IS NOT NULL AND EXISTS (SELECT 1 FROM JSON_TABLE(eb_ListToJson(e.ResourceSysString), '$[*]'
			COLUMNS (Sys INT PATH '$')) jt WHERE jt.Sys = ResourceSys))
	SELECT h.* FROM (
		SELECT ResourceSys AS ResourceSys, StartDateTime AS `TimeStamp`, 'In use' AS Availability, -7667712 AS AvailabilityColorCode,
			EndDateTime AS DateReturning, EventName, UpdateByUser, EventDescription AS Comment FROM held
		UNION ALL
		SELECT ResourceSys, EndDateTime, 'Available', -16751616, NULL, EventName, UpdateByUser, NULL FROM held WHERE EndDateTime IS NOT NULL) h
	WHERE h.`TimeStamp` >= FromDate AND h.`TimeStamp` < ToDate AND h.`TimeStamp` <= NOW()
	ORDER BY h.`TimeStamp`, h.Availability = 'In use';
END //

DELIMITER ;
