-- Stands in for the maker's SQL Server procedures behind its web service (which can't be had):
-- adding and changing people (users, contacts, patients) as the people editors do. Safe to load
-- again.

-- Who last changed the person (eb_InsertUpdateUser sets it).
ALTER TABLE Contact ADD COLUMN IF NOT EXISTS UpdatedByUserSys INT NULL;

DELIMITER //

-- Adds a person (ContactSys NULL) or changes one; a login is made or changed when a UserName is
-- given and the person is not only a contact (IsContact = 1). A value left NULL keeps what is
-- stored. New logins count against the organisation's number of users (MaxUsers).
-- Returns ContactSys and UserSys.
CREATE OR REPLACE PROCEDURE eb_InsertUpdateUser(
	IN ContactSys INT, IN UserSys INT, IN OrganizationSys INT, IN OrganizationLocationSys INT, IN UserTypeSys INT,
	IN FirstName VARCHAR(100), IN LastName VARCHAR(100), IN MiddleName VARCHAR(100),
	IN UserName VARCHAR(100), IN Password VARCHAR(200), IN UserID VARCHAR(100), IN UserPIN VARCHAR(50),
	IN Position VARCHAR(200), IN Phone VARCHAR(50), IN Ext VARCHAR(20), IN Cell VARCHAR(50), IN MobileCarrierSys INT,
	IN Pager VARCHAR(50), IN Fax VARCHAR(50), IN EmailAddress VARCHAR(200), IN AIMAccountName VARCHAR(200),
	IN MSNAccountName VARCHAR(200), IN SkypeUserName VARCHAR(200), IN HomeAddress VARCHAR(200), IN HomeCity VARCHAR(100),
	IN HomeState VARCHAR(100), IN HomeZip VARCHAR(20), IN HomePhone VARCHAR(50), IN HomeFax VARCHAR(50),
	IN HomeEMail VARCHAR(200), IN ShowHomeInfo TINYINT, IN StaticComment VARCHAR(500), IN DOB DATETIME,
	IN WorkingTimeStart DATETIME, IN WorkingTimeEnd DATETIME, IN TagID VARCHAR(100), IN IMEI VARCHAR(100),
	IN MedicalRecordNumber VARCHAR(100), IN Invisible TINYINT, IN IsContact TINYINT, IN UpdatedByUserSys INT,
	IN ModifiedByUserSys INT)
BEGIN
	DECLARE vContactSys INT DEFAULT ContactSys;
	DECLARE vUserSys INT DEFAULT NULL;
	DECLARE vOrganizationSys INT DEFAULT OrganizationSys;
	DECLARE vLocationSys INT DEFAULT OrganizationLocationSys;
	DECLARE vSalt VARCHAR(64);
	DECLARE vEditor INT DEFAULT IFNULL(UpdatedByUserSys, ModifiedByUserSys);

	IF vContactSys IS NULL OR vContactSys <= 0 THEN
		IF vOrganizationSys IS NULL THEN
			SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'The organization of the new person is missing.';
		END IF;
		IF IFNULL(TRIM(FirstName), '') = '' AND IFNULL(TRIM(LastName), '') = '' THEN
			SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Please enter the first or the last name.';
		END IF;
		IF vLocationSys IS NULL THEN
			SELECT MIN(l.OrganizationLocationSys) INTO vLocationSys FROM OrganizationLocation l
			WHERE l.OrganizationSys = vOrganizationSys AND l.CurrentValue = 1;
		END IF;
		INSERT INTO Contact (OrganizationSys, OrganizationLocationSys, UserTypeSys, FirstName, LastName)
		VALUES (vOrganizationSys, vLocationSys, IFNULL(UserTypeSys, 1), TRIM(FirstName), TRIM(LastName));
		SET vContactSys = LAST_INSERT_ID();
		INSERT INTO CurrentStatus (ContactSys, StatusSys, UpdatedByUserSys)
		SELECT vContactSys, s.StatusSys, vEditor FROM Status s
		WHERE s.OrganizationSys = vOrganizationSys AND s.StatusTypeSys = 1 AND s.CurrentValue = 1
		ORDER BY s.SortOrder LIMIT 1;
	ELSE
		SELECT c.OrganizationSys INTO vOrganizationSys FROM Contact c WHERE c.ContactSys = vContactSys;
		IF vOrganizationSys IS NULL THEN
			SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'The person does not exist.';
		END IF;
	END IF;

	UPDATE Contact c SET
		c.OrganizationLocationSys = IFNULL(OrganizationLocationSys, c.OrganizationLocationSys),
		c.UserTypeSys = IFNULL(UserTypeSys, c.UserTypeSys),
		c.FirstName = IFNULL(TRIM(FirstName), c.FirstName), c.LastName = IFNULL(TRIM(LastName), c.LastName),
		c.MiddleName = IFNULL(MiddleName, c.MiddleName), c.UserID = IFNULL(UserID, c.UserID),
		c.UserPIN = IFNULL(UserPIN, c.UserPIN), c.Position = IFNULL(Position, c.Position),
		c.Phone = IFNULL(Phone, c.Phone), c.Ext = IFNULL(Ext, c.Ext), c.Cell = IFNULL(Cell, c.Cell),
		c.MobileCarrierSys = IFNULL(MobileCarrierSys, c.MobileCarrierSys), c.Pager = IFNULL(Pager, c.Pager),
		c.Fax = IFNULL(Fax, c.Fax), c.EmailAddress = IFNULL(EmailAddress, c.EmailAddress),
		c.AIMAccountName = IFNULL(AIMAccountName, c.AIMAccountName), c.MSNAccountName = IFNULL(MSNAccountName, c.MSNAccountName),
		c.SkypeUserName = IFNULL(SkypeUserName, c.SkypeUserName), c.HomeAddress = IFNULL(HomeAddress, c.HomeAddress),
		c.HomeCity = IFNULL(HomeCity, c.HomeCity), c.HomeState = IFNULL(HomeState, c.HomeState),
		c.HomeZip = IFNULL(HomeZip, c.HomeZip), c.HomePhone = IFNULL(HomePhone, c.HomePhone),
		c.HomeFax = IFNULL(HomeFax, c.HomeFax), c.HomeEMail = IFNULL(HomeEMail, c.HomeEMail),
		c.ShowHomeInfo = IFNULL(ShowHomeInfo, c.ShowHomeInfo), c.StaticComment = IFNULL(StaticComment, c.StaticComment),
		c.DOB = IFNULL(DOB, c.DOB), c.WorkingTimeStart = IFNULL(WorkingTimeStart, c.WorkingTimeStart),
		c.WorkingTimeEnd = IFNULL(WorkingTimeEnd, c.WorkingTimeEnd), c.TagID = IFNULL(TagID, c.TagID),
		c.IMEI = IFNULL(IMEI, c.IMEI), c.MedicalRecordNumber = IFNULL(MedicalRecordNumber, c.MedicalRecordNumber),
		c.Invisible = IFNULL(Invisible, c.Invisible), c.UpdatedByUserSys = vEditor
	WHERE c.ContactSys = vContactSys;

	SELECT u.UserSys INTO vUserSys FROM Users u WHERE u.ContactSys = vContactSys LIMIT 1;

	IF IFNULL(IsContact, 0) = 0 AND IFNULL(TRIM(UserName), '') <> '' THEN
		IF EXISTS (SELECT 1 FROM Users u WHERE u.UserName = TRIM(UserName) AND (vUserSys IS NULL OR u.UserSys <> vUserSys)) THEN
			SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Sorry, that Username is unavailable.';
		END IF;
		IF vUserSys IS NULL THEN
			IF IFNULL(Password, '') = '' THEN
				SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Please enter a password for the new user.';
			END IF;
			IF (SELECT COUNT(*) FROM Users u JOIN Contact c ON c.ContactSys = u.ContactSys
				WHERE c.OrganizationSys = vOrganizationSys AND u.CurrentValue = 1) >=
				(SELECT IFNULL(o.MaxUsers, 2147483647) FROM Organization o WHERE o.OrganizationSys = vOrganizationSys) THEN
				SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'The organization has reached its number of users.';
			END IF;
			SET vSalt = SHA2(UUID(), 256);
			INSERT INTO Users (ContactSys, PrimaryOrganizationSys, UserName, PasswordSalt, PasswordHash)
			VALUES (vContactSys, vOrganizationSys, TRIM(UserName), vSalt, SHA2(CONCAT(vSalt, Password), 256));
			SET vUserSys = LAST_INSERT_ID();
		ELSE
			UPDATE Users u SET u.UserName = TRIM(UserName) WHERE u.UserSys = vUserSys;
			IF IFNULL(Password, '') <> '' THEN
				SET vSalt = SHA2(UUID(), 256);
				UPDATE Users u SET u.PasswordSalt = vSalt, u.PasswordHash = SHA2(CONCAT(vSalt, Password), 256) WHERE u.UserSys = vUserSys;
			END IF;
		END IF;
	END IF;

	SELECT vContactSys AS ContactSys, vUserSys AS UserSys;
END //

DELIMITER ;
