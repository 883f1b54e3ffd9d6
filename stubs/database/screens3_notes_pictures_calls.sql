-- Stands in for the maker's SQL Server database and the picture store of its web service
-- (company notes, pictures and picture libraries, calendars, call history, pending
-- notifications): the tables and procedures the screens call through the data layer. Safe to
-- load again.

CREATE TABLE IF NOT EXISTS ContactNote (
	NoteSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	ParentNoteSys INT NULL,
	OrganizationSys INT NOT NULL,
	NoteText TEXT NOT NULL,
	EnteredByContactSys INT NOT NULL,
	UserSys INT NULL,
	PrivateNote BOOLEAN NOT NULL DEFAULT 0,
	DateEntered DATETIME NOT NULL,
	CurrentValue BOOLEAN NOT NULL DEFAULT 1,
	KEY IX_ContactNote_Organization (OrganizationSys, DateEntered)
);

CREATE TABLE IF NOT EXISTS ContactNoteRead (
	NoteSys INT NOT NULL,
	ContactSys INT NOT NULL,
	DateRead DATETIME NOT NULL,
	PRIMARY KEY (NoteSys, ContactSys)
);

CREATE TABLE IF NOT EXISTS ImagesLibrary (
	ImagesLibrarySys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	OrganizationSys INT NOT NULL,
	ImagesLibraryName VARCHAR(200) NOT NULL,
	CurrentValue BOOLEAN NOT NULL DEFAULT 1
);

-- A picture of a person (ContactSys) or of a library (ImagesLibrarySys); its data is stored
-- under FileName (ImageSys and the extension) in PictureFile.
CREATE TABLE IF NOT EXISTS Image (
	ImageSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	ContactSys INT NULL,
	ImagesLibrarySys INT NULL,
	OriginalFileName VARCHAR(400) NULL,
	Extension VARCHAR(20) NOT NULL,
	DateAdded DATETIME NOT NULL
);

-- The picture each person shows.
CREATE TABLE IF NOT EXISTS ContactPicture (
	ContactSys INT NOT NULL PRIMARY KEY,
	ImageSys INT NOT NULL
);

CREATE TABLE IF NOT EXISTS PictureFile (
	FileName VARCHAR(200) NOT NULL PRIMARY KEY,
	FileData LONGBLOB NOT NULL,
	DateSaved DATETIME NOT NULL
);

CREATE TABLE IF NOT EXISTS CalendarHeader (
	CalendarHeaderSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	OrganizationSys INT NOT NULL,
	OwnerContactSys INT NULL,
	CalendarName VARCHAR(200) NOT NULL,
	IsGlobalCalendar BOOLEAN NOT NULL DEFAULT 0,
	CurrentValue BOOLEAN NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS CalendarDetail (
	CalendarHeaderSys INT NOT NULL,
	ContactSys INT NOT NULL,
	PRIMARY KEY (CalendarHeaderSys, ContactSys)
);

CREATE TABLE IF NOT EXISTS CallHistory (
	CallHistorySys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	ContactSys INT NOT NULL,
	CallId INT NULL,
	DateTimeStamp DATETIME NOT NULL,
	CallStartDateTimeStamp DATETIME NULL,
	CallEndDateTimeStamp DATETIME NULL,
	PhoneNumber VARCHAR(100) NULL,
	PhoneName VARCHAR(200) NULL,
	CalledNumber VARCHAR(100) NULL,
	CalledName VARCHAR(200) NULL,
	CallStartStatus VARCHAR(100) NULL,
	CallStartStatusColorCode INT NULL,
	CallEndStatus VARCHAR(100) NULL,
	CallEndStatusColorCode INT NULL,
	IsInbound BOOLEAN NOT NULL DEFAULT 0,
	IsInternal BOOLEAN NOT NULL DEFAULT 0,
	IsServerMode BOOLEAN NOT NULL DEFAULT 0,
	IsActive BOOLEAN NOT NULL DEFAULT 0,
	LogStatusType INT NULL,
	CallState INT NULL,
	CallOrigin INT NULL,
	CallReason INT NULL,
	Details TEXT NULL,
	CurrentValue BOOLEAN NOT NULL DEFAULT 1,
	KEY IX_CallHistory_Contact (ContactSys, DateTimeStamp)
);

CREATE TABLE IF NOT EXISTS PendingNotification (
	PendingNotificationSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	ContactSys INT NOT NULL,
	FromContactSys INT NULL,
	StatusSys INT NULL,
	NoteSys INT NULL,
	FutureStatusSys INT NULL,
	CallHistorySys INT NULL,
	IsChatMessage BOOLEAN NOT NULL DEFAULT 0,
	IsRead BOOLEAN NOT NULL DEFAULT 0,
	DateCreated DATETIME NOT NULL,
	DateRead DATETIME NULL,
	Message TEXT NULL,
	KEY IX_PendingNotification_Contact (ContactSys, DateCreated)
);

DELIMITER //

DROP PROCEDURE IF EXISTS eb_AddContactNote //
CREATE PROCEDURE eb_AddContactNote(IN NoteText TEXT, IN OrganizationSys INT, IN UserSys INT, IN EnteredByContactSys INT, IN PrivateNote BOOLEAN,
	IN ParentNoteSys INT)
BEGIN
	DECLARE vSys INT;
	INSERT INTO ContactNote (ParentNoteSys, OrganizationSys, NoteText, EnteredByContactSys, UserSys, PrivateNote, DateEntered)
	VALUES (ParentNoteSys, OrganizationSys, NoteText, EnteredByContactSys, UserSys, IFNULL(PrivateNote, 0), NOW());
	SET vSys = LAST_INSERT_ID();
	INSERT IGNORE INTO ContactNoteRead (NoteSys, ContactSys, DateRead) VALUES (vSys, EnteredByContactSys, NOW());
	SELECT n.NoteSys FROM ContactNote n WHERE n.NoteSys = vSys;
END //

DROP PROCEDURE IF EXISTS eb_DeleteNote //
CREATE PROCEDURE eb_DeleteNote(IN NoteSys INT, IN UserSys INT)
BEGIN
	UPDATE ContactNote n SET n.CurrentValue = 0 WHERE n.NoteSys = NoteSys OR n.ParentNoteSys = NoteSys;
END //

DROP PROCEDURE IF EXISTS eb_SetNoteRead //
CREATE PROCEDURE eb_SetNoteRead(IN NoteSys INT, IN ContactSys INT)
BEGIN
	INSERT IGNORE INTO ContactNoteRead (NoteSys, ContactSys, DateRead) VALUES (NoteSys, ContactSys, NOW());
END //

DROP PROCEDURE IF EXISTS eb_SavePictureFile //
CREATE PROCEDURE eb_SavePictureFile(IN FileName VARCHAR(200), IN FileData LONGBLOB)
BEGIN
	DECLARE vSaved INT DEFAULT 0;
	INSERT INTO PictureFile (FileName, FileData, DateSaved) VALUES (FileName, FileData, NOW())
	ON DUPLICATE KEY UPDATE FileData = VALUES(FileData), DateSaved = VALUES(DateSaved);
	SELECT COUNT(*) INTO vSaved FROM PictureFile p WHERE p.FileName = FileName;
	SELECT vSaved AS Saved;
END //

DROP PROCEDURE IF EXISTS eb_GetPictureFile //
CREATE PROCEDURE eb_GetPictureFile(IN FileName VARCHAR(200))
BEGIN
	SELECT p.FileData FROM PictureFile p WHERE p.FileName = FileName;
END //

DROP PROCEDURE IF EXISTS eb_DeletePictureFile //
CREATE PROCEDURE eb_DeletePictureFile(IN FileName VARCHAR(200))
BEGIN
	DELETE p FROM PictureFile p WHERE p.FileName = FileName;
END //

DROP PROCEDURE IF EXISTS eb_AddImage //
CREATE PROCEDURE eb_AddImage(IN ContactSys INT, IN UserSys INT, IN OriginalFileName VARCHAR(400), IN Extension VARCHAR(20))
BEGIN
	DECLARE vSys INT;
	INSERT INTO Image (ContactSys, OriginalFileName, Extension, DateAdded) VALUES (ContactSys, OriginalFileName, IFNULL(Extension, ''), NOW());
	SET vSys = LAST_INSERT_ID();
	INSERT INTO ContactPicture (ContactSys, ImageSys) VALUES (ContactSys, vSys) ON DUPLICATE KEY UPDATE ImageSys = VALUES(ImageSys);
	SELECT i.ImageSys FROM Image i WHERE i.ImageSys = vSys;
END //

DROP PROCEDURE IF EXISTS eb_GetImages //
CREATE PROCEDURE eb_GetImages(IN ImageSys INT, IN InUse BOOLEAN, IN OrderByInUse BOOLEAN, IN ImagesLibrarySys INT, IN ContactSys INT)
BEGIN
	SELECT i.ImageSys, i.ImagesLibrarySys, i.ContactSys, CONCAT(i.ImageSys, i.Extension) AS FileName, i.OriginalFileName,
		EXISTS (SELECT 1 FROM ContactPicture cp WHERE cp.ImageSys = i.ImageSys AND (ContactSys IS NULL OR cp.ContactSys <> ContactSys)) AS InUse,
		EXISTS (SELECT 1 FROM ContactPicture cp WHERE cp.ImageSys = i.ImageSys AND cp.ContactSys = ContactSys) AS Selected
	FROM Image i
	WHERE (ImageSys IS NULL OR i.ImageSys = ImageSys)
		AND (ImagesLibrarySys IS NULL OR i.ImagesLibrarySys = ImagesLibrarySys)
		AND (ImageSys IS NOT NULL OR ImagesLibrarySys IS NOT NULL OR ContactSys IS NULL OR i.ContactSys = ContactSys)
		AND (IFNULL(InUse, 1) = 1 OR NOT EXISTS (SELECT 1 FROM ContactPicture cp WHERE cp.ImageSys = i.ImageSys AND cp.ContactSys <> IFNULL(ContactSys, -1)))
	ORDER BY CASE WHEN IFNULL(OrderByInUse, 0) = 1 THEN EXISTS (SELECT 1 FROM ContactPicture cp WHERE cp.ImageSys = i.ImageSys) ELSE 0 END, i.ImageSys;
END //

DROP PROCEDURE IF EXISTS eb_GetMyPictures //
CREATE PROCEDURE eb_GetMyPictures(IN ContactSys INT, IN UserSys INT)
BEGIN
	SELECT i.ImageSys, i.ImagesLibrarySys, i.ContactSys, CONCAT(i.ImageSys, i.Extension) AS FileName, i.OriginalFileName,
		EXISTS (SELECT 1 FROM ContactPicture cp WHERE cp.ImageSys = i.ImageSys) AS InUse,
		EXISTS (SELECT 1 FROM ContactPicture cp WHERE cp.ImageSys = i.ImageSys AND cp.ContactSys = ContactSys) AS Selected
	FROM Image i
	WHERE i.ContactSys = ContactSys AND i.ImagesLibrarySys IS NULL
	ORDER BY i.ImageSys;
END //

DROP PROCEDURE IF EXISTS eb_ImagesUpdateMyImages //
CREATE PROCEDURE eb_ImagesUpdateMyImages(IN ContactSys INT, IN UserSys INT, IN ImageSys INT)
BEGIN
	INSERT INTO ContactPicture (ContactSys, ImageSys) VALUES (ContactSys, ImageSys) ON DUPLICATE KEY UPDATE ImageSys = VALUES(ImageSys);
END //

DROP PROCEDURE IF EXISTS eb_ImagesRemove //
CREATE PROCEDURE eb_ImagesRemove(IN ImageSys INT, IN UserSys INT)
BEGIN
	DELETE cp FROM ContactPicture cp WHERE cp.ImageSys = ImageSys;
	DELETE i FROM Image i WHERE i.ImageSys = ImageSys;
END //

DROP PROCEDURE IF EXISTS GetImagesLibraries //
CREATE PROCEDURE GetImagesLibraries(IN ImagesLibrarySys INT, IN OrganizationSys INT, IN ContactSys INT)
BEGIN
	SELECT l.ImagesLibrarySys, l.OrganizationSys, l.ImagesLibraryName,
		EXISTS (SELECT 1 FROM ContactPicture cp JOIN Image i ON i.ImageSys = cp.ImageSys
			WHERE cp.ContactSys = ContactSys AND i.ImagesLibrarySys = l.ImagesLibrarySys) AS Selected
	FROM ImagesLibrary l
	WHERE (ImagesLibrarySys IS NULL OR l.ImagesLibrarySys = ImagesLibrarySys) AND l.OrganizationSys = OrganizationSys AND l.CurrentValue = 1
	ORDER BY l.ImagesLibraryName;
END //

DROP PROCEDURE IF EXISTS eb_GetCalendarHeaders //
CREATE PROCEDURE eb_GetCalendarHeaders(IN OrganizationSys INT, IN ContactSys INT)
BEGIN
	SELECT h.CalendarHeaderSys, h.OrganizationSys, h.CalendarName, h.IsGlobalCalendar, h.CurrentValue
	FROM CalendarHeader h
	WHERE h.OrganizationSys = OrganizationSys AND h.CurrentValue = 1
		AND (ContactSys IS NULL OR h.IsGlobalCalendar = 1 OR h.OwnerContactSys = ContactSys)
	ORDER BY h.CalendarName;
END //

DROP PROCEDURE IF EXISTS eb_InsertUpdateCalendarHeaders //
CREATE PROCEDURE eb_InsertUpdateCalendarHeaders(IN CalendarHeaderSys INT, IN CalendarName VARCHAR(200), IN IsGlobalCalendar BOOLEAN, IN CurrentValue INT,
	IN OrganizationSys INT, IN ContactSys INT)
BEGIN
	DECLARE vSys INT DEFAULT CalendarHeaderSys;
	IF vSys IS NULL OR vSys <= 0 THEN
		INSERT INTO CalendarHeader (OrganizationSys, OwnerContactSys, CalendarName, IsGlobalCalendar, CurrentValue)
		VALUES (OrganizationSys, ContactSys, CalendarName, IFNULL(IsGlobalCalendar, 0), IFNULL(CurrentValue, 1) <> 0);
		SET vSys = LAST_INSERT_ID();
	ELSEIF IFNULL(CurrentValue, 1) = 0 THEN
		DELETE d FROM CalendarDetail d WHERE d.CalendarHeaderSys = vSys;
		DELETE h FROM CalendarHeader h WHERE h.CalendarHeaderSys = vSys;
	ELSE
		UPDATE CalendarHeader h SET h.CalendarName = CalendarName, h.IsGlobalCalendar = IFNULL(IsGlobalCalendar, 0) WHERE h.CalendarHeaderSys = vSys;
	END IF;
	SELECT h.CalendarHeaderSys FROM CalendarHeader h WHERE h.CalendarHeaderSys = vSys;
END //

DROP PROCEDURE IF EXISTS eb_InsertUpdateCalendarDetails //
CREATE PROCEDURE eb_InsertUpdateCalendarDetails(IN CalendarHeaderSys INT, IN ContactSysList TEXT)
BEGIN
	DELETE d FROM CalendarDetail d WHERE d.CalendarHeaderSys = CalendarHeaderSys;
	INSERT IGNORE INTO CalendarDetail (CalendarHeaderSys, ContactSys)
	SELECT CalendarHeaderSys, jt.ContactSys
	FROM JSON_TABLE(eb_ListToJson(ContactSysList), '$[*]' COLUMNS (ContactSys INT PATH '$')) jt;
END //

DROP PROCEDURE IF EXISTS eb_GetCallHistoryByCount //
CREATE PROCEDURE eb_GetCallHistoryByCount(IN ContactSys INT, IN `Count` INT)
BEGIN
	SELECT h.CallHistorySys, h.ContactSys, h.CallId, h.DateTimeStamp, h.CallStartDateTimeStamp, h.CallEndDateTimeStamp, h.PhoneNumber, h.PhoneName,
		h.CalledNumber, h.CalledName, h.CallStartStatus, h.CallStartStatusColorCode, h.CallEndStatus, h.CallEndStatusColorCode, h.IsInbound,
		h.IsInternal, h.IsServerMode, h.LogStatusType, h.CallState, h.CallOrigin, h.CallReason, h.Details
	FROM CallHistory h
	WHERE h.ContactSys = ContactSys AND h.CurrentValue = 1
	ORDER BY h.DateTimeStamp DESC, h.CallHistorySys DESC
	LIMIT `Count`;
END //

DROP PROCEDURE IF EXISTS eb_GetCallHistory //
CREATE PROCEDURE eb_GetCallHistory(IN ContactSys INT, IN FromDate DATETIME, IN ToDate DATETIME, IN CallHistorySys INT, IN IsInternal BOOLEAN,
	IN PhoneNumber VARCHAR(100), IN PhoneName VARCHAR(200), IN IsInbound BOOLEAN, IN LogStatusType INT, IN CalledName VARCHAR(200),
	IN CalledNumber VARCHAR(100), IN CallState INT, IN CallOrigin INT, IN CallReason INT, IN CallId INT, IN IsServerMode BOOLEAN,
	IN OrganizationSys INT, IN CurrentValue BOOLEAN, IN `Count` INT, IN CallStartStatus VARCHAR(100), IN CallEndStatus VARCHAR(100),
	IN Keyword VARCHAR(400))
BEGIN
	SELECT h.CallHistorySys, h.ContactSys, h.CallId, h.DateTimeStamp, h.CallStartDateTimeStamp, h.CallEndDateTimeStamp, h.PhoneNumber, h.PhoneName,
		h.CalledNumber, h.CalledName, h.CallStartStatus, h.CallStartStatusColorCode, h.CallEndStatus, h.CallEndStatusColorCode, h.IsInbound,
		h.IsInternal, h.IsServerMode, h.LogStatusType, h.CallState, h.CallOrigin, h.CallReason, h.Details
	FROM CallHistory h
	WHERE (ContactSys IS NULL OR h.ContactSys = ContactSys)
		AND (FromDate IS NULL OR h.DateTimeStamp >= FromDate) AND (ToDate IS NULL OR h.DateTimeStamp <= ToDate)
		AND (CallHistorySys IS NULL OR h.CallHistorySys = CallHistorySys)
		AND (IsInternal IS NULL OR h.IsInternal = IsInternal) AND (IsInbound IS NULL OR h.IsInbound = IsInbound)
		AND (PhoneNumber IS NULL OR h.PhoneNumber LIKE PhoneNumber) AND (PhoneName IS NULL OR h.PhoneName LIKE PhoneName)
		AND (CalledNumber IS NULL OR h.CalledNumber LIKE CalledNumber) AND (CalledName IS NULL OR h.CalledName LIKE CalledName)
		AND (LogStatusType IS NULL OR h.LogStatusType = LogStatusType) AND (CallState IS NULL OR h.CallState = CallState)
		AND (CallOrigin IS NULL OR h.CallOrigin = CallOrigin) AND (CallReason IS NULL OR h.CallReason = CallReason)
		AND (CallId IS NULL OR h.CallId = CallId) AND (IsServerMode IS NULL OR h.IsServerMode = IsServerMode)
		AND (CallStartStatus IS NULL OR h.CallStartStatus LIKE CallStartStatus) AND (CallEndStatus IS NULL OR h.CallEndStatus LIKE CallEndStatus)
		AND (Keyword IS NULL OR h.PhoneNumber LIKE Keyword OR h.PhoneName LIKE Keyword OR h.CalledNumber LIKE Keyword
			OR h.CalledName LIKE Keyword OR h.Details LIKE Keyword)
		AND (IFNULL(CurrentValue, 1) = 0 OR h.CurrentValue = 1)
	ORDER BY h.DateTimeStamp DESC, h.CallHistorySys DESC
	LIMIT 1000000;
END //

DROP PROCEDURE IF EXISTS eb_UpdateCallHistory //
CREATE PROCEDURE eb_UpdateCallHistory(IN CallHistorySys INT, IN ContactSys INT, IN LogStatusType INT, IN Comment TEXT)
BEGIN
	UPDATE CallHistory h SET h.LogStatusType = LogStatusType, h.Details = Comment
	WHERE h.CallHistorySys = CallHistorySys AND h.ContactSys = ContactSys;
END //

DROP PROCEDURE IF EXISTS eb_DeleteCallHistory //
CREATE PROCEDURE eb_DeleteCallHistory(IN CallHistorySysList TEXT, IN ContactSys INT, IN Permanently BOOLEAN, IN FromDate DATETIME, IN ToDate DATETIME)
BEGIN
	DROP TEMPORARY TABLE IF EXISTS tmpCalls;
	CREATE TEMPORARY TABLE tmpCalls (Sys INT PRIMARY KEY);
	IF CallHistorySysList IS NOT NULL THEN
		INSERT IGNORE INTO tmpCalls SELECT jt.Sys FROM JSON_TABLE(eb_ListToJson(CallHistorySysList), '$[*]' COLUMNS (Sys INT PATH '$')) jt;
	ELSE
		INSERT INTO tmpCalls SELECT h.CallHistorySys FROM CallHistory h
		WHERE (ContactSys IS NULL OR h.ContactSys = ContactSys)
			AND (FromDate IS NULL OR h.DateTimeStamp >= FromDate) AND (ToDate IS NULL OR h.DateTimeStamp <= ToDate);
	END IF;
	IF IFNULL(Permanently, 0) = 1 THEN
		DELETE h FROM CallHistory h WHERE h.CallHistorySys IN (SELECT Sys FROM tmpCalls);
	ELSE
		UPDATE CallHistory h SET h.CurrentValue = 0 WHERE h.CallHistorySys IN (SELECT Sys FROM tmpCalls);
	END IF;
	DROP TEMPORARY TABLE tmpCalls;
END //

DROP PROCEDURE IF EXISTS eb_InsertUpdatePendingNotificationsNormal //
CREATE PROCEDURE eb_InsertUpdatePendingNotificationsNormal(IN PendingNotificationSys INT, IN ContactSys INT, IN FromContactSys INT, IN StatusSys INT,
	IN DateCreated DATETIME, IN NoteSys INT, IN IsChatMessage BOOLEAN, IN IsRead BOOLEAN, IN DateRead DATETIME, IN FutureStatusSys INT,
	IN CallHistorySys INT, IN Message TEXT)
BEGIN
	DECLARE vSys INT DEFAULT PendingNotificationSys;
	IF vSys IS NULL OR vSys <= 0 THEN
		INSERT INTO PendingNotification (ContactSys, FromContactSys, StatusSys, NoteSys, FutureStatusSys, CallHistorySys, IsChatMessage, IsRead,
			DateCreated, DateRead, Message)
		VALUES (ContactSys, FromContactSys, StatusSys, NoteSys, FutureStatusSys, CallHistorySys, IFNULL(IsChatMessage, 0), IFNULL(IsRead, 0),
			IFNULL(DateCreated, NOW()), DateRead, Message);
		SET vSys = LAST_INSERT_ID();
	ELSE
		UPDATE PendingNotification p SET p.IsRead = IFNULL(IsRead, p.IsRead), p.DateRead = IFNULL(DateRead, p.DateRead)
		WHERE p.PendingNotificationSys = vSys;
	END IF;
	SELECT p.PendingNotificationSys, p.IsRead FROM PendingNotification p WHERE p.PendingNotificationSys = vSys;
END //

DROP PROCEDURE IF EXISTS eb_SearchPendingNotifications //
CREATE PROCEDURE eb_SearchPendingNotifications(IN PendingNotificationSys INT, IN ContactSys INT, IN FromContactSys INT, IN StatusSys INT,
	IN DateCreated DATETIME, IN NoteSys INT, IN IsChatMessage BOOLEAN, IN IsRead BOOLEAN, IN DateRead DATETIME, IN FutureStatusSys INT,
	IN CallHistorySys INT, IN Message TEXT)
BEGIN
	SELECT p.PendingNotificationSys, p.ContactSys, p.FromContactSys, p.StatusSys, p.NoteSys, p.FutureStatusSys, p.CallHistorySys, p.IsChatMessage,
		p.IsRead, p.DateCreated, p.DateRead, p.Message
	FROM PendingNotification p
	WHERE (PendingNotificationSys IS NULL OR p.PendingNotificationSys = PendingNotificationSys)
		AND (ContactSys IS NULL OR p.ContactSys = ContactSys) AND (FromContactSys IS NULL OR p.FromContactSys = FromContactSys)
		AND (StatusSys IS NULL OR p.StatusSys = StatusSys) AND (NoteSys IS NULL OR p.NoteSys = NoteSys)
		AND (IsChatMessage IS NULL OR p.IsChatMessage = IsChatMessage) AND (IsRead IS NULL OR p.IsRead = IsRead)
		AND (FutureStatusSys IS NULL OR p.FutureStatusSys = FutureStatusSys) AND (CallHistorySys IS NULL OR p.CallHistorySys = CallHistorySys)
		AND (Message IS NULL OR p.Message = Message)
	ORDER BY p.DateCreated DESC, p.PendingNotificationSys DESC;
END //

DELIMITER ;
