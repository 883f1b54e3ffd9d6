-- Stands in for the maker's SQL Server database (status alerts, group moves and the roll call): the tables and procedures the screens
-- call through the data layer. Safe to load again.

CREATE TABLE IF NOT EXISTS StatusNotification (
	ContactSys INT NOT NULL,
	WatchedContactSys INT NOT NULL,
	IgnoreIdle TINYINT(1) NOT NULL DEFAULT 0,
	OneTime TINYINT(1) NOT NULL DEFAULT 0,
	PRIMARY KEY (ContactSys, WatchedContactSys)
);

-- Whether each person answered the roll call, and when.
CREATE TABLE IF NOT EXISTS ContactRollCall (
	ContactSys INT NOT NULL PRIMARY KEY,
	PresentStatusType INT NOT NULL,
	RollCallTimestamp DATETIME NOT NULL,
	UpdatedByUserSys INT NULL
);

DELIMITER //

DROP PROCEDURE IF EXISTS eb_InsertUpdateNotifications //
CREATE PROCEDURE eb_InsertUpdateNotifications(IN Action VARCHAR(10), IN ContactSys INT, IN WatchedContactSys INT, IN IgnoreIdle TINYINT,
	IN OneTime TINYINT, IN WatchedContactSysList TEXT)
BEGIN
	-- ADD watches a person, REMOVE stops; SET makes the list of watched people exactly
	-- WatchedContactSysList.
	IF Action = 'SET' THEN
		DELETE n FROM StatusNotification n WHERE n.ContactSys = ContactSys;
		INSERT IGNORE INTO StatusNotification (ContactSys, WatchedContactSys)
		SELECT ContactSys, jt.Sys FROM JSON_TABLE(eb_ListToJson(WatchedContactSysList), '$[*]' COLUMNS (Sys INT PATH '$')) jt;
	ELSEIF Action = 'REMOVE' THEN
		DELETE n FROM StatusNotification n WHERE n.ContactSys = ContactSys AND n.WatchedContactSys = WatchedContactSys;
	ELSE
		INSERT INTO StatusNotification (ContactSys, WatchedContactSys, IgnoreIdle, OneTime)
		VALUES (ContactSys, WatchedContactSys, IFNULL(IgnoreIdle, 0), IFNULL(OneTime, 0))
		ON DUPLICATE KEY UPDATE IgnoreIdle = VALUES(IgnoreIdle), OneTime = VALUES(OneTime);
	END IF;
END //

DROP PROCEDURE IF EXISTS eb_GetNotifications //
CREATE PROCEDURE eb_GetNotifications(IN ContactSys INT)
BEGIN
	SELECT n.ContactSys, n.WatchedContactSys, n.IgnoreIdle, n.OneTime FROM StatusNotification n WHERE n.ContactSys = ContactSys ORDER BY n.WatchedContactSys;
END //

DROP PROCEDURE IF EXISTS eb_ContactGroupsRemove //
CREATE PROCEDURE eb_ContactGroupsRemove(IN ContactSys INT, IN GroupSys INT)
BEGIN
	-- Without a group the person leaves every group.
	DELETE cg FROM ContactGroup cg WHERE cg.ContactSys = ContactSys AND (GroupSys IS NULL OR cg.GroupSys = GroupSys);
END //

DROP PROCEDURE IF EXISTS eb_ContactGroupsAdd //
CREATE PROCEDURE eb_ContactGroupsAdd(IN ContactSys INT, IN GroupSys INT)
BEGIN
	INSERT IGNORE INTO ContactGroup (ContactSys, GroupSys) VALUES (ContactSys, GroupSys);
END //

DROP PROCEDURE IF EXISTS eb_UpdateRollCallStatus //
CREATE PROCEDURE eb_UpdateRollCallStatus(IN OrganizationSys INT, IN ContactSys INT, IN PresentStatusType INT, IN UserSys INT)
BEGIN
	-- Without a person or a status the roll call of the whole organisation is cleared.
	IF ContactSys IS NULL OR PresentStatusType IS NULL THEN
		DELETE r FROM ContactRollCall r
		WHERE r.ContactSys IN (SELECT c.ContactSys FROM Contact c WHERE c.OrganizationSys = OrganizationSys) AND (ContactSys IS NULL OR r.ContactSys = ContactSys);
	ELSE
		INSERT INTO ContactRollCall (ContactSys, PresentStatusType, RollCallTimestamp, UpdatedByUserSys) VALUES (ContactSys, PresentStatusType, NOW(), UserSys)
		ON DUPLICATE KEY UPDATE PresentStatusType = VALUES(PresentStatusType), RollCallTimestamp = VALUES(RollCallTimestamp), UpdatedByUserSys = VALUES(UpdatedByUserSys);
	END IF;
END //

DELIMITER ;
