-- Stands in for the maker's SQL Server procedures behind its web service (which can't be had):
-- the procedures of login, session, version, security, organisation sign-up and license,
-- organisation settings and the board's cached lists (statuses, status types, locations,
-- groups, users and their current statuses). Parameter names are those of the Item lists the
-- data layer passes; result columns are those its readers take. Safe to load again.

-- The sign-in policy that the person editor (CustomColumnsUC) reads with the organisation's settings.
ALTER TABLE OrganizationSettings ADD COLUMN IF NOT EXISTS OnlyAllowAzureADLogin TINYINT(1) NOT NULL DEFAULT 0;
ALTER TABLE OrganizationSettings ADD COLUMN IF NOT EXISTS DisablePasswordChanges TINYINT(1) NOT NULL DEFAULT 0;
-- The Azure AD account (its object id, MSAL's UniqueId) a user logs in with; no screen sets it (README).
ALTER TABLE Users ADD COLUMN IF NOT EXISTS AzureAdUniqueId VARCHAR(100) NULL;

DELIMITER //

CREATE OR REPLACE PROCEDURE eb_VersionCheck()
BEGIN
	SELECT RequiredVersion, RecommendedVersion, DBVersion,
		NOW() AS ServerDateTime,
		TIMESTAMPDIFF(MINUTE, UTC_TIMESTAMP(), NOW()) AS ServerTimeZoneOffset
	FROM VersionInfo WHERE VersionInfoSys = 1;
END //

-- The user's row on success; Success = 0 and a Message otherwise. Expired tells that the
-- organisation's expiration date has passed; License is the organisation's encrypted license.
-- With AzureAdLogin, Password is the Azure AD account's id, tied to the user (Users.AzureAdUniqueId).
CREATE OR REPLACE PROCEDURE LoginCheck(
	IN IPv4Address VARCHAR(500), IN V10_3OrGreater TINYINT, IN AzureAdLogin TINYINT,
	IN UserName VARCHAR(100), IN Password VARCHAR(200), IN WindowsAuthentication TINYINT,
	IN InterfaceSys INT)
BEGIN
	DECLARE vUserSys INT DEFAULT NULL;

	-- Windows Authentication (UserName: the Windows account's name) is for customer-hosted (intranet)
	-- organisations, whose server logs in the user of that name; the cloud refuses it.
	IF IFNULL(WindowsAuthentication, 0) = 1 AND NOT EXISTS (SELECT 1 FROM Users u
			JOIN Contact c ON c.ContactSys = u.ContactSys JOIN Organization o ON o.OrganizationSys = c.OrganizationSys
			WHERE u.UserName = UserName AND u.CurrentValue = 1 AND o.Intranet = 1) THEN
		SELECT 0 AS Success, 'Windows Authentication is not available for Cloud Customers.' AS Message;
	ELSE
		SELECT u.UserSys INTO vUserSys FROM Users u
		WHERE u.UserName = UserName AND u.CurrentValue = 1
			AND IF(IFNULL(AzureAdLogin, 0) = 1, u.AzureAdUniqueId = Password,
				u.PasswordHash = SHA2(CONCAT(u.PasswordSalt, IFNULL(Password, '')), 256))
		LIMIT 1;
		IF IFNULL(WindowsAuthentication, 0) = 1 THEN
			SELECT u.UserSys INTO vUserSys FROM Users u WHERE u.UserName = UserName AND u.CurrentValue = 1;
		END IF;

		IF vUserSys IS NULL THEN
			SELECT 0 AS Success, 'Invalid Username or Password' AS Message;
		ELSE
			SELECT 1 AS Success, '' AS Message,
				u.UserSys, u.UserName, c.ContactSys, c.OrganizationSys, u.PrimaryOrganizationSys,
				c.OrganizationLocationSys, c.FirstName, c.LastName, c.EmailAddress, c.Phone, c.Ext,
				o.Name AS OrgName, o.Intranet, o.Healthcare, o.DemoTrial, o.APIPublicID,
				cs.PhoneStatus, cs.CallHistorySys,
				(o.ExpirationDate IS NOT NULL AND o.ExpirationDate < NOW()) AS Expired,
				o.ExpirationDate, o.SytariaCustomerSys, sc.License
			FROM Users u
			JOIN Contact c ON c.ContactSys = u.ContactSys
			JOIN Organization o ON o.OrganizationSys = c.OrganizationSys
			LEFT JOIN SytariaCustomer sc ON sc.SytariaCustomerSys = o.SytariaCustomerSys
			LEFT JOIN CurrentStatus cs ON cs.ContactSys = c.ContactSys
			WHERE u.UserSys = vUserSys;
		END IF;
	END IF;
END //

-- The user name of the user an Azure AD account id is tied to (none when it is tied to nobody).
CREATE OR REPLACE PROCEDURE da_GetAzureADUser(IN AzureAdUniqueId VARCHAR(100))
BEGIN
	SELECT u.UserName FROM Users u WHERE u.AzureAdUniqueId = AzureAdUniqueId AND u.CurrentValue = 1 LIMIT 1;
END //

-- Opens a session (SessionSys NULL) or ends one (EndSession = 1); returns the session row.
CREATE OR REPLACE PROCEDURE SetSession(
	IN SessionSys INT, IN UserSys INT, IN InterfaceSys INT, IN IPv4Address VARCHAR(500), IN EndSession TINYINT)
BEGIN
	DECLARE vSessionSys INT DEFAULT SessionSys;

	IF vSessionSys IS NULL THEN
		INSERT INTO Session (UserSys, InterfaceSys, IPv4Address) VALUES (UserSys, InterfaceSys, IPv4Address);
		SET vSessionSys = LAST_INSERT_ID();
	ELSEIF IFNULL(EndSession, 0) = 1 THEN
		UPDATE Session s SET s.EndTime = NOW() WHERE s.SessionSys = vSessionSys AND s.EndTime IS NULL;
	END IF;

	SELECT s.SessionSys, s.UserSys, s.InterfaceSys, s.IPv4Address, s.StartTime, s.EndTime
	FROM Session s WHERE s.SessionSys = vSessionSys;
END //

CREATE OR REPLACE PROCEDURE eb_GetUserSecurity(IN UserSys INT, IN OrganizationSys INT)
BEGIN
	SELECT DISTINCT sgo.SecurityObjectSys
	FROM UserSecurityGroup usg
	JOIN SecurityGroup sg ON sg.SecurityGroupSys = usg.SecurityGroupSys
	JOIN SecurityGroupObject sgo ON sgo.SecurityGroupSys = usg.SecurityGroupSys
	WHERE usg.UserSys = UserSys
		AND (OrganizationSys IS NULL OR sg.OrganizationSys = OrganizationSys);
END //

CREATE OR REPLACE PROCEDURE eb_GetOrganizationSettings(IN OrganizationSys INT)
BEGIN
	SELECT * FROM OrganizationSettings s WHERE s.OrganizationSys = OrganizationSys;
END //

CREATE OR REPLACE PROCEDURE eb_UpdateOrganizationSettings(
	IN OrganizationSys INT, IN EnableTAPI TINYINT, IN IsTAPIServerMode TINYINT, IN TSPProviderName VARCHAR(200),
	IN KeepCallHistory TINYINT, IN EnableDialer TINYINT, IN CanOverrideTAPI TINYINT)
BEGIN
	UPDATE OrganizationSettings s SET
		s.EnableTAPI = IFNULL(EnableTAPI, s.EnableTAPI),
		s.IsTAPIServerMode = IFNULL(IsTAPIServerMode, s.IsTAPIServerMode),
		s.TSPProviderName = TSPProviderName,
		s.KeepCallHistory = IFNULL(KeepCallHistory, s.KeepCallHistory),
		s.EnableDialer = IFNULL(EnableDialer, s.EnableDialer),
		s.CanOverrideTAPI = IFNULL(CanOverrideTAPI, s.CanOverrideTAPI)
	WHERE s.OrganizationSys = OrganizationSys;
END //

CREATE OR REPLACE PROCEDURE eb_GetAvailableStatuses(IN OrganizationSys INT)
BEGIN
	SELECT s.StatusSys, s.OrganizationSys, s.Status, s.StatusTypeSys, s.ColorCode, s.LocationSys,
		s.RequireComment, s.RequireReturnTime, s.DefaultReturnTime, s.DefaultReturnMinutes, s.Counter,
		s.SortOrder, s.CurrentValue
	FROM Status s
	WHERE s.OrganizationSys = OrganizationSys AND s.CurrentValue = 1
	ORDER BY s.SortOrder, s.Status;
END //

CREATE OR REPLACE PROCEDURE eb_GetAvailableStatusTypes()
BEGIN
	SELECT StatusTypeSys, Name, Name AS StatusTypeName, PresentStatusType FROM StatusType ORDER BY StatusTypeSys;
END //

CREATE OR REPLACE PROCEDURE eb_GetOrganizationLocations(IN OrganizationSys INT)
BEGIN
	SELECT l.OrganizationLocationSys, l.OrganizationSys, l.LocationName, l.CurrentValue
	FROM OrganizationLocation l
	WHERE l.OrganizationSys = OrganizationSys AND l.CurrentValue = 1
	ORDER BY l.LocationName;
END //

CREATE OR REPLACE PROCEDURE eb_GetOrganizationGroups(IN OrganizationSys INT)
BEGIN
	SELECT g.GroupSys, g.OrganizationSys, g.Name, g.LocationSys, g.CurrentValue
	FROM OrganizationGroup g
	WHERE g.OrganizationSys = OrganizationSys AND g.CurrentValue = 1
	ORDER BY g.Name;
END //

-- The board: every contact of the organisation with its current status. A filter that is NULL or
-- not positive selects all; MyFriends = 1 keeps the friends of UserContactSys (the viewer), and
-- blnShowGuests = 0 leaves visitors out. The organisation's due future statuses take effect first.
-- The telephone numbers come as '' when not set (the row menu trims them); the password is not
-- given out: empty, which the user editor (MyInfoForm) leaves unchanged.
CREATE OR REPLACE PROCEDURE eb_GetUserStatuses(
	IN OrganizationSys INT, IN GroupSys INT, IN MyFriends TINYINT, IN StatusSys INT, IN StatusTypeSys INT,
	IN LocationSys INT, IN UserTypeSys INT, IN ContactSys INT, IN UserContactSys INT, IN blnShowGuests TINYINT)
BEGIN
	CALL eb_int_ProcessFutureStatuses(OrganizationSys);
	SELECT c.ContactSys, u.UserSys, c.OrganizationSys, o.Name AS OrganizationName,
		c.OrganizationLocationSys, ol.LocationName AS OrganizationLocationName, ol.LocationName,
		c.UserTypeSys, c.FirstName, c.LastName, c.MiddleName, c.Position, c.EmailAddress,
		IFNULL(c.Phone, '') AS Phone, IFNULL(c.Ext, '') AS Ext, IFNULL(c.Cell, '') AS Cell, IFNULL(c.Pager, '') AS Pager,
		c.Fax, c.HomeAddress, c.HomeCity, c.HomeState, c.HomeZip, IFNULL(c.HomePhone, '') AS HomePhone, c.HomeFax,
		c.HomeEMail, c.StaticComment, c.SignatureSys, c.Invisible, u.UserName, c.UserID, c.UserPIN,
		c.MobileCarrierSys, c.AIMAccountName, c.MSNAccountName, c.SkypeUserName, c.ShowHomeInfo, c.DOB,
		c.WorkingTimeStart, c.WorkingTimeEnd, c.TagID, c.IMEI, c.MedicalRecordNumber, '' AS Password,
		cs.StatusSys, s.Status, s.StatusTypeSys, s.ColorCode, cs.Comment, cs.DateReturning, cs.DateUpdated,
		TRIM(CONCAT(IFNULL(uc.FirstName, ''), ' ', IFNULL(uc.LastName, ''))) AS UpdatedByName,
		cs.PhoneStatus, cs.Idle, cs.Counter,
		(SELECT GROUP_CONCAT(g.Name ORDER BY g.Name SEPARATOR ', ') FROM ContactGroup cg
			JOIN OrganizationGroup g ON g.GroupSys = cg.GroupSys WHERE cg.ContactSys = c.ContactSys) AS GroupList,
		(SELECT GROUP_CONCAT(cg.GroupSys ORDER BY cg.GroupSys) FROM ContactGroup cg
			WHERE cg.ContactSys = c.ContactSys) AS GroupSysList,
		EXISTS (SELECT 1 FROM MyFriends mf WHERE mf.ContactSys = UserContactSys AND mf.FriendContactSys = c.ContactSys) AS MyFriend,
		EXISTS (SELECT 1 FROM ChatPresence p WHERE p.ContactSys = c.ContactSys) AS ChatOnline,
		(SELECT CONCAT(i.ImageSys, i.Extension) FROM ContactPicture cp JOIN Image i ON i.ImageSys = cp.ImageSys
			WHERE cp.ContactSys = c.ContactSys) AS ContactPictureLocation,
		-- The roll call is taken of everyone where the organisation's board has the roll-call column.
		rc.PresentStatusType, rc.RollCallTimestamp,
		IF(EXISTS (SELECT 1 FROM CustomColumn cc WHERE cc.OrganizationSys = c.OrganizationSys AND cc.MappedColumnName = 'RollCallDetailText'),
			CAST(c.ContactSys AS CHAR), NULL) AS RollCallDetailSys
	FROM Contact c
	JOIN Organization o ON o.OrganizationSys = c.OrganizationSys
	LEFT JOIN Users u ON u.ContactSys = c.ContactSys
	LEFT JOIN ContactRollCall rc ON rc.ContactSys = c.ContactSys
	LEFT JOIN OrganizationLocation ol ON ol.OrganizationLocationSys = c.OrganizationLocationSys
	LEFT JOIN CurrentStatus cs ON cs.ContactSys = c.ContactSys
	LEFT JOIN Status s ON s.StatusSys = cs.StatusSys
	LEFT JOIN Users uu ON uu.UserSys = cs.UpdatedByUserSys
	LEFT JOIN Contact uc ON uc.ContactSys = uu.ContactSys
	WHERE c.CurrentValue = 1
		AND (OrganizationSys IS NULL OR c.OrganizationSys = OrganizationSys)
		AND (ContactSys IS NULL OR c.ContactSys = ContactSys)
		AND (GroupSys IS NULL OR GroupSys <= 0 OR EXISTS (SELECT 1 FROM ContactGroup cg
			WHERE cg.ContactSys = c.ContactSys AND cg.GroupSys = GroupSys))
		AND (StatusSys IS NULL OR StatusSys <= 0 OR cs.StatusSys = StatusSys)
		AND (StatusTypeSys IS NULL OR StatusTypeSys <= 0 OR s.StatusTypeSys = StatusTypeSys)
		AND (LocationSys IS NULL OR LocationSys <= 0 OR c.OrganizationLocationSys = LocationSys)
		AND (UserTypeSys IS NULL OR UserTypeSys <= 0 OR c.UserTypeSys = UserTypeSys)
		AND (IFNULL(MyFriends, 0) = 0 OR EXISTS (SELECT 1 FROM MyFriends mf
			WHERE mf.ContactSys = UserContactSys AND mf.FriendContactSys = c.ContactSys))
		AND (blnShowGuests IS NULL OR blnShowGuests = 1 OR c.UserTypeSys <> 2)
	ORDER BY c.LastName, c.FirstName;
END //

-- Sets a contact's current status and writes it to the status history.
CREATE OR REPLACE PROCEDURE eb_SetStatus(
	IN ContactSys INT, IN StatusSys INT, IN ReturningDate DATETIME, IN ReturningTime TIME,
	IN Comment VARCHAR(1000), IN UserSys INT, IN NotificationsWatch TINYINT, IN SessionSys INT,
	IN LocationSys INT, IN AccountSys INT, IN Idle TINYINT, IN PhoneStatus TINYINT, IN CallHistorySys INT,
	IN AutoDetectStatusFields TINYINT, IN Counter INT, IN DeleteCustomColumnValuesFirst TINYINT)
BEGIN
	DECLARE vReturning DATETIME DEFAULT ReturningDate;

	IF NOT EXISTS (SELECT 1 FROM Status s JOIN Contact c ON c.OrganizationSys = s.OrganizationSys
		WHERE s.StatusSys = StatusSys AND c.ContactSys = ContactSys) THEN
		SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'The status does not belong to the contact''s organization.';
	END IF;

	IF vReturning IS NOT NULL AND ReturningTime IS NOT NULL THEN
		SET vReturning = TIMESTAMP(DATE(vReturning), ReturningTime);
	END IF;

	IF EXISTS (SELECT 1 FROM CurrentStatus cs WHERE cs.ContactSys = ContactSys) THEN
		UPDATE CurrentStatus cs SET cs.StatusSys = StatusSys, cs.Comment = Comment, cs.DateReturning = vReturning,
			cs.LocationSys = LocationSys, cs.AccountSys = AccountSys, cs.UpdatedByUserSys = UserSys,
			cs.DateUpdated = NOW(), cs.PhoneStatus = IFNULL(PhoneStatus, cs.PhoneStatus), cs.Idle = IFNULL(Idle, 0),
			cs.Counter = Counter, cs.CallHistorySys = CallHistorySys
		WHERE cs.ContactSys = ContactSys;
	ELSE
		INSERT INTO CurrentStatus (ContactSys, StatusSys, Comment, DateReturning, LocationSys, AccountSys,
			UpdatedByUserSys, DateUpdated, PhoneStatus, Idle, Counter, CallHistorySys)
		VALUES (ContactSys, StatusSys, Comment, vReturning, LocationSys, AccountSys, UserSys, NOW(),
			PhoneStatus, IFNULL(Idle, 0), Counter, CallHistorySys);
	END IF;

	INSERT INTO StatusHistory (ContactSys, StatusSys, DateReturning, Comment, UserSys, SessionSys,
		LocationSys, AccountSys, Idle, PhoneStatus)
	VALUES (ContactSys, StatusSys, vReturning, Comment, UserSys, SessionSys, LocationSys, AccountSys,
		IFNULL(Idle, 0), IFNULL(PhoneStatus, 0));

	SELECT cs.ContactSys, cs.StatusSys, s.Status, s.StatusTypeSys, cs.Comment, cs.DateReturning,
		cs.DateUpdated, s.Counter AS UseCounter
	FROM CurrentStatus cs JOIN Status s ON s.StatusSys = cs.StatusSys
	WHERE cs.ContactSys = ContactSys;
END //

-- One contact as the board shows it; ContactSys -1 (or NULL) finds the contact of UserSys.
CREATE OR REPLACE PROCEDURE eb_GetContactInformation(IN ContactSys INT, IN UserSys INT)
BEGIN
	DECLARE vContactSys INT DEFAULT ContactSys;
	DECLARE vOrganizationSys INT;

	IF vContactSys IS NULL OR vContactSys <= 0 THEN
		SELECT u.ContactSys INTO vContactSys FROM Users u WHERE u.UserSys = UserSys;
	END IF;
	SELECT c.OrganizationSys INTO vOrganizationSys FROM Contact c WHERE c.ContactSys = vContactSys;
	CALL eb_GetUserStatuses(vOrganizationSys, NULL, 0, NULL, NULL, NULL, NULL, IFNULL(vContactSys, -1), NULL, NULL);
END //

-- The organisation's people for pickers; Guest = 0 leaves visitors out. UserTypeSys Admin (5) and
-- Contact (8) of UserTypes tell who reviews (StatusHistoryReviewForm), not a type of contact.
CREATE OR REPLACE PROCEDURE eb_GetContactList(IN OrganizationSys INT, IN Guest TINYINT, IN UserTypeSys INT, IN ContactSys INT)
BEGIN
	SELECT c.ContactSys, u.UserSys, u.UserName, c.OrganizationSys, c.OrganizationLocationSys, ol.LocationName,
		c.UserTypeSys, c.FirstName, c.LastName, c.MiddleName, c.Position, c.EmailAddress, c.Phone, c.Ext, c.Cell, c.HomePhone,
		EXISTS (SELECT 1 FROM ChatPresence p WHERE p.ContactSys = c.ContactSys) AS ChatOnline,
		(SELECT CONCAT(i.ImageSys, i.Extension) FROM ContactPicture cp JOIN Image i ON i.ImageSys = cp.ImageSys
			WHERE cp.ContactSys = c.ContactSys) AS ContactPictureLocation
	FROM Contact c
	LEFT JOIN Users u ON u.ContactSys = c.ContactSys
	LEFT JOIN OrganizationLocation ol ON ol.OrganizationLocationSys = c.OrganizationLocationSys
	WHERE c.CurrentValue = 1 AND c.OrganizationSys = OrganizationSys
		AND (ContactSys IS NULL OR c.ContactSys = ContactSys)
		AND (UserTypeSys IS NULL OR UserTypeSys <= 0 OR UserTypeSys IN (5, 8) OR c.UserTypeSys = UserTypeSys)
		AND (IFNULL(Guest, 1) = 1 OR c.UserTypeSys <> 2)
	ORDER BY c.LastName, c.FirstName;
END //

-- The receptionist's comment shown with the contact.
CREATE OR REPLACE PROCEDURE eb_InsertUpdateStaticComment(IN lngContactSys INT, IN lngUserSys INT, IN StaticComment VARCHAR(500))
BEGIN
	UPDATE Contact c SET c.StaticComment = StaticComment WHERE c.ContactSys = lngContactSys;
END //

CREATE OR REPLACE PROCEDURE eb_UpdatePhoneStatus(IN ContactSys INT, IN PhoneStatus TINYINT)
BEGIN
	UPDATE CurrentStatus cs SET cs.PhoneStatus = PhoneStatus, cs.DateUpdated = NOW() WHERE cs.ContactSys = ContactSys;
END //

-- The comment telephony sets during a call (the other party's name), on the current status.
CREATE OR REPLACE PROCEDURE eb_SetCommentForTAPI(IN ContactSys INT, IN Comment VARCHAR(1000))
BEGIN
	UPDATE CurrentStatus cs SET cs.Comment = Comment, cs.DateUpdated = NOW() WHERE cs.ContactSys = ContactSys;
END //

CREATE OR REPLACE PROCEDURE eb_MyFriendsAdd(IN ContactSys INT, IN FriendContactSys INT)
BEGIN
	INSERT IGNORE INTO MyFriends (ContactSys, FriendContactSys) VALUES (ContactSys, FriendContactSys);
END //

CREATE OR REPLACE PROCEDURE eb_MyFriendsRemove(IN ContactSys INT, IN FriendContactSys INT)
BEGIN
	DELETE FROM MyFriends WHERE MyFriends.ContactSys = ContactSys AND MyFriends.FriendContactSys = FriendContactSys;
END //

CREATE OR REPLACE PROCEDURE eb_CheckUserExists(IN OrganizationSys INT, IN UserName VARCHAR(100), IN Password VARCHAR(200))
BEGIN
	SELECT EXISTS (SELECT 1 FROM Users u WHERE u.UserName = UserName) + 0 AS UserExists;
END //

-- Creates an organisation with its settings, default location, group and statuses, and its
-- first administrator (contact, login, administrators' security group, "In" status).
CREATE OR REPLACE PROCEDURE eb_int_CreateOrganization(
	IN pName VARCHAR(200), IN pDescription VARCHAR(500), IN pMaxUsers INT, IN pIntranet TINYINT,
	IN pDemoTrial TINYINT, IN pExpirationDate DATETIME, IN pSytariaCustomerSys INT,
	IN pFirstName VARCHAR(100), IN pLastName VARCHAR(100), IN pEmailAddress VARCHAR(200),
	IN pPhone VARCHAR(50), IN pUserName VARCHAR(100), IN pPassword VARCHAR(200),
	OUT pOrganizationSys INT)
BEGIN
	DECLARE vLocationSys INT;
	DECLARE vGroupSys INT;
	DECLARE vContactSys INT;
	DECLARE vUserSys INT;
	DECLARE vSecurityGroupSys INT;
	DECLARE vInStatusSys INT;
	DECLARE vSalt VARCHAR(64);
	DECLARE vStandardCategorySys INT;
	DECLARE vContactCategorySys INT;

	IF IFNULL(TRIM(pName), '') = '' THEN
		SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Please enter your company name.';
	END IF;
	IF IFNULL(TRIM(pUserName), '') = '' OR IFNULL(pPassword, '') = '' THEN
		SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Please enter a username and a password.';
	END IF;
	IF EXISTS (SELECT 1 FROM Users u WHERE u.UserName = TRIM(pUserName)) THEN
		SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Sorry, that Username is unavailable.';
	END IF;

	INSERT INTO Organization (Name, Description, MaxUsers, Intranet, DemoTrial, ExpirationDate, SytariaCustomerSys, APIPublicID)
	VALUES (TRIM(pName), pDescription, pMaxUsers, IFNULL(pIntranet, 0), IFNULL(pDemoTrial, 0), pExpirationDate,
		pSytariaCustomerSys, UUID());
	SET pOrganizationSys = LAST_INSERT_ID();

	INSERT INTO OrganizationSettings (OrganizationSys) VALUES (pOrganizationSys);

	INSERT INTO OrganizationLocation (OrganizationSys, LocationName) VALUES (pOrganizationSys, 'Main Office');
	SET vLocationSys = LAST_INSERT_ID();
	INSERT INTO OrganizationGroup (OrganizationSys, Name, LocationSys) VALUES (pOrganizationSys, 'Everyone', vLocationSys);
	SET vGroupSys = LAST_INSERT_ID();

	-- Default statuses; colours are ARGB numbers.
	INSERT INTO Status (OrganizationSys, Status, StatusTypeSys, ColorCode, RequireComment, RequireReturnTime,
		DefaultReturnTime, DefaultReturnMinutes, SortOrder)
	VALUES (pOrganizationSys, 'In', 1, -16744448, 0, 0, 0, NULL, 1);
	SET vInStatusSys = LAST_INSERT_ID();
	INSERT INTO Status (OrganizationSys, Status, StatusTypeSys, ColorCode, RequireComment, RequireReturnTime,
		DefaultReturnTime, DefaultReturnMinutes, SortOrder)
	VALUES (pOrganizationSys, 'Out', 2, -65536, 0, 0, 0, NULL, 2),
		(pOrganizationSys, 'Lunch', 2, -23296, 0, 1, 1, 60, 3),
		(pOrganizationSys, 'In a Meeting', 3, -256, 0, 1, 1, 60, 4),
		(pOrganizationSys, 'On the Phone', 3, -16711681, 0, 0, 0, NULL, 5),
		(pOrganizationSys, 'Vacation', 2, -16776961, 1, 1, 0, NULL, 6),
		(pOrganizationSys, 'Sick', 2, -8388480, 0, 0, 0, NULL, 7);

	-- The board's standard view: the Standard system category and its virtual system columns
	-- (MappedColumnName a GlobalLibrary.StandardColumns name; the status column fourth, as BoardUC colours it).
	INSERT INTO ColumnCategory (OrganizationSys, ColumnCategoryName, SystemName, IsSystem, Position)
	VALUES (pOrganizationSys, 'Standard', 'Standard', 1, 1);
	SET vStandardCategorySys = LAST_INSERT_ID();
	INSERT INTO CustomColumn (OrganizationSys, ColumnName, ColumnCategorySys, SettingValueTypeSys, IsSystem, IsVirtual,
		MappedColumnName, Length, Position)
	VALUES (pOrganizationSys, 'My', vStandardCategorySys, 20, 1, 1, 'MyFriend', 0, 1),
		(pOrganizationSys, 'Name', vStandardCategorySys, 123, 1, 1, 'FullName', 100, 2),
		(pOrganizationSys, 'Ext', vStandardCategorySys, 123, 1, 1, 'Ext', 20, 3),
		(pOrganizationSys, 'Status', vStandardCategorySys, 123, 1, 1, 'Status', 100, 4),
		(pOrganizationSys, 'Returning', vStandardCategorySys, 123, 1, 1, 'ReturningTime', 50, 5),
		(pOrganizationSys, 'Comment', vStandardCategorySys, 123, 1, 1, 'Comment', 1000, 6),
		(pOrganizationSys, 'Updated By', vStandardCategorySys, 123, 1, 1, 'UpdatedBy', 100, 7);

	-- The people's fields that the user editor (MyInfoForm) and the contact details' information panel
	-- show: the Contact system category and its system columns (MappedColumnName a
	-- CustomColumnMappedColumn name; 123 text with DataTypeFormat 3 e-mail and 6 password, 90 mobile
	-- carrier, 137 user type).
	INSERT INTO ColumnCategory (OrganizationSys, ColumnCategoryName, SystemName, IsSystem, Position)
	VALUES (pOrganizationSys, 'Contact', 'Contact', 1, 2);
	SET vContactCategorySys = LAST_INSERT_ID();
	INSERT INTO CustomColumn (OrganizationSys, ColumnName, ColumnCategorySys, SettingValueTypeSys, DataTypeFormatSys, IsSystem,
		MappedColumnName, Length, Position)
	VALUES (pOrganizationSys, 'First Name', vContactCategorySys, 123, NULL, 1, 'FirstName', 100, 1),
		(pOrganizationSys, 'Last Name', vContactCategorySys, 123, NULL, 1, 'LastName', 100, 2),
		(pOrganizationSys, 'User Name', vContactCategorySys, 123, NULL, 1, 'UserName', 100, 3),
		(pOrganizationSys, 'Password', vContactCategorySys, 123, 6, 1, 'Password', 200, 4),
		(pOrganizationSys, 'Confirm Password', vContactCategorySys, 123, 6, 1, 'ConfirmPassword', 200, 5),
		(pOrganizationSys, 'E-mail', vContactCategorySys, 123, 3, 1, 'Email', 200, 6),
		(pOrganizationSys, 'Position', vContactCategorySys, 123, NULL, 1, 'Position', 200, 7),
		(pOrganizationSys, 'Phone', vContactCategorySys, 123, NULL, 1, 'Phone', 50, 8),
		(pOrganizationSys, 'Ext', vContactCategorySys, 123, NULL, 1, 'Ext', 20, 9),
		(pOrganizationSys, 'Cell', vContactCategorySys, 123, NULL, 1, 'Cell', 50, 10),
		(pOrganizationSys, 'Mobile Carrier', vContactCategorySys, 90, NULL, 1, 'MobileCarrierSys', NULL, 11),
		(pOrganizationSys, 'Pager', vContactCategorySys, 123, NULL, 1, 'Pager', 50, 12),
		(pOrganizationSys, 'Fax', vContactCategorySys, 123, NULL, 1, 'Fax', 50, 13),
		(pOrganizationSys, 'Home Phone', vContactCategorySys, 123, NULL, 1, 'HomePhone', 50, 14),
		(pOrganizationSys, 'User Type', vContactCategorySys, 137, NULL, 1, 'UserTypeSys', NULL, 15);

	-- The fields of a status (the visit information of Add Patient, a status history row's More):
	-- the Status system category, which the status modes of CustomColumnsUC and GetStatusColumns show.
	INSERT INTO ColumnCategory (OrganizationSys, ColumnCategoryName, SystemName, IsSystem, Position)
	VALUES (pOrganizationSys, 'Status', 'Status', 1, 3);

	INSERT INTO Contact (OrganizationSys, OrganizationLocationSys, UserTypeSys, FirstName, LastName, EmailAddress, Phone)
	VALUES (pOrganizationSys, vLocationSys, 1, pFirstName, pLastName, pEmailAddress, pPhone);
	SET vContactSys = LAST_INSERT_ID();
	INSERT INTO ContactGroup (ContactSys, GroupSys) VALUES (vContactSys, vGroupSys);

	SET vSalt = SHA2(UUID(), 256);
	INSERT INTO Users (ContactSys, PrimaryOrganizationSys, UserName, PasswordSalt, PasswordHash)
	VALUES (vContactSys, pOrganizationSys, TRIM(pUserName), vSalt, SHA2(CONCAT(vSalt, pPassword), 256));
	SET vUserSys = LAST_INSERT_ID();

	-- The administrators' group with every right (GlobalLibrary.SecurityObject, listed in SecurityObject).
	INSERT INTO SecurityGroup (OrganizationSys, SecurityGroup) VALUES (pOrganizationSys, 'Administrators');
	SET vSecurityGroupSys = LAST_INSERT_ID();
	INSERT INTO SecurityGroupObject (SecurityGroupSys, SecurityObjectSys)
	SELECT vSecurityGroupSys, o.SecurityObjectSys FROM SecurityObject o;
	INSERT INTO UserSecurityGroup (UserSys, SecurityGroupSys) VALUES (vUserSys, vSecurityGroupSys);

	INSERT INTO CurrentStatus (ContactSys, StatusSys, UpdatedByUserSys) VALUES (vContactSys, vInStatusSys, vUserSys);
END //

-- Cloud sign-up (GettingStartedForm) and an administrator adding an organisation.
CREATE OR REPLACE PROCEDURE eb_OrganizationCreate(
	IN strCompanyName VARCHAR(200), IN strCompanyDescription VARCHAR(500), IN intMaxUsers INT,
	IN strFirstName VARCHAR(100), IN strLastName VARCHAR(100), IN strEmailAddress VARCHAR(200),
	IN strUserName VARCHAR(100), IN strPassword VARCHAR(200), IN strExpirationDate DATETIME,
	IN Intranet TINYINT, IN DontAddToSytariaCustomers TINYINT, IN CreateLocal TINYINT,
	IN OrganizationKey VARCHAR(100), IN Demo TINYINT, IN CreateDemoUsers TINYINT, IN PhoneNumber VARCHAR(50),
	IN AddDefaultNoteOptions TINYINT, IN HowYouFoundUs VARCHAR(500), IN PersonIPWhoRequestedTrial VARCHAR(500),
	IN AddUser TINYINT)
BEGIN
	DECLARE vCustomerSys INT DEFAULT NULL;
	DECLARE vOrganizationSys INT;

	IF IFNULL(DontAddToSytariaCustomers, 0) = 0 THEN
		INSERT INTO SytariaCustomer (CompanyName, FirstName, LastName, EmailAddress, PhoneNumber, HowYouFoundUs,
			PersonIPWhoRequestedTrial, Intranet, DemoTrial, MaxUsers, ExpirationDate)
		VALUES (strCompanyName, strFirstName, strLastName, strEmailAddress, PhoneNumber, HowYouFoundUs,
			PersonIPWhoRequestedTrial, IFNULL(Intranet, 0), IFNULL(Demo, 0), intMaxUsers, strExpirationDate);
		SET vCustomerSys = LAST_INSERT_ID();
	END IF;

	CALL eb_int_CreateOrganization(strCompanyName, strCompanyDescription, intMaxUsers, Intranet, Demo,
		strExpirationDate, vCustomerSys, strFirstName, strLastName, strEmailAddress, PhoneNumber,
		strUserName, strPassword, vOrganizationSys);

	UPDATE SytariaCustomer sc SET sc.OrganizationSys = vOrganizationSys WHERE sc.SytariaCustomerSys = vCustomerSys;

	SELECT vCustomerSys AS SytariaCustomerSys, vOrganizationSys AS OrganizationSys,
		TRIM(strUserName) AS UserName, strPassword AS Password;
END //

-- Customer-hosted sign-up, step 1: reserves the customer number.
CREATE OR REPLACE PROCEDURE eb_GetSytariaCustomerSys(IN Reserve TINYINT)
BEGIN
	INSERT INTO SytariaCustomer (Intranet) VALUES (1);
	SELECT LAST_INSERT_ID() AS SytariaCustomerSys, NULL AS OrganizationSys;
END //

-- Customer-hosted sign-up, step 2: fills the customer record and, unless DontCreateAccount,
-- creates the organisation and its administrator.
CREATE OR REPLACE PROCEDURE eb_InsertUpdateSytariaCustomer(
	IN OrganizationName VARCHAR(200), IN MaxUsers INT, IN Intranet TINYINT, IN DemoTrial TINYINT,
	IN DateCreated DATETIME, IN ExpirationDate DATETIME, IN SupportExpiration DATETIME,
	IN FirstName VARCHAR(100), IN LastName VARCHAR(100), IN EmailAddress VARCHAR(200), IN PhoneNumber VARCHAR(50),
	IN UserName VARCHAR(100), IN Password VARCHAR(200), IN DontCreateAccount TINYINT, IN CreateLocal TINYINT,
	IN HowYouFoundUs VARCHAR(500), IN PersonIPWhoRequestedTrial VARCHAR(500), IN SytariaCustomerSys INT,
	IN OrganizationSys INT, IN RegistrationCode VARCHAR(50))
BEGIN
	DECLARE vOrganizationSys INT DEFAULT OrganizationSys;

	IF NOT EXISTS (SELECT 1 FROM SytariaCustomer sc WHERE sc.SytariaCustomerSys = SytariaCustomerSys) THEN
		SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Unknown customer number.';
	END IF;

	UPDATE SytariaCustomer sc SET sc.CompanyName = OrganizationName, sc.FirstName = FirstName,
		sc.LastName = LastName, sc.EmailAddress = EmailAddress, sc.PhoneNumber = PhoneNumber,
		sc.HowYouFoundUs = HowYouFoundUs, sc.PersonIPWhoRequestedTrial = PersonIPWhoRequestedTrial,
		sc.RegistrationCode = RegistrationCode, sc.Intranet = IFNULL(Intranet, 0), sc.DemoTrial = IFNULL(DemoTrial, 0),
		sc.MaxUsers = MaxUsers, sc.ExpirationDate = ExpirationDate, sc.SupportExpiration = SupportExpiration
	WHERE sc.SytariaCustomerSys = SytariaCustomerSys;

	IF vOrganizationSys IS NULL AND IFNULL(DontCreateAccount, 0) = 0 THEN
		CALL eb_int_CreateOrganization(OrganizationName, NULL, MaxUsers, Intranet, DemoTrial, ExpirationDate,
			SytariaCustomerSys, FirstName, LastName, EmailAddress, PhoneNumber, UserName, Password, vOrganizationSys);
		UPDATE SytariaCustomer sc SET sc.OrganizationSys = vOrganizationSys WHERE sc.SytariaCustomerSys = SytariaCustomerSys;
	END IF;

	SELECT SytariaCustomerSys AS SytariaCustomerSys, vOrganizationSys AS OrganizationSys,
		TRIM(UserName) AS UserName, Password AS Password, RegistrationCode AS RegistrationCode;
END //

CREATE OR REPLACE PROCEDURE eb_UpdateLicenseInformation(IN SytariaCustomerSys INT, IN License TEXT)
BEGIN
	UPDATE SytariaCustomer sc SET sc.License = License WHERE sc.SytariaCustomerSys = SytariaCustomerSys;
	IF ROW_COUNT() = 0 AND NOT EXISTS (SELECT 1 FROM SytariaCustomer sc WHERE sc.SytariaCustomerSys = SytariaCustomerSys) THEN
		SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Unknown customer number.';
	END IF;
END //

DELIMITER ;
