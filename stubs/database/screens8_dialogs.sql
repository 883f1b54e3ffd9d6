-- Stands in for the maker's SQL Server database (list column options, column extended
-- properties, new time cards, chat history): the tables and procedures the program's dialogs
-- call through the data layer. Safe to load again.

CREATE TABLE IF NOT EXISTS ChatHistory (
	ChatHistorySys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	OrganizationSys INT NOT NULL,
	ContactSys INT NOT NULL,
	WindowID VARCHAR(100) NOT NULL,
	RawMessage MEDIUMTEXT NULL,
	DateCreated DATETIME NOT NULL,
	DateUpdated DATETIME NOT NULL,
	UNIQUE KEY UX_ChatHistory_Window (ContactSys, WindowID)
);

CREATE TABLE IF NOT EXISTS ChatHistoryContact (
	ChatHistorySys INT NOT NULL,
	ContactSys INT NOT NULL,
	PRIMARY KEY (ChatHistorySys, ContactSys)
);

DELIMITER //

DROP PROCEDURE IF EXISTS eb_InsertUpdateCustomColumnOptions //
CREATE PROCEDURE eb_InsertUpdateCustomColumnOptions(IN CustomColumnOptionSys INT, IN CustomColumnSys INT, IN OptionName VARCHAR(400), IN SortOrder INT,
	IN CurrentValue BOOLEAN)
BEGIN
	DECLARE vSys INT DEFAULT CustomColumnOptionSys;
	IF IFNULL(CurrentValue, 1) = 0 THEN
		DELETE o FROM CustomColumnOption o WHERE o.CustomColumnOptionSys = vSys;
	ELSEIF vSys IS NULL OR vSys <= 0 THEN
		INSERT INTO CustomColumnOption (CustomColumnSys, OptionName, SortOrder) VALUES (CustomColumnSys, OptionName, IFNULL(SortOrder, 0));
		SET vSys = LAST_INSERT_ID();
	ELSE
		UPDATE CustomColumnOption o SET o.OptionName = OptionName, o.SortOrder = IFNULL(SortOrder, o.SortOrder) WHERE o.CustomColumnOptionSys = vSys;
	END IF;
	SELECT o.CustomColumnOptionSys FROM CustomColumnOption o WHERE o.CustomColumnOptionSys = vSys;
END //

DROP PROCEDURE IF EXISTS InsertUpdateCustomColumnExtendedProperties //
CREATE PROCEDURE InsertUpdateCustomColumnExtendedProperties(IN OrganizationSys INT, IN CustomColumnSys INT, IN PropertyName VARCHAR(200), IN PropertyValue TEXT)
BEGIN
	IF PropertyValue IS NULL THEN
		DELETE p FROM CustomColumnExtendedProperty p WHERE p.CustomColumnSys = CustomColumnSys AND p.PropertyName = PropertyName;
	ELSE
		INSERT INTO CustomColumnExtendedProperty (OrganizationSys, CustomColumnSys, PropertyName, PropertyValue)
		VALUES (OrganizationSys, CustomColumnSys, PropertyName, PropertyValue)
		ON DUPLICATE KEY UPDATE PropertyValue = VALUES(PropertyValue);
	END IF;
END //

DROP PROCEDURE IF EXISTS eb_TimeCardCreate //
CREATE PROCEDURE eb_TimeCardCreate(IN OrganizationSys INT, IN ContactSys INT, IN StartDate DATETIME, IN EndDate DATETIME, IN UserSys INT)
BEGIN
	DECLARE vSys INT;
	INSERT INTO TimeCard (OrganizationSys, ContactSys, StartDate, EndDate, DateCreated, CreatedByUserSys)
	VALUES (OrganizationSys, ContactSys, StartDate, EndDate, NOW(), UserSys);
	SET vSys = LAST_INSERT_ID();
	SELECT t.TimeCardSys FROM TimeCard t WHERE t.TimeCardSys = vSys;
END //

DROP PROCEDURE IF EXISTS eb_TimeCardDetailCreate //
CREATE PROCEDURE eb_TimeCardDetailCreate(IN TimeCardSys INT, IN WorkDate DATETIME, IN PayrollTypeSys INT, IN PaidTime DECIMAL(10, 2), IN UserSys INT,
	IN TimecardDetailType INT, IN TimecardDetailValue VARCHAR(100))
BEGIN
	DECLARE vSys INT;
	INSERT INTO TimeCardDetail (TimeCardSys, WorkDate, PayrollTypeSys, PaidTime, TimecardDetailType, TimecardDetailValue)
	VALUES (TimeCardSys, WorkDate, PayrollTypeSys, IFNULL(PaidTime, 0), IFNULL(TimecardDetailType, 1), TimecardDetailValue);
	SET vSys = LAST_INSERT_ID();
	SELECT d.TimeCardDetailSys FROM TimeCardDetail d WHERE d.TimeCardDetailSys = vSys;
END //

DROP PROCEDURE IF EXISTS eb_InsertChatHistory //
CREATE PROCEDURE eb_InsertChatHistory(IN ContactSys INT, IN OrganizationSys INT, IN WindowID VARCHAR(100), IN RawMessage MEDIUMTEXT, IN ContactSysList TEXT)
BEGIN
	-- One transcript per chat window of a person, replaced as the conversation grows.
	DECLARE vSys INT;
	INSERT INTO ChatHistory (OrganizationSys, ContactSys, WindowID, RawMessage, DateCreated, DateUpdated)
	VALUES (OrganizationSys, ContactSys, WindowID, RawMessage, NOW(), NOW())
	ON DUPLICATE KEY UPDATE RawMessage = VALUES(RawMessage), DateUpdated = VALUES(DateUpdated);
	SELECT h.ChatHistorySys INTO vSys FROM ChatHistory h WHERE h.ContactSys = ContactSys AND h.WindowID = WindowID;
	INSERT IGNORE INTO ChatHistoryContact (ChatHistorySys, ContactSys)
	SELECT vSys, jt.Sys FROM JSON_TABLE(eb_ListToJson(ContactSysList), '$[*]' COLUMNS (Sys INT PATH '$')) jt;
	SELECT vSys AS ChatHistorySys;
END //

DROP PROCEDURE IF EXISTS eb_SearchChatHistory //
CREATE PROCEDURE eb_SearchChatHistory(IN ContactSys INT, IN WithContactSys INT, IN FromDate DATETIME, IN ToDate DATETIME)
BEGIN
	SELECT h.ChatHistorySys, h.DateCreated, h.DateUpdated, h.RawMessage
	FROM ChatHistory h
	WHERE h.ContactSys = ContactSys AND (FromDate IS NULL OR h.DateUpdated >= FromDate) AND (ToDate IS NULL OR h.DateCreated <= ToDate)
		AND (WithContactSys IS NULL OR EXISTS (SELECT 1 FROM ChatHistoryContact c WHERE c.ChatHistorySys = h.ChatHistorySys AND c.ContactSys = WithContactSys))
	ORDER BY h.DateCreated DESC;
END //

DELIMITER ;
