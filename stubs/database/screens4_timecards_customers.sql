-- Stands in for the maker's SQL Server database (time cards and payroll options, employee lists,
-- customers and their contacts, guests and their questions, resources, note options, pagers and
-- mobile carriers, user integrations, tag histories): the tables and procedures the screens call
-- through the data layer. Safe to load again.

CREATE TABLE IF NOT EXISTS TimeCardTemplate (
	TimeCardTemplateSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	OrganizationSys INT NOT NULL,
	TimeCardTemplateName VARCHAR(200) NOT NULL,
	TemplateFileExtention VARCHAR(20) NOT NULL DEFAULT 'csv',
	TemplateDelemiter VARCHAR(5) NULL,
	IsTemplatePayrollQB BOOLEAN NOT NULL DEFAULT 0,
	IsTemplateDelemiterComma BOOLEAN NOT NULL DEFAULT 1,
	IsTemplateDelemiterTab BOOLEAN NOT NULL DEFAULT 0,
	IsVertical BOOLEAN NOT NULL DEFAULT 0,
	CurrentValue BOOLEAN NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS PayrollType (
	PayrollTypeSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	OrganizationSys INT NOT NULL,
	PayrollType VARCHAR(200) NOT NULL,
	CurrentValue BOOLEAN NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS TemplatePayrollType (
	TimeCardTemplateSys INT NOT NULL,
	PayrollTypeSys INT NOT NULL,
	PayrollTypeAlias VARCHAR(200) NULL,
	ExcludedFromTotal BOOLEAN NOT NULL DEFAULT 0,
	`Order` INT NOT NULL DEFAULT 0,
	PRIMARY KEY (TimeCardTemplateSys, PayrollTypeSys)
);

-- ExportColumnTypeSys: 1 a custom column of the contact, 2 a payroll type's hours, 3 the total.
CREATE TABLE IF NOT EXISTS ExportColumn (
	ExportColumnSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	TimeCardTemplateSys INT NOT NULL,
	ExportColumnName VARCHAR(200) NOT NULL,
	ExportColumnTypeSys INT NOT NULL,
	ExportColumnTargetSys INT NOT NULL DEFAULT -1,
	`Order` INT NOT NULL DEFAULT 0,
	ExcludedFromTotal BOOLEAN NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS TimeCard (
	TimeCardSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	OrganizationSys INT NOT NULL,
	ContactSys INT NOT NULL,
	StartDate DATETIME NOT NULL,
	EndDate DATETIME NOT NULL,
	DateCreated DATETIME NOT NULL,
	CreatedByUserSys INT NULL,
	CurrentValue BOOLEAN NOT NULL DEFAULT 1,
	KEY IX_TimeCard_Contact (ContactSys, StartDate)
);

-- TimecardDetailType 0: the base pay rate (TimecardDetailValue); other types are hours paid.
CREATE TABLE IF NOT EXISTS TimeCardDetail (
	TimeCardDetailSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	TimeCardSys INT NOT NULL,
	WorkDate DATETIME NOT NULL,
	PayrollTypeSys INT NOT NULL,
	PaidTime DECIMAL(10, 2) NOT NULL DEFAULT 0,
	TimecardDetailType INT NOT NULL DEFAULT 1,
	TimecardDetailValue VARCHAR(100) NULL,
	Modified BOOLEAN NOT NULL DEFAULT 0,
	ModifiedByUserSys INT NULL,
	KEY IX_TimeCardDetail_TimeCard (TimeCardSys)
);

CREATE TABLE IF NOT EXISTS OrganizationEmployeeList (
	OrganizationEmployeeListSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	OrganizationSys INT NOT NULL,
	ListName VARCHAR(200) NOT NULL,
	CurrentValue BOOLEAN NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS OrganizationEmployeeListDetail (
	OrganizationEmployeeListSys INT NOT NULL,
	ContactSys INT NOT NULL,
	PRIMARY KEY (OrganizationEmployeeListSys, ContactSys)
);

CREATE TABLE IF NOT EXISTS Account (
	AccountSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	OrganizationSys INT NOT NULL,
	AccountName VARCHAR(200) NOT NULL,
	CurrentValue BOOLEAN NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS AccountContact (
	AccountSys INT NOT NULL,
	ContactSys INT NOT NULL,
	AccountRepresentativeTypeSys INT NULL,
	UpdatedByUserSys INT NULL,
	PRIMARY KEY (AccountSys, ContactSys)
);

CREATE TABLE IF NOT EXISTS Resource (
	ResourceSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	OrganizationSys INT NOT NULL,
	ResourceName VARCHAR(200) NOT NULL,
	ResourceTypeSys INT NULL,
	CurrentValue BOOLEAN NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS NoteOption (
	NoteOptionSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	OrganizationSys INT NOT NULL,
	NoteOptionName VARCHAR(200) NOT NULL,
	CurrentValue BOOLEAN NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS Pager (
	PagerSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	OrganizationSys INT NOT NULL,
	PagerName VARCHAR(200) NOT NULL,
	EmailDomain VARCHAR(200) NULL,
	CurrentValue BOOLEAN NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS MobileCarrier (
	MobileCarrierSys INT NOT NULL PRIMARY KEY,
	MobileCarrierName VARCHAR(100) NOT NULL,
	EmailDomain VARCHAR(200) NULL
);

INSERT IGNORE INTO MobileCarrier (MobileCarrierSys, MobileCarrierName, EmailDomain) VALUES
	(1, 'AT&T', 'txt.att.net'), (2, 'Verizon', 'vtext.com'), (3, 'T-Mobile', 'tmomail.net'), (4, 'Sprint', 'messaging.sprintpcs.com'),
	(5, 'US Cellular', 'email.uscc.net'), (6, 'Other', NULL);

CREATE TABLE IF NOT EXISTS QuestionProfile (
	QuestionProfileSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	OrganizationSys INT NOT NULL,
	QuestionProfileName VARCHAR(200) NOT NULL,
	CurrentValue BOOLEAN NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS Question (
	QuestionSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	OrganizationSys INT NOT NULL,
	QuestionProfileSys INT NULL,
	QuestionGroupHeaderSys INT NULL,
	CustomColumnSys INT NULL,
	QuestionText VARCHAR(1000) NOT NULL,
	Required BOOLEAN NOT NULL DEFAULT 0,
	IsVisible BOOLEAN NOT NULL DEFAULT 1,
	OnSignIn BOOLEAN NOT NULL DEFAULT 1,
	SortOrder INT NOT NULL DEFAULT 0,
	CurrentValue BOOLEAN NOT NULL DEFAULT 1
);

-- A guest's visit: signed in (and out) at the organisation, pre-registered or a walk-in.
CREATE TABLE IF NOT EXISTS GuestLog (
	GuestLogSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	OrganizationSys INT NOT NULL,
	ContactSys INT NULL,
	GuestName VARCHAR(200) NOT NULL,
	SignInTime DATETIME NULL,
	SignOutTime DATETIME NULL,
	PreRegistered BOOLEAN NOT NULL DEFAULT 0,
	Deleted BOOLEAN NOT NULL DEFAULT 0,
	CurrentValue BOOLEAN NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS QuestionAnswer (
	GuestLogSys INT NOT NULL,
	QuestionSys INT NOT NULL,
	Answer TEXT NULL,
	PRIMARY KEY (GuestLogSys, QuestionSys)
);

CREATE TABLE IF NOT EXISTS UserIntegrationSyncType (
	UserIntegrationSyncTypeSys INT NOT NULL PRIMARY KEY,
	Name VARCHAR(100) NOT NULL
);

INSERT IGNORE INTO UserIntegrationSyncType (UserIntegrationSyncTypeSys, Name) VALUES (1, 'Active Directory'), (2, 'Azure AD');

CREATE TABLE IF NOT EXISTS UserIntegration (
	UserIntegrationSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	IntegrationID CHAR(36) NOT NULL,
	UserSyncTypeSys INT NOT NULL,
	OrganizationSys INT NOT NULL,
	IntegrationName VARCHAR(200) NOT NULL,
	IsActive BOOLEAN NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS TagHistory (
	TagHistorySys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	ContactSys INT NULL,
	ResourceSys INT NULL,
	TagID VARCHAR(100) NULL,
	LocationName VARCHAR(200) NULL,
	DateSeen DATETIME NOT NULL
);

DELIMITER //

DROP PROCEDURE IF EXISTS eb_GetTimeCardTemplate //
CREATE PROCEDURE eb_GetTimeCardTemplate(IN OrganizationSys INT)
BEGIN
	SELECT t.TimeCardTemplateSys, t.TimeCardTemplateName, t.TemplateFileExtention, t.TemplateDelemiter, t.IsTemplatePayrollQB,
		t.IsTemplateDelemiterComma, t.IsTemplateDelemiterTab, t.IsVertical
	FROM TimeCardTemplate t WHERE t.OrganizationSys = OrganizationSys AND t.CurrentValue = 1 ORDER BY t.TimeCardTemplateName;
END //

DROP PROCEDURE IF EXISTS eb_GetTemplatePayrollTypes //
CREATE PROCEDURE eb_GetTemplatePayrollTypes(IN TimeCardTamplateSys INT, IN UseOldReturns INT)
BEGIN
	SELECT tp.PayrollTypeSys, p.PayrollType, IFNULL(tp.PayrollTypeAlias, p.PayrollType) AS PayrollTypeAlias, tp.ExcludedFromTotal, tp.`Order`
	FROM TemplatePayrollType tp JOIN PayrollType p ON p.PayrollTypeSys = tp.PayrollTypeSys
	WHERE tp.TimeCardTemplateSys = TimeCardTamplateSys
	ORDER BY tp.`Order`;
END //

DROP PROCEDURE IF EXISTS eb_GetExportColumns //
CREATE PROCEDURE eb_GetExportColumns(IN TimeCardTemplateSys INT)
BEGIN
	SELECT e.ExportColumnSys, e.TimeCardTemplateSys, e.ExportColumnName, e.ExportColumnTypeSys, e.ExportColumnTargetSys, e.`Order`,
		e.ExcludedFromTotal, c.MappedColumnName, IFNULL(c.SettingValueTypeSys, 0) AS SettingValueTypeSys,
		IFNULL(c.DataTypeFormatSys, 0) AS DataTypeFormatSys, IFNULL(c.PhoneNumberFormatSys, 0) AS PhoneNumberFormat, c.DefaultValue
	FROM ExportColumn e LEFT JOIN CustomColumn c ON e.ExportColumnTypeSys = 1 AND c.CustomColumnSys = e.ExportColumnTargetSys
	WHERE e.TimeCardTemplateSys = TimeCardTemplateSys
	ORDER BY e.`Order`;
END //

DROP PROCEDURE IF EXISTS eb_TimeCardDetailUpdate //
CREATE PROCEDURE eb_TimeCardDetailUpdate(IN TimeCardDetailSys INT, IN PaidTime DECIMAL(10, 2), IN UserSys INT)
BEGIN
	UPDATE TimeCardDetail d SET d.PaidTime = PaidTime, d.Modified = 1, d.ModifiedByUserSys = UserSys WHERE d.TimeCardDetailSys = TimeCardDetailSys;
END //

DROP PROCEDURE IF EXISTS eb_TimeCardDelete //
CREATE PROCEDURE eb_TimeCardDelete(IN lngTimeCardSys INT, IN lngUserSys INT)
BEGIN
	DECLARE vDeleted INT DEFAULT 0;
	DELETE d FROM TimeCardDetail d WHERE d.TimeCardSys = lngTimeCardSys;
	DELETE t FROM TimeCard t WHERE t.TimeCardSys = lngTimeCardSys;
	SET vDeleted = ROW_COUNT();
	SELECT vDeleted AS Deleted;
END //

DROP PROCEDURE IF EXISTS eb_GetOrganizationEmployeeLists //
CREATE PROCEDURE eb_GetOrganizationEmployeeLists(IN OrganizationSys INT)
BEGIN
	SELECT l.OrganizationEmployeeListSys, l.ListName FROM OrganizationEmployeeList l
	WHERE l.OrganizationSys = OrganizationSys AND l.CurrentValue = 1 ORDER BY l.ListName;
END //

DROP PROCEDURE IF EXISTS eb_InsertUpdateOrganizationEmployeeLists //
CREATE PROCEDURE eb_InsertUpdateOrganizationEmployeeLists(IN OrganizationSys INT, IN OrganizationEmployeeListSys INT, IN ListName VARCHAR(200))
BEGIN
	DECLARE vSys INT DEFAULT OrganizationEmployeeListSys;
	IF vSys IS NULL OR vSys <= 0 THEN
		INSERT INTO OrganizationEmployeeList (OrganizationSys, ListName) VALUES (OrganizationSys, ListName);
		SET vSys = LAST_INSERT_ID();
	ELSE
		UPDATE OrganizationEmployeeList l SET l.ListName = ListName WHERE l.OrganizationEmployeeListSys = vSys;
	END IF;
	SELECT l.OrganizationEmployeeListSys FROM OrganizationEmployeeList l WHERE l.OrganizationEmployeeListSys = vSys;
END //

DROP PROCEDURE IF EXISTS eb_GetOrganizationEmployeeListDetails //
CREATE PROCEDURE eb_GetOrganizationEmployeeListDetails(IN OrganizationEmployeeListSys INT)
BEGIN
	SELECT d.OrganizationEmployeeListSys, d.ContactSys FROM OrganizationEmployeeListDetail d
	WHERE d.OrganizationEmployeeListSys = OrganizationEmployeeListSys ORDER BY d.ContactSys;
END //

DROP PROCEDURE IF EXISTS eb_InsertOrganizationEmployeeListDetails //
CREATE PROCEDURE eb_InsertOrganizationEmployeeListDetails(IN OrganizationEmployeeListSys INT, IN ContactSys INT)
BEGIN
	INSERT IGNORE INTO OrganizationEmployeeListDetail (OrganizationEmployeeListSys, ContactSys) VALUES (OrganizationEmployeeListSys, ContactSys);
END //

DROP PROCEDURE IF EXISTS eb_DeleteOrganizationEmployeeListDetails //
CREATE PROCEDURE eb_DeleteOrganizationEmployeeListDetails(IN OrganizationEmployeeListSys INT)
BEGIN
	DELETE d FROM OrganizationEmployeeListDetail d WHERE d.OrganizationEmployeeListSys = OrganizationEmployeeListSys;
END //

DROP PROCEDURE IF EXISTS eb_DeleteOrganizationEmployeeLists //
CREATE PROCEDURE eb_DeleteOrganizationEmployeeLists(IN OrganizationEmployeeListSys INT)
BEGIN
	DELETE d FROM OrganizationEmployeeListDetail d WHERE d.OrganizationEmployeeListSys = OrganizationEmployeeListSys;
	DELETE l FROM OrganizationEmployeeList l WHERE l.OrganizationEmployeeListSys = OrganizationEmployeeListSys;
END //

DROP PROCEDURE IF EXISTS eb_GetAccounts //
CREATE PROCEDURE eb_GetAccounts(IN OrganizationSys INT)
BEGIN
	SELECT a.AccountSys, a.OrganizationSys, a.AccountName, a.CurrentValue FROM Account a
	WHERE a.OrganizationSys = OrganizationSys AND a.CurrentValue = 1 ORDER BY a.AccountName;
END //

DROP PROCEDURE IF EXISTS eb_InsertUpdateAccountContacts //
CREATE PROCEDURE eb_InsertUpdateAccountContacts(IN Action INT, IN AccountSys INT, IN UserSys INT, IN strOrganizationSys INT, IN lngContactSys INT,
	IN AccountRepresentativeTypeSys INT)
BEGIN
	IF Action = 2 THEN
		DELETE ac FROM AccountContact ac WHERE ac.AccountSys = AccountSys AND ac.ContactSys = lngContactSys;
	ELSE
		INSERT INTO AccountContact (AccountSys, ContactSys, AccountRepresentativeTypeSys, UpdatedByUserSys)
		VALUES (AccountSys, lngContactSys, AccountRepresentativeTypeSys, UserSys)
		ON DUPLICATE KEY UPDATE AccountRepresentativeTypeSys = VALUES(AccountRepresentativeTypeSys), UpdatedByUserSys = VALUES(UpdatedByUserSys);
	END IF;
END //

DROP PROCEDURE IF EXISTS eb_GetResourceList //
CREATE PROCEDURE eb_GetResourceList(IN OrganizationSys INT)
BEGIN
	SELECT r.ResourceSys, r.OrganizationSys, r.ResourceName, r.ResourceTypeSys, r.CurrentValue FROM Resource r
	WHERE r.OrganizationSys = OrganizationSys AND r.CurrentValue = 1 ORDER BY r.ResourceName;
END //

DROP PROCEDURE IF EXISTS eb_GetOrganizationNotesOptions //
CREATE PROCEDURE eb_GetOrganizationNotesOptions(IN OrganizationSys INT)
BEGIN
	SELECT n.NoteOptionSys, n.OrganizationSys, n.NoteOptionName, n.CurrentValue FROM NoteOption n
	WHERE n.OrganizationSys = OrganizationSys AND n.CurrentValue = 1 ORDER BY n.NoteOptionName;
END //

DROP PROCEDURE IF EXISTS eb_GetPagers //
CREATE PROCEDURE eb_GetPagers(IN OrganizationSys INT)
BEGIN
	SELECT p.PagerSys, p.OrganizationSys, p.PagerName, p.EmailDomain FROM Pager p
	WHERE p.OrganizationSys = OrganizationSys AND p.CurrentValue = 1 ORDER BY p.PagerName;
END //

DROP PROCEDURE IF EXISTS eb_GetMobileCarriers //
CREATE PROCEDURE eb_GetMobileCarriers()
BEGIN
	SELECT m.MobileCarrierSys, m.MobileCarrierName, m.EmailDomain FROM MobileCarrier m ORDER BY m.MobileCarrierName;
END //

DROP PROCEDURE IF EXISTS eb_GetQuestionProfiles //
CREATE PROCEDURE eb_GetQuestionProfiles(IN OrganizationSys INT)
BEGIN
	SELECT q.QuestionProfileSys, q.OrganizationSys, q.QuestionProfileName FROM QuestionProfile q
	WHERE q.OrganizationSys = OrganizationSys AND q.CurrentValue = 1 ORDER BY q.QuestionProfileName;
END //

DROP PROCEDURE IF EXISTS eb_GetQuestions //
CREATE PROCEDURE eb_GetQuestions(IN QuestionSys INT, IN CurrentValue BOOLEAN, IN IsVisible BOOLEAN, IN QuestionGroupHeaderSys INT, IN OrganizationSys INT,
	IN Required BOOLEAN, IN CustomColumnSys INT, IN QuestionText VARCHAR(1000), IN LocaleSys INT, IN OnSignIn BOOLEAN, IN QuestionProfileSys INT)
BEGIN
	SELECT q.QuestionSys, q.OrganizationSys, q.QuestionProfileSys, q.QuestionGroupHeaderSys, q.CustomColumnSys, q.QuestionText, q.Required,
		q.IsVisible, q.OnSignIn, q.SortOrder
	FROM Question q
	WHERE (QuestionSys IS NULL OR q.QuestionSys = QuestionSys) AND (CurrentValue IS NULL OR q.CurrentValue = CurrentValue)
		AND (IsVisible IS NULL OR q.IsVisible = IsVisible) AND (QuestionGroupHeaderSys IS NULL OR q.QuestionGroupHeaderSys = QuestionGroupHeaderSys)
		AND q.OrganizationSys = OrganizationSys AND (Required IS NULL OR q.Required = Required)
		AND (CustomColumnSys IS NULL OR q.CustomColumnSys = CustomColumnSys) AND (QuestionText IS NULL OR q.QuestionText LIKE QuestionText)
		AND (OnSignIn IS NULL OR q.OnSignIn = OnSignIn) AND (QuestionProfileSys IS NULL OR q.QuestionProfileSys = QuestionProfileSys)
	ORDER BY q.SortOrder, q.QuestionSys;
END //

DROP PROCEDURE IF EXISTS eb_SearchGuests //
CREATE PROCEDURE eb_SearchGuests(IN OrganizationSys INT, IN GuestName VARCHAR(200), IN StartDate DATETIME, IN EndDate DATETIME, IN Filter INT,
	IN Deleted BOOLEAN, IN CurrentValue BOOLEAN, IN WithWaitTime BOOLEAN, IN GuestLogSys INT, IN PreRegisteredFilter INT)
BEGIN
	SELECT g.GuestLogSys, g.ContactSys, g.GuestName, g.SignInTime, g.SignOutTime, g.PreRegistered,
		CASE WHEN IFNULL(WithWaitTime, 0) = 1 AND g.SignInTime IS NOT NULL
			THEN TIMESTAMPDIFF(MINUTE, g.SignInTime, IFNULL(g.SignOutTime, NOW())) END AS WaitTime
	FROM GuestLog g
	WHERE g.OrganizationSys = OrganizationSys AND (GuestLogSys IS NULL OR g.GuestLogSys = GuestLogSys)
		AND (GuestName IS NULL OR g.GuestName LIKE CONCAT('%', GuestName, '%'))
		AND (StartDate IS NULL OR IFNULL(g.SignInTime, NOW()) >= StartDate)
		AND (EndDate IS NULL OR IFNULL(g.SignInTime, NOW()) < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
		AND (IFNULL(Filter, 3) = 3 OR (Filter = 1 AND g.SignOutTime IS NULL) OR (Filter = 2 AND g.SignOutTime IS NOT NULL))
		AND g.Deleted = IFNULL(Deleted, 0) AND (CurrentValue IS NULL OR g.CurrentValue = CurrentValue)
		AND (IFNULL(PreRegisteredFilter, 0) = 0 OR (PreRegisteredFilter = 1 AND g.PreRegistered = 1) OR (PreRegisteredFilter = 2 AND g.PreRegistered = 0))
	ORDER BY g.SignInTime DESC, g.GuestLogSys DESC;
END //

DROP PROCEDURE IF EXISTS eb_GetFlattenQuestionAnswers //
CREATE PROCEDURE eb_GetFlattenQuestionAnswers(IN OrganizationSys INT, IN GuestName VARCHAR(200), IN StartDate DATETIME, IN EndDate DATETIME,
	IN Filter INT, IN GuestLogSys INT, IN QuestionSys INT, IN QuestionProfileSys INT, IN CurrentValue BOOLEAN, IN Deleted BOOLEAN, IN LocaleSys INT)
BEGIN
	-- One row per guest and answered question (GuestLogSys, QuestionText, Answer); the data layer
	-- turns them into one row per guest and one column per question.
	SELECT g.GuestLogSys, q.QuestionText, a.Answer
	FROM GuestLog g
	JOIN QuestionAnswer a ON a.GuestLogSys = g.GuestLogSys
	JOIN Question q ON q.QuestionSys = a.QuestionSys AND q.OrganizationSys = g.OrganizationSys AND q.CurrentValue = 1
	WHERE g.OrganizationSys = OrganizationSys AND (GuestName IS NULL OR g.GuestName LIKE CONCAT('%', GuestName, '%'))
		AND (StartDate IS NULL OR IFNULL(g.SignInTime, NOW()) >= StartDate)
		AND (EndDate IS NULL OR IFNULL(g.SignInTime, NOW()) < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
		AND (IFNULL(Filter, 3) = 3 OR (Filter = 1 AND g.SignOutTime IS NULL) OR (Filter = 2 AND g.SignOutTime IS NOT NULL))
		AND (GuestLogSys IS NULL OR g.GuestLogSys = GuestLogSys) AND g.Deleted = IFNULL(Deleted, 0)
		AND (QuestionSys IS NULL OR q.QuestionSys = QuestionSys) AND (QuestionProfileSys IS NULL OR q.QuestionProfileSys = QuestionProfileSys)
	ORDER BY g.GuestLogSys, q.SortOrder, q.QuestionSys;
END //

DROP PROCEDURE IF EXISTS da_LoadUserIntegrationSyncTypes //
CREATE PROCEDURE da_LoadUserIntegrationSyncTypes()
BEGIN
	SELECT t.UserIntegrationSyncTypeSys, t.Name FROM UserIntegrationSyncType t ORDER BY t.UserIntegrationSyncTypeSys;
END //

DROP PROCEDURE IF EXISTS da_LoadUserIntegrations //
CREATE PROCEDURE da_LoadUserIntegrations(IN OrganizationSys INT, IN IncludeInactive BOOLEAN, IN UserSyncTypeSys INT)
BEGIN
	SELECT u.UserIntegrationSys, u.IntegrationID, u.UserSyncTypeSys, u.OrganizationSys, u.IntegrationName FROM UserIntegration u
	WHERE u.OrganizationSys = OrganizationSys AND (IFNULL(IncludeInactive, 0) = 1 OR u.IsActive = 1)
		AND (UserSyncTypeSys IS NULL OR u.UserSyncTypeSys = UserSyncTypeSys);
END //

DROP PROCEDURE IF EXISTS eb_GetContactTagHistory //
CREATE PROCEDURE eb_GetContactTagHistory(IN FromDate DATETIME, IN ToDate DATETIME, IN ContactSys INT)
BEGIN
	SELECT h.TagHistorySys, h.ContactSys, h.TagID, h.LocationName, h.DateSeen FROM TagHistory h
	WHERE h.ContactSys = ContactSys AND (FromDate IS NULL OR h.DateSeen >= FromDate) AND (ToDate IS NULL OR h.DateSeen <= ToDate)
	ORDER BY h.DateSeen DESC;
END //

DROP PROCEDURE IF EXISTS eb_GetResourceTagHistory //
CREATE PROCEDURE eb_GetResourceTagHistory(IN FromDate DATETIME, IN ToDate DATETIME, IN ResourceSys INT)
BEGIN
	SELECT h.TagHistorySys, h.ResourceSys, h.TagID, h.LocationName, h.DateSeen FROM TagHistory h
	WHERE h.ResourceSys = ResourceSys AND (FromDate IS NULL OR h.DateSeen >= FromDate) AND (ToDate IS NULL OR h.DateSeen <= ToDate)
	ORDER BY h.DateSeen DESC;
END //

DELIMITER ;
