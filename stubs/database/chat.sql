-- Stands in for the chat presence the maker's server kept in its database: the chat server
-- (stubs/chat-server) records here who is connected, and the board's people lists
-- (eb_GetUserStatuses, eb_GetContactList in session.sql) return ChatOnline from it. Safe to load again.

-- The people connected to the chat server now.
CREATE TABLE IF NOT EXISTS ChatPresence (
	ContactSys INT NOT NULL PRIMARY KEY,
	OrganizationSys INT NOT NULL,
	DateConnected DATETIME NOT NULL
);

DELIMITER //

-- A person of the organisation came online in chat (ChatOnline = 1) or went offline (0).
DROP PROCEDURE IF EXISTS eb_SetChatOnline //
CREATE PROCEDURE eb_SetChatOnline(IN OrganizationSys INT, IN ContactSys INT, IN ChatOnline TINYINT)
BEGIN
	IF IFNULL(ChatOnline, 0) = 1 THEN
		INSERT INTO ChatPresence (ContactSys, OrganizationSys, DateConnected)
		SELECT c.ContactSys, c.OrganizationSys, NOW() FROM Contact c
		WHERE c.ContactSys = ContactSys AND c.OrganizationSys = OrganizationSys
		ON DUPLICATE KEY UPDATE DateConnected = VALUES(DateConnected);
	ELSE
		DELETE p FROM ChatPresence p WHERE p.ContactSys = ContactSys AND p.OrganizationSys = OrganizationSys;
	END IF;
END //

-- A chat server starting has no one connected: what an earlier run left is cleared.
DROP PROCEDURE IF EXISTS eb_ClearChatOnline //
CREATE PROCEDURE eb_ClearChatOnline()
BEGIN
	DELETE FROM ChatPresence;
END //

DELIMITER ;
