-- Stands in for the maker's SQL Server database (organisation filters, settings profiles,
-- location status update rules, doors, work item status colours, contact types): the tables and
-- procedures the administration screens call through the data layer. Safe to load again.

CREATE TABLE IF NOT EXISTS OrganizationFilter (
	OrganizationFilterSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	OrganizationSys INT NOT NULL,
	OrganizationFilterName VARCHAR(200) NOT NULL,
	Description VARCHAR(1000) NULL,
	AllStatuses BOOLEAN NOT NULL DEFAULT 1,
	AllLocations BOOLEAN NOT NULL DEFAULT 1,
	AllGroups BOOLEAN NOT NULL DEFAULT 1,
	AllCustomColumns BOOLEAN NOT NULL DEFAULT 1,
	AllResources BOOLEAN NOT NULL DEFAULT 1,
	AllResourceTypes BOOLEAN NOT NULL DEFAULT 1,
	AllCustomers BOOLEAN NOT NULL DEFAULT 1,
	AllNoteOptions BOOLEAN NOT NULL DEFAULT 1,
	CurrentValue BOOLEAN NOT NULL DEFAULT 1,
	KEY IX_OrganizationFilter_Organization (OrganizationSys)
);

CREATE TABLE IF NOT EXISTS OrganizationFilterDetail (
	OrganizationFilterDetailSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	OrganizationFilterSys INT NOT NULL,
	FilterDataTypeSys INT NOT NULL,
	DataSys INT NOT NULL,
	CustomColumnSys INT NULL,
	KEY IX_OrganizationFilterDetail_Filter (OrganizationFilterSys)
);

CREATE TABLE IF NOT EXISTS OrganizationFilterCustomColumn (
	OrganizationFilterCustomColumnSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	OrganizationFilterSys INT NOT NULL,
	CustomColumnSys INT NOT NULL,
	AllCustomColumnOptions BOOLEAN NOT NULL DEFAULT 1,
	UNIQUE KEY UX_OrganizationFilterCustomColumn (OrganizationFilterSys, CustomColumnSys)
);

CREATE TABLE IF NOT EXISTS OrgUserSettingsProfile (
	OrgUserSettingsProfileSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	OrganizationSys INT NOT NULL,
	ProfileName VARCHAR(200) NOT NULL,
	Precedence INT NOT NULL DEFAULT 0,
	CurrentValue BOOLEAN NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS OrgUserSettingsProfileMap (
	OrgUserSettingsProfileSys INT NOT NULL,
	LookupTypeSys INT NOT NULL,
	LookupSys INT NOT NULL,
	OrganizationSys INT NOT NULL,
	PRIMARY KEY (OrgUserSettingsProfileSys, LookupTypeSys, LookupSys)
);

CREATE TABLE IF NOT EXISTS LocationStatusUpdateRule (
	LocationStatusUpdateRuleSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	OrganizationSys INT NOT NULL,
	LocationStatusUpdateRuleName VARCHAR(200) NOT NULL,
	NewStatusSys INT NOT NULL,
	Sequence INT NOT NULL DEFAULT 0,
	AnyCurrentLocation BOOLEAN NOT NULL DEFAULT 0,
	AnyCurrentStatus BOOLEAN NOT NULL DEFAULT 0,
	AutomaticUpdatesOnly BOOLEAN NOT NULL DEFAULT 0,
	CurrentValue BOOLEAN NOT NULL DEFAULT 1
);

-- InfoType 1: a current location the rule applies to; 2: a current status.
CREATE TABLE IF NOT EXISTS LocationStatusUpdateRuleInfo (
	LocationStatusUpdateRuleInfoSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	LocationStatusUpdateRuleSys INT NOT NULL,
	InfoType INT NOT NULL,
	InfoSys INT NOT NULL
);

CREATE TABLE IF NOT EXISTS Door (
	DoorSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	OrganizationSys INT NOT NULL,
	DoorName VARCHAR(200) NOT NULL,
	DoorId VARCHAR(100) NOT NULL,
	LocationSys INT NOT NULL DEFAULT -1,
	StatusSys INT NOT NULL DEFAULT -1
);

-- The colours a status or a work item status can take (reference data).
CREATE TABLE IF NOT EXISTS StatusColor (
	ColorSys INT NOT NULL PRIMARY KEY,
	ColorName VARCHAR(50) NOT NULL,
	ColorCode CHAR(6) NOT NULL
);

INSERT IGNORE INTO StatusColor (ColorSys, ColorName, ColorCode) VALUES
	(1, 'White', 'FFFFFF'), (2, 'Green', '00C000'), (3, 'Red', 'FF0000'), (4, 'Yellow', 'FFFF00'), (5, 'Blue', '0070FF'),
	(6, 'Orange', 'FFA500'), (7, 'Purple', '800080'), (8, 'Gray', '808080'), (9, 'Light Blue', 'ADD8E6'), (10, 'Pink', 'FFC0CB');

CREATE TABLE IF NOT EXISTS WorkItemStatusType (
	WorkItemStatusTypeSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	WorkItemStatusTypeName VARCHAR(100) NOT NULL,
	SortOrder INT NOT NULL DEFAULT 0
);

INSERT IGNORE INTO WorkItemStatusType (WorkItemStatusTypeSys, WorkItemStatusTypeName, SortOrder) VALUES
	(1, 'New', 1), (2, 'In Progress', 2), (3, 'On Hold', 3), (4, 'Completed', 4), (5, 'Cancelled', 5);

CREATE TABLE IF NOT EXISTS WorkItemStatusColor (
	WorkItemStatusTypeSys INT NOT NULL,
	OrganizationSys INT NOT NULL,
	ColorSys INT NULL,
	CounterColorSys INT NULL,
	PRIMARY KEY (WorkItemStatusTypeSys, OrganizationSys)
);

CREATE TABLE IF NOT EXISTS AccountRepresentativeType (
	AccountRepresentativeTypeSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	OrganizationSys INT NOT NULL,
	AccountRepresentativeDescription VARCHAR(200) NOT NULL,
	UpdatedByUserSys INT NULL,
	CurrentValue BOOLEAN NOT NULL DEFAULT 1
);

DELIMITER //

DROP PROCEDURE IF EXISTS eb_GetOrganizationFilters //
CREATE PROCEDURE eb_GetOrganizationFilters(IN OrganizationSys INT)
BEGIN
	SELECT f.OrganizationFilterSys, f.OrganizationSys, f.OrganizationFilterName, f.Description, f.AllStatuses, f.AllLocations, f.AllGroups,
		f.AllCustomColumns, f.AllResources, f.AllResourceTypes, f.AllCustomers, f.AllNoteOptions, f.CurrentValue
	FROM OrganizationFilter f
	WHERE f.OrganizationSys = OrganizationSys AND f.CurrentValue = 1
	ORDER BY f.OrganizationFilterName;
END //

DROP PROCEDURE IF EXISTS eb_GetOrganizationFilterDetails //
CREATE PROCEDURE eb_GetOrganizationFilterDetails(IN OrganizationSys INT)
BEGIN
	SELECT d.OrganizationFilterDetailSys, d.OrganizationFilterSys, d.FilterDataTypeSys, d.DataSys, IFNULL(d.CustomColumnSys, 0) AS CustomColumnSys
	FROM OrganizationFilterDetail d JOIN OrganizationFilter f ON f.OrganizationFilterSys = d.OrganizationFilterSys
	WHERE f.OrganizationSys = OrganizationSys AND f.CurrentValue = 1
	ORDER BY d.DataSys;
END //

DROP PROCEDURE IF EXISTS eb_GetOrganizationFilterCustomColumns //
CREATE PROCEDURE eb_GetOrganizationFilterCustomColumns(IN OrganizationSys INT)
BEGIN
	SELECT fc.OrganizationFilterCustomColumnSys, fc.OrganizationFilterSys, fc.CustomColumnSys, fc.AllCustomColumnOptions
	FROM OrganizationFilterCustomColumn fc JOIN OrganizationFilter f ON f.OrganizationFilterSys = fc.OrganizationFilterSys
	WHERE f.OrganizationSys = OrganizationSys AND f.CurrentValue = 1;
END //

DROP PROCEDURE IF EXISTS eb_InsertUpdateOrganizationFilters //
CREATE PROCEDURE eb_InsertUpdateOrganizationFilters(IN OrganizationFilterSys INT, IN OrganizationFilterName VARCHAR(200), IN OrganizationSys INT,
	IN Description VARCHAR(1000), IN CurrentValue BOOLEAN, IN AllStatuses BOOLEAN, IN AllLocations BOOLEAN, IN AllGroups BOOLEAN,
	IN AllCustomColumns BOOLEAN, IN AllResources BOOLEAN, IN AllResourceTypes BOOLEAN, IN AllCustomers BOOLEAN, IN AllNoteOptions BOOLEAN)
BEGIN
	DECLARE vSys INT DEFAULT OrganizationFilterSys;
	IF vSys IS NULL OR vSys <= 0 THEN
		INSERT INTO OrganizationFilter (OrganizationSys, OrganizationFilterName, Description, AllStatuses, AllLocations, AllGroups, AllCustomColumns,
			AllResources, AllResourceTypes, AllCustomers, AllNoteOptions, CurrentValue)
		VALUES (OrganizationSys, OrganizationFilterName, Description, IFNULL(AllStatuses, 1), IFNULL(AllLocations, 1), IFNULL(AllGroups, 1),
			IFNULL(AllCustomColumns, 1), IFNULL(AllResources, 1), IFNULL(AllResourceTypes, 1), IFNULL(AllCustomers, 1), IFNULL(AllNoteOptions, 1),
			IFNULL(CurrentValue, 1));
		SET vSys = LAST_INSERT_ID();
	ELSE
		UPDATE OrganizationFilter f
		SET f.OrganizationFilterName = OrganizationFilterName, f.Description = Description, f.CurrentValue = IFNULL(CurrentValue, 1),
			f.AllStatuses = IFNULL(AllStatuses, 1), f.AllLocations = IFNULL(AllLocations, 1), f.AllGroups = IFNULL(AllGroups, 1),
			f.AllCustomColumns = IFNULL(AllCustomColumns, 1), f.AllResources = IFNULL(AllResources, 1), f.AllResourceTypes = IFNULL(AllResourceTypes, 1),
			f.AllCustomers = IFNULL(AllCustomers, 1), f.AllNoteOptions = IFNULL(AllNoteOptions, 1)
		WHERE f.OrganizationFilterSys = vSys;
	END IF;
	SELECT f.OrganizationFilterSys FROM OrganizationFilter f WHERE f.OrganizationFilterSys = vSys;
END //

DROP PROCEDURE IF EXISTS eb_DeleteOrganizationFilterDetails //
CREATE PROCEDURE eb_DeleteOrganizationFilterDetails(IN OrganizationFilterSys INT)
BEGIN
	DELETE d FROM OrganizationFilterDetail d WHERE d.OrganizationFilterSys = OrganizationFilterSys;
END //

DROP PROCEDURE IF EXISTS eb_InsertOrganizationFilterDetails //
CREATE PROCEDURE eb_InsertOrganizationFilterDetails(IN OrganizationSys INT, IN OrganizationFilterSys INT, IN FilterDataTypeSys INT, IN DataSys INT,
	IN CustomColumnSys INT)
BEGIN
	INSERT INTO OrganizationFilterDetail (OrganizationFilterSys, FilterDataTypeSys, DataSys, CustomColumnSys)
	SELECT f.OrganizationFilterSys, FilterDataTypeSys, DataSys, CustomColumnSys
	FROM OrganizationFilter f WHERE f.OrganizationFilterSys = OrganizationFilterSys AND f.OrganizationSys = OrganizationSys;
END //

DROP PROCEDURE IF EXISTS eb_InsertUpdateOrganizationFilterCustomColumns //
CREATE PROCEDURE eb_InsertUpdateOrganizationFilterCustomColumns(IN OrganizationFilterCustomColumnSys INT, IN OrganizationSys INT,
	IN OrganizationFilterSys INT, IN CustomColumnSys INT, IN AllCustomColumnOptions BOOLEAN)
BEGIN
	INSERT INTO OrganizationFilterCustomColumn (OrganizationFilterSys, CustomColumnSys, AllCustomColumnOptions)
	SELECT f.OrganizationFilterSys, CustomColumnSys, IFNULL(AllCustomColumnOptions, 1)
	FROM OrganizationFilter f WHERE f.OrganizationFilterSys = OrganizationFilterSys AND f.OrganizationSys = OrganizationSys
	ON DUPLICATE KEY UPDATE AllCustomColumnOptions = VALUES(AllCustomColumnOptions);
END //

DROP PROCEDURE IF EXISTS eb_DeleteOrganizationFilterCustomColumns //
CREATE PROCEDURE eb_DeleteOrganizationFilterCustomColumns(IN OrganizationFilterSys INT)
BEGIN
	DELETE fc FROM OrganizationFilterCustomColumn fc WHERE fc.OrganizationFilterSys = OrganizationFilterSys;
END //

DROP PROCEDURE IF EXISTS eb_DeleteOrganizationFilters //
CREATE PROCEDURE eb_DeleteOrganizationFilters(IN OrganizationSys INT, IN OrganizationFilterSys INT, IN CurrentValue BOOLEAN)
BEGIN
	DELETE d FROM OrganizationFilterDetail d
	WHERE d.OrganizationFilterSys IN (SELECT f.OrganizationFilterSys FROM OrganizationFilter f
		WHERE f.OrganizationFilterSys = OrganizationFilterSys AND f.OrganizationSys = OrganizationSys);
	DELETE fc FROM OrganizationFilterCustomColumn fc
	WHERE fc.OrganizationFilterSys IN (SELECT f.OrganizationFilterSys FROM OrganizationFilter f
		WHERE f.OrganizationFilterSys = OrganizationFilterSys AND f.OrganizationSys = OrganizationSys);
	DELETE f FROM OrganizationFilter f WHERE f.OrganizationFilterSys = OrganizationFilterSys AND f.OrganizationSys = OrganizationSys;
END //

DROP PROCEDURE IF EXISTS GetOrgUserSettingsProfiles //
CREATE PROCEDURE GetOrgUserSettingsProfiles(IN OrganizationSys INT)
BEGIN
	SELECT p.OrgUserSettingsProfileSys, p.OrganizationSys, p.ProfileName, p.Precedence
	FROM OrgUserSettingsProfile p
	WHERE p.OrganizationSys = OrganizationSys AND p.CurrentValue = 1
	ORDER BY p.Precedence DESC, p.ProfileName;
END //

DROP PROCEDURE IF EXISTS InsertUpdateOrgUserSettingsProfile //
CREATE PROCEDURE InsertUpdateOrgUserSettingsProfile(IN OrgUserSettingsProfileSys INT, IN OrganizationSys INT, IN ProfileName VARCHAR(200),
	IN Precedence INT, IN `Delete` BOOLEAN)
BEGIN
	DECLARE vSys INT DEFAULT OrgUserSettingsProfileSys;
	IF IFNULL(`Delete`, 0) = 1 THEN
		DELETE m FROM OrgUserSettingsProfileMap m WHERE m.OrgUserSettingsProfileSys = vSys;
		DELETE p FROM OrgUserSettingsProfile p WHERE p.OrgUserSettingsProfileSys = vSys;
	ELSEIF vSys IS NULL OR vSys <= 0 THEN
		INSERT INTO OrgUserSettingsProfile (OrganizationSys, ProfileName, Precedence) VALUES (OrganizationSys, ProfileName, IFNULL(Precedence, 0));
		SET vSys = LAST_INSERT_ID();
	ELSE
		UPDATE OrgUserSettingsProfile p SET p.ProfileName = ProfileName, p.Precedence = IFNULL(Precedence, p.Precedence)
		WHERE p.OrgUserSettingsProfileSys = vSys;
	END IF;
	SELECT p.OrgUserSettingsProfileSys FROM OrgUserSettingsProfile p WHERE p.OrgUserSettingsProfileSys = vSys;
END //

DROP PROCEDURE IF EXISTS GetMappedProfiles //
CREATE PROCEDURE GetMappedProfiles(IN OrgUserSettingsProfileSys INT, IN LookupTypeSys INT)
BEGIN
	SELECT m.LookupSys FROM OrgUserSettingsProfileMap m
	WHERE m.OrgUserSettingsProfileSys = OrgUserSettingsProfileSys AND m.LookupTypeSys = LookupTypeSys
	ORDER BY m.LookupSys;
END //

DROP PROCEDURE IF EXISTS InsertUpdateOrgUserSettingsProfileMap //
CREATE PROCEDURE InsertUpdateOrgUserSettingsProfileMap(IN OrgUserSettingsProfileSys INT, IN LookupTypeSys INT, IN LookupSys INT, IN Bind BOOLEAN,
	IN OrganizationSys INT)
BEGIN
	IF IFNULL(Bind, 0) = 1 THEN
		INSERT IGNORE INTO OrgUserSettingsProfileMap (OrgUserSettingsProfileSys, LookupTypeSys, LookupSys, OrganizationSys)
		VALUES (OrgUserSettingsProfileSys, LookupTypeSys, LookupSys, OrganizationSys);
	ELSE
		DELETE m FROM OrgUserSettingsProfileMap m
		WHERE m.OrgUserSettingsProfileSys = OrgUserSettingsProfileSys AND m.LookupTypeSys = LookupTypeSys AND m.LookupSys = LookupSys;
	END IF;
END //

DROP PROCEDURE IF EXISTS eb_GetLocationStatusUpdateRules //
CREATE PROCEDURE eb_GetLocationStatusUpdateRules(IN OrganizationSys INT)
BEGIN
	SELECT r.LocationStatusUpdateRuleSys, r.LocationStatusUpdateRuleName, r.NewStatusSys, r.Sequence, r.AnyCurrentLocation, r.AnyCurrentStatus,
		r.AutomaticUpdatesOnly
	FROM LocationStatusUpdateRule r
	WHERE r.OrganizationSys = OrganizationSys AND r.CurrentValue = 1
	ORDER BY r.Sequence, r.LocationStatusUpdateRuleSys;
END //

DROP PROCEDURE IF EXISTS eb_InsertUpdateLocationStatusUpdateRules //
CREATE PROCEDURE eb_InsertUpdateLocationStatusUpdateRules(IN LocationStatusUpdateRuleSys INT, IN LocationStatusUpdateRuleName VARCHAR(200),
	IN NewStatusSys INT, IN Sequence INT, IN AnyCurrentLocation BOOLEAN, IN AnyCurrentStatus BOOLEAN, IN OrganizationSys INT,
	IN AutomaticUpdatesOnly BOOLEAN, IN CurrentValue BOOLEAN)
BEGIN
	DECLARE vSys INT DEFAULT LocationStatusUpdateRuleSys;
	IF IFNULL(CurrentValue, 1) = 0 THEN
		DELETE i FROM LocationStatusUpdateRuleInfo i WHERE i.LocationStatusUpdateRuleSys = vSys;
		DELETE r FROM LocationStatusUpdateRule r WHERE r.LocationStatusUpdateRuleSys = vSys;
	ELSEIF vSys IS NULL OR vSys <= 0 THEN
		INSERT INTO LocationStatusUpdateRule (OrganizationSys, LocationStatusUpdateRuleName, NewStatusSys, Sequence, AnyCurrentLocation,
			AnyCurrentStatus, AutomaticUpdatesOnly)
		VALUES (OrganizationSys, LocationStatusUpdateRuleName, NewStatusSys, IFNULL(Sequence, 0), IFNULL(AnyCurrentLocation, 0),
			IFNULL(AnyCurrentStatus, 0), IFNULL(AutomaticUpdatesOnly, 0));
		SET vSys = LAST_INSERT_ID();
	ELSE
		UPDATE LocationStatusUpdateRule r
		SET r.LocationStatusUpdateRuleName = LocationStatusUpdateRuleName, r.NewStatusSys = NewStatusSys, r.Sequence = IFNULL(Sequence, r.Sequence),
			r.AnyCurrentLocation = IFNULL(AnyCurrentLocation, 0), r.AnyCurrentStatus = IFNULL(AnyCurrentStatus, 0),
			r.AutomaticUpdatesOnly = IFNULL(AutomaticUpdatesOnly, 0)
		WHERE r.LocationStatusUpdateRuleSys = vSys;
	END IF;
	SELECT r.LocationStatusUpdateRuleSys FROM LocationStatusUpdateRule r WHERE r.LocationStatusUpdateRuleSys = vSys;
END //

DROP PROCEDURE IF EXISTS eb_InsertUpdateLocationStatusUpdateRuleInfo //
CREATE PROCEDURE eb_InsertUpdateLocationStatusUpdateRuleInfo(IN LocationStatusUpdateRuleSys INT, IN InfoType INT, IN InfoSys INT)
BEGIN
	IF InfoType IS NULL THEN
		DELETE i FROM LocationStatusUpdateRuleInfo i WHERE i.LocationStatusUpdateRuleSys = LocationStatusUpdateRuleSys;
	ELSE
		INSERT INTO LocationStatusUpdateRuleInfo (LocationStatusUpdateRuleSys, InfoType, InfoSys) VALUES (LocationStatusUpdateRuleSys, InfoType, InfoSys);
	END IF;
END //

DROP PROCEDURE IF EXISTS eb_SwitchLocationStatusUpdateSequences //
CREATE PROCEDURE eb_SwitchLocationStatusUpdateSequences(IN FirstRuleSys INT, IN SecondRuleSys INT)
BEGIN
	DECLARE vFirst INT;
	DECLARE vSecond INT;
	SELECT r.Sequence INTO vFirst FROM LocationStatusUpdateRule r WHERE r.LocationStatusUpdateRuleSys = FirstRuleSys;
	SELECT r.Sequence INTO vSecond FROM LocationStatusUpdateRule r WHERE r.LocationStatusUpdateRuleSys = SecondRuleSys;
	UPDATE LocationStatusUpdateRule r SET r.Sequence = vSecond WHERE r.LocationStatusUpdateRuleSys = FirstRuleSys;
	UPDATE LocationStatusUpdateRule r SET r.Sequence = vFirst WHERE r.LocationStatusUpdateRuleSys = SecondRuleSys;
END //

DROP PROCEDURE IF EXISTS eb_GetDoors //
CREATE PROCEDURE eb_GetDoors(IN OrganizationSys INT)
BEGIN
	SELECT d.DoorSys, d.OrganizationSys, d.DoorName, d.DoorId, d.LocationSys, d.StatusSys
	FROM Door d WHERE d.OrganizationSys = OrganizationSys ORDER BY d.DoorName;
END //

DROP PROCEDURE IF EXISTS eb_InsertUpdateDoors //
CREATE PROCEDURE eb_InsertUpdateDoors(IN DoorSys INT, IN DoorName VARCHAR(200), IN DoorId VARCHAR(100), IN LocationSys INT, IN StatusSys INT,
	IN OrganizationSys INT)
BEGIN
	DECLARE vSys INT DEFAULT DoorSys;
	DECLARE vExists INT DEFAULT 0;
	SELECT COUNT(*) INTO vExists FROM Door d
	WHERE d.OrganizationSys = OrganizationSys AND d.DoorId = DoorId AND (vSys IS NULL OR d.DoorSys <> vSys);
	IF vExists > 0 THEN
		SET vExists = 1;
	ELSEIF vSys IS NULL OR vSys <= 0 THEN
		INSERT INTO Door (OrganizationSys, DoorName, DoorId, LocationSys, StatusSys)
		VALUES (OrganizationSys, DoorName, DoorId, IFNULL(LocationSys, -1), IFNULL(StatusSys, -1));
		SET vSys = LAST_INSERT_ID();
	ELSE
		UPDATE Door d SET d.DoorName = DoorName, d.DoorId = DoorId, d.LocationSys = IFNULL(LocationSys, -1), d.StatusSys = IFNULL(StatusSys, -1)
		WHERE d.DoorSys = vSys AND d.OrganizationSys = OrganizationSys;
	END IF;
	SELECT vExists AS DoorExists, vSys AS DoorSys;
END //

DROP PROCEDURE IF EXISTS eb_DeleteDoor //
CREATE PROCEDURE eb_DeleteDoor(IN DoorSys INT, IN OrganizationSys INT)
BEGIN
	DELETE d FROM Door d WHERE d.DoorSys = DoorSys AND d.OrganizationSys = OrganizationSys;
END //

DROP PROCEDURE IF EXISTS eb_GetStatusColors //
CREATE PROCEDURE eb_GetStatusColors(IN OrganizationSys INT)
BEGIN
	SELECT c.ColorSys, c.ColorName, c.ColorCode FROM StatusColor c ORDER BY c.ColorSys;
END //

DROP PROCEDURE IF EXISTS eb_GetWorkItemStatusTypes //
CREATE PROCEDURE eb_GetWorkItemStatusTypes(IN OrganizationSys INT)
BEGIN
	SELECT t.WorkItemStatusTypeSys, t.WorkItemStatusTypeName, IFNULL(c.ColorSys, 1) AS ColorSys, IFNULL(sc.ColorCode, 'FFFFFF') AS ColorCode
	FROM WorkItemStatusType t
		LEFT JOIN WorkItemStatusColor c ON c.WorkItemStatusTypeSys = t.WorkItemStatusTypeSys AND c.OrganizationSys = OrganizationSys
		LEFT JOIN StatusColor sc ON sc.ColorSys = c.ColorSys
	ORDER BY t.SortOrder;
END //

DROP PROCEDURE IF EXISTS GetWorkItemStatusesColors //
CREATE PROCEDURE GetWorkItemStatusesColors(IN OrganizationSys INT)
BEGIN
	SELECT t.WorkItemStatusTypeSys, t.WorkItemStatusTypeName, IFNULL(c.ColorSys, 1) AS ColorSys, c.CounterColorSys
	FROM WorkItemStatusType t
		LEFT JOIN WorkItemStatusColor c ON c.WorkItemStatusTypeSys = t.WorkItemStatusTypeSys AND c.OrganizationSys = OrganizationSys
	ORDER BY t.SortOrder;
END //

DROP PROCEDURE IF EXISTS UpdateWorkItemStatusColor //
CREATE PROCEDURE UpdateWorkItemStatusColor(IN WorkItemStatusTypeSys INT, IN OrganizationSys INT, IN ColorCode VARCHAR(50))
BEGIN
	-- ColorCode is the hex code, or the colour's name where ColorTranslator.ToHtml gives one (Mono: "Orange", "LightBlue").
	INSERT INTO WorkItemStatusColor (WorkItemStatusTypeSys, OrganizationSys, ColorSys)
	SELECT WorkItemStatusTypeSys, OrganizationSys, sc.ColorSys FROM StatusColor sc WHERE sc.ColorCode = ColorCode OR REPLACE(sc.ColorName, ' ', '') = ColorCode LIMIT 1
	ON DUPLICATE KEY UPDATE ColorSys = VALUES(ColorSys);
END //

DROP PROCEDURE IF EXISTS eb_GetAccountRepresentativeTypes //
CREATE PROCEDURE eb_GetAccountRepresentativeTypes(IN OrganizationSys INT)
BEGIN
	SELECT t.AccountRepresentativeTypeSys, t.AccountRepresentativeDescription
	FROM AccountRepresentativeType t
	WHERE t.OrganizationSys = OrganizationSys AND t.CurrentValue = 1
	ORDER BY t.AccountRepresentativeDescription;
END //

DROP PROCEDURE IF EXISTS eb_InsertUpdateRepresentativeTypes //
CREATE PROCEDURE eb_InsertUpdateRepresentativeTypes(IN OrganizationSys INT, IN AccountRepresentativeDescription VARCHAR(200), IN UserSys INT,
	IN AccountRepresentativeTypeSys INT, IN CurrentValue BOOLEAN)
BEGIN
	DECLARE vSys INT DEFAULT AccountRepresentativeTypeSys;
	IF vSys IS NULL OR vSys <= 0 THEN
		INSERT INTO AccountRepresentativeType (OrganizationSys, AccountRepresentativeDescription, UpdatedByUserSys, CurrentValue)
		VALUES (OrganizationSys, AccountRepresentativeDescription, UserSys, IFNULL(CurrentValue, 1));
		SET vSys = LAST_INSERT_ID();
	ELSE
		UPDATE AccountRepresentativeType t
		SET t.AccountRepresentativeDescription = AccountRepresentativeDescription, t.UpdatedByUserSys = UserSys, t.CurrentValue = IFNULL(CurrentValue, 1)
		WHERE t.AccountRepresentativeTypeSys = vSys AND t.OrganizationSys = OrganizationSys;
	END IF;
	SELECT t.AccountRepresentativeTypeSys FROM AccountRepresentativeType t WHERE t.AccountRepresentativeTypeSys = vSys;
END //

DELIMITER ;
