-- Stands in for the maker's SQL Server database (custom columns, their categories, options,
-- values, extended properties and files): the tables and eb_* procedures the screens call through
-- the data layer, written from their callers. Safe to load again.

CREATE TABLE IF NOT EXISTS ColumnCategory (
	ColumnCategorySys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	OrganizationSys INT NOT NULL,
	ParentColumnCategorySys INT NULL,
	ColumnCategoryName VARCHAR(200) NOT NULL,
	Description VARCHAR(1000) NULL,
	SystemName VARCHAR(100) NULL,
	IsSystem BOOLEAN NOT NULL DEFAULT 0,
	IsVisible BOOLEAN NOT NULL DEFAULT 1,
	Position INT NULL,
	CurrentValue BOOLEAN NOT NULL DEFAULT 1,
	KEY IX_ColumnCategory_Organization (OrganizationSys)
);

CREATE TABLE IF NOT EXISTS DataTypeFormat (
	DataTypeFormatSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	DataTypeFormatName VARCHAR(200) NOT NULL,
	SettingValueTypeSys INT NOT NULL,
	Format VARCHAR(100) NULL,
	StringDataFormatSys INT NOT NULL DEFAULT 0,
	CurrentValue BOOLEAN NOT NULL DEFAULT 1
);

-- The display formats offered for custom columns (reference data). SettingValueTypeSys and
-- StringDataFormatSys are the numbers of CydeDor.SettingValueTypes and CydeDor.StringDataFormats.
INSERT IGNORE INTO DataTypeFormat (DataTypeFormatSys, DataTypeFormatName, SettingValueTypeSys, Format, StringDataFormatSys) VALUES
	(1, 'Text', 123, NULL, 0), (2, 'Multi-line text', 123, NULL, 2), (3, 'Email address', 123, NULL, 6), (4, 'Web address', 123, NULL, 8),
	(5, 'Phone number', 123, NULL, 11), (6, 'Password', 123, NULL, 13), (7, 'Upper case text', 123, NULL, 15), (8, 'Lower case text', 123, NULL, 16),
	(9, 'Whole number', 74, 'N0', 0), (10, 'Number', 39, 'N2', 0), (11, 'Currency', 39, 'C2', 0), (12, 'Short date', 37, 'd', 0),
	(13, 'Long date', 37, 'D', 0), (14, 'Date and time', 38, 'MM/dd/yyyy hh:mm tt', 0), (15, 'Time', 126, 'hh\\:mm', 0),
	(16, 'Yes/No', 14, NULL, 0);

CREATE TABLE IF NOT EXISTS CustomColumn (
	CustomColumnSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	OrganizationSys INT NOT NULL,
	ColumnName VARCHAR(200) NOT NULL,
	Description VARCHAR(1000) NULL,
	ColumnCategorySys INT NOT NULL,
	DataTypeFormatSys INT NULL,
	SettingValueTypeSys INT NOT NULL,
	Required BOOLEAN NOT NULL DEFAULT 0,
	UniqueValue BOOLEAN NOT NULL DEFAULT 0,
	IsVisible BOOLEAN NOT NULL DEFAULT 1,
	IsSystem BOOLEAN NOT NULL DEFAULT 0,
	IsVirtual BOOLEAN NOT NULL DEFAULT 0,
	MappedColumnName VARCHAR(200) NULL,
	MappedTableName VARCHAR(200) NULL,
	DefaultValue VARCHAR(4000) NULL,
	DefaultText VARCHAR(4000) NULL,
	Length INT NULL,
	Position INT NULL,
	AllowMultiline BOOLEAN NOT NULL DEFAULT 0,
	AllowSelectMultiple BOOLEAN NOT NULL DEFAULT 0,
	AutoAccountForTimezone BOOLEAN NOT NULL DEFAULT 0,
	ShowOptionAsButton BOOLEAN NOT NULL DEFAULT 0,
	UserTypeBitLegend INT NOT NULL DEFAULT 16383,
	FileSys INT NULL,
	PhoneNumberFormatSys INT NOT NULL DEFAULT 0,
	CurrentValue BOOLEAN NOT NULL DEFAULT 1,
	KEY IX_CustomColumn_Organization (OrganizationSys),
	KEY IX_CustomColumn_Category (ColumnCategorySys)
);

-- A new column is shown for every user type and view (all GlobalLibrary.UserTypeBitLegendModes bits).
ALTER TABLE CustomColumn ALTER COLUMN UserTypeBitLegend SET DEFAULT 16383;

CREATE TABLE IF NOT EXISTS CustomColumnOption (
	CustomColumnOptionSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	CustomColumnSys INT NOT NULL,
	OptionName VARCHAR(400) NOT NULL,
	SortOrder INT NOT NULL DEFAULT 0,
	CurrentValue BOOLEAN NOT NULL DEFAULT 1,
	KEY IX_CustomColumnOption_Column (CustomColumnSys)
);

CREATE TABLE IF NOT EXISTS ContactColumnValue (
	ContactColumnValueSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	ContactSys INT NOT NULL,
	CustomColumnSys INT NOT NULL,
	ColumnValue TEXT NULL,
	UNIQUE KEY UX_ContactColumnValue (ContactSys, CustomColumnSys)
);

CREATE TABLE IF NOT EXISTS FutureStatusColumnValue (
	FutureStatusColumnValueSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	FutureStatusSys INT NOT NULL,
	CustomColumnSys INT NOT NULL,
	ColumnValue TEXT NULL,
	UNIQUE KEY UX_FutureStatusColumnValue (FutureStatusSys, CustomColumnSys)
);

CREATE TABLE IF NOT EXISTS StatusHistoryColumnValue (
	StatusHistoryColumnValueSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	StatusHistorySys INT NOT NULL,
	CustomColumnSys INT NOT NULL,
	ColumnValue TEXT NULL,
	UNIQUE KEY UX_StatusHistoryColumnValue (StatusHistorySys, CustomColumnSys)
);

CREATE TABLE IF NOT EXISTS WorkItemColumnValue (
	WorkItemColumnValueSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	WorkItemSys INT NOT NULL,
	OrganizationSys INT NULL,
	CustomColumnSys INT NOT NULL,
	ColumnValue TEXT NULL,
	UpdatedByContactSys INT NULL,
	DateUpdated DATETIME NULL,
	UNIQUE KEY UX_WorkItemColumnValue (WorkItemSys, CustomColumnSys)
);

CREATE TABLE IF NOT EXISTS StoredFile (
	FileSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	OriginalFileName VARCHAR(400) NOT NULL,
	FileData LONGBLOB NULL,
	CurrentValue BOOLEAN NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS CustomColumnExtendedProperty (
	CustomColumnExtendedPropertySys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	OrganizationSys INT NOT NULL,
	CustomColumnSys INT NOT NULL,
	PropertyName VARCHAR(200) NOT NULL,
	PropertyValue TEXT NULL,
	UNIQUE KEY UX_CustomColumnExtendedProperty (CustomColumnSys, PropertyName)
);

CREATE TABLE IF NOT EXISTS LocationTag (
	TagSys INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	OrganizationSys INT NOT NULL,
	TagID VARCHAR(100) NOT NULL,
	TagName VARCHAR(200) NULL,
	CurrentValue BOOLEAN NOT NULL DEFAULT 1
);

DELIMITER //

-- A list of whole numbers separated by commas or semicolons as a JSON array, for JSON_TABLE:
-- ";5; 6," gives "[5,6]".
DROP FUNCTION IF EXISTS eb_ListToJson //
CREATE FUNCTION eb_ListToJson(List TEXT) RETURNS TEXT DETERMINISTIC
BEGIN
	RETURN CONCAT('[', TRIM(BOTH ',' FROM REGEXP_REPLACE(REGEXP_REPLACE(IFNULL(List, ''), '[^0-9-]+', ','), ',+', ',')), ']');
END //

DROP PROCEDURE IF EXISTS eb_GetColumnCategories //
CREATE PROCEDURE eb_GetColumnCategories(IN OrganizationSys INT)
BEGIN
	SELECT cc.ColumnCategorySys, cc.OrganizationSys, IFNULL(cc.ParentColumnCategorySys, 0) AS ParentColumnCategorySys, cc.ColumnCategoryName, cc.Description, cc.SystemName,
		cc.IsSystem, cc.IsVisible, cc.Position, cc.CurrentValue
	FROM ColumnCategory cc
	WHERE cc.OrganizationSys = OrganizationSys AND cc.CurrentValue = 1
	ORDER BY cc.Position, cc.ColumnCategoryName;
END //

DROP PROCEDURE IF EXISTS eb_GetCustomColumns //
CREATE PROCEDURE eb_GetCustomColumns(IN OrganizationSys INT)
BEGIN
	SELECT c.CustomColumnSys, c.OrganizationSys, c.ColumnName, c.Description, c.ColumnCategorySys, IFNULL(c.DataTypeFormatSys, 0) AS DataTypeFormatSys,
		c.SettingValueTypeSys, c.Required, c.UniqueValue, c.IsVisible, c.IsSystem, c.IsVirtual, c.MappedColumnName, c.MappedTableName,
		c.DefaultValue, c.DefaultText, IFNULL(c.Length, 0) AS Length, IFNULL(c.Position, 0) AS Position, c.AllowMultiline, c.AllowSelectMultiple,
		c.AutoAccountForTimezone, c.ShowOptionAsButton, c.UserTypeBitLegend, IFNULL(c.FileSys, 0) AS FileSys, c.PhoneNumberFormatSys, c.CurrentValue
	FROM CustomColumn c
	WHERE c.OrganizationSys = OrganizationSys AND c.CurrentValue = 1
	ORDER BY c.Position, c.ColumnName;
END //

DROP PROCEDURE IF EXISTS eb_GetCustomColumnOptions //
CREATE PROCEDURE eb_GetCustomColumnOptions(IN OrganizationSys INT)
BEGIN
	SELECT o.CustomColumnOptionSys, o.CustomColumnSys, o.OptionName, o.SortOrder, o.CurrentValue
	FROM CustomColumnOption o JOIN CustomColumn c ON c.CustomColumnSys = o.CustomColumnSys
	WHERE c.OrganizationSys = OrganizationSys AND o.CurrentValue = 1 AND c.CurrentValue = 1
	ORDER BY o.CustomColumnSys, o.SortOrder, o.OptionName;
END //

DROP PROCEDURE IF EXISTS eb_GetDataTypeFormats //
CREATE PROCEDURE eb_GetDataTypeFormats()
BEGIN
	SELECT f.DataTypeFormatSys, f.DataTypeFormatName, f.SettingValueTypeSys, f.Format, f.StringDataFormatSys, f.CurrentValue
	FROM DataTypeFormat f
	WHERE f.CurrentValue = 1
	ORDER BY f.SettingValueTypeSys, f.DataTypeFormatSys;
END //

DROP PROCEDURE IF EXISTS eb_InsertUpdateColumnCategories //
CREATE PROCEDURE eb_InsertUpdateColumnCategories(IN ColumnCategorySys INT, IN ColumnCategoryName VARCHAR(200), IN Description VARCHAR(1000),
	IN ParentColumnCategorySys INT, IN CurrentValue BOOLEAN, IN OrganizationSys INT, IN IsSystem BOOLEAN, IN IsVisible BOOLEAN,
	IN SystemName VARCHAR(100), IN Position INT)
BEGIN
	DECLARE vSys INT DEFAULT ColumnCategorySys;
	IF vSys IS NULL OR vSys <= 0 THEN
		INSERT INTO ColumnCategory (OrganizationSys, ParentColumnCategorySys, ColumnCategoryName, Description, SystemName, IsSystem, IsVisible, Position, CurrentValue)
		VALUES (OrganizationSys, ParentColumnCategorySys, ColumnCategoryName, Description, SystemName, IFNULL(IsSystem, 0), IFNULL(IsVisible, 1),
			Position, IFNULL(CurrentValue, 1));
		SET vSys = LAST_INSERT_ID();
	ELSE
		UPDATE ColumnCategory cc
		SET cc.ColumnCategoryName = ColumnCategoryName, cc.Description = Description, cc.ParentColumnCategorySys = ParentColumnCategorySys,
			cc.CurrentValue = IFNULL(CurrentValue, 1), cc.OrganizationSys = IFNULL(OrganizationSys, cc.OrganizationSys),
			cc.IsSystem = IFNULL(IsSystem, cc.IsSystem), cc.IsVisible = IFNULL(IsVisible, cc.IsVisible), cc.SystemName = SystemName,
			cc.Position = IFNULL(Position, cc.Position)
		WHERE cc.ColumnCategorySys = vSys;
	END IF;
	SELECT cc.ColumnCategorySys FROM ColumnCategory cc WHERE cc.ColumnCategorySys = vSys;
END //

DROP PROCEDURE IF EXISTS eb_InsertUpdateCustomColumns //
CREATE PROCEDURE eb_InsertUpdateCustomColumns(IN CustomColumnSys INT, IN ColumnName VARCHAR(200), IN Description VARCHAR(1000), IN CurrentValue BOOLEAN,
	IN SettingValueTypeSys INT, IN ColumnCategorySys INT, IN DataTypeFormatSys INT, IN Required BOOLEAN, IN OrganizationSys INT, IN IsSystem BOOLEAN,
	IN MappedColumnName VARCHAR(200), IN MappedTableName VARCHAR(200), IN IsVisible BOOLEAN, IN Length INT, IN DefaultValue VARCHAR(4000),
	IN DefaultText VARCHAR(4000), IN UniqueValue BOOLEAN, IN AllowSelectMultiple BOOLEAN, IN AllowMultiline BOOLEAN, IN IsVirtual BOOLEAN,
	IN AutoAccountForTimezone BOOLEAN, IN ShowOptionAsButton BOOLEAN, IN Position INT, IN PhoneNumberFormatSys INT)
BEGIN
	DECLARE vSys INT DEFAULT CustomColumnSys;
	IF vSys IS NULL OR vSys <= 0 THEN
		INSERT INTO CustomColumn (OrganizationSys, ColumnName, Description, ColumnCategorySys, DataTypeFormatSys, SettingValueTypeSys, Required, UniqueValue,
			IsVisible, IsSystem, IsVirtual, MappedColumnName, MappedTableName, DefaultValue, DefaultText, Length, Position, AllowMultiline,
			AllowSelectMultiple, AutoAccountForTimezone, ShowOptionAsButton, PhoneNumberFormatSys, CurrentValue)
		VALUES (OrganizationSys, ColumnName, Description, ColumnCategorySys, DataTypeFormatSys, SettingValueTypeSys, IFNULL(Required, 0),
			IFNULL(UniqueValue, 0), IFNULL(IsVisible, 1), IFNULL(IsSystem, 0), IFNULL(IsVirtual, 0), MappedColumnName, MappedTableName, DefaultValue,
			DefaultText, Length, Position, IFNULL(AllowMultiline, 0), IFNULL(AllowSelectMultiple, 0), IFNULL(AutoAccountForTimezone, 0),
			IFNULL(ShowOptionAsButton, 0), IFNULL(PhoneNumberFormatSys, 0), IFNULL(CurrentValue, 1));
		SET vSys = LAST_INSERT_ID();
	ELSE
		UPDATE CustomColumn c
		SET c.ColumnName = ColumnName, c.Description = Description, c.CurrentValue = IFNULL(CurrentValue, 1), c.SettingValueTypeSys = SettingValueTypeSys,
			c.ColumnCategorySys = ColumnCategorySys, c.DataTypeFormatSys = DataTypeFormatSys, c.Required = IFNULL(Required, 0),
			c.IsSystem = IFNULL(IsSystem, c.IsSystem), c.MappedColumnName = MappedColumnName, c.MappedTableName = MappedTableName,
			c.IsVisible = IFNULL(IsVisible, 1), c.Length = Length, c.DefaultValue = DefaultValue, c.DefaultText = DefaultText,
			c.UniqueValue = IFNULL(UniqueValue, 0), c.AllowSelectMultiple = IFNULL(AllowSelectMultiple, 0), c.AllowMultiline = IFNULL(AllowMultiline, 0),
			c.IsVirtual = IFNULL(IsVirtual, c.IsVirtual), c.AutoAccountForTimezone = IFNULL(AutoAccountForTimezone, 0),
			c.ShowOptionAsButton = IFNULL(ShowOptionAsButton, 0), c.Position = IFNULL(Position, c.Position),
			c.PhoneNumberFormatSys = IFNULL(PhoneNumberFormatSys, 0)
		WHERE c.CustomColumnSys = vSys;
	END IF;
	SELECT c.CustomColumnSys FROM CustomColumn c WHERE c.CustomColumnSys = vSys;
END //

DROP PROCEDURE IF EXISTS eb_DeleteCustomColumns //
CREATE PROCEDURE eb_DeleteCustomColumns(IN CustomColumnSys INT)
BEGIN
	DELETE v FROM ContactColumnValue v WHERE v.CustomColumnSys = CustomColumnSys;
	DELETE v FROM FutureStatusColumnValue v WHERE v.CustomColumnSys = CustomColumnSys;
	DELETE v FROM StatusHistoryColumnValue v WHERE v.CustomColumnSys = CustomColumnSys;
	DELETE v FROM WorkItemColumnValue v WHERE v.CustomColumnSys = CustomColumnSys;
	DELETE o FROM CustomColumnOption o WHERE o.CustomColumnSys = CustomColumnSys;
	DELETE p FROM CustomColumnExtendedProperty p WHERE p.CustomColumnSys = CustomColumnSys;
	DELETE c FROM CustomColumn c WHERE c.CustomColumnSys = CustomColumnSys;
END //

DROP PROCEDURE IF EXISTS eb_DeleteColumnCategories //
CREATE PROCEDURE eb_DeleteColumnCategories(IN ColumnCategorySys INT)
BEGIN
	DECLARE vColumn INT;
	DECLARE vFound INT DEFAULT 1;
	-- The category and every category beneath it.
	DROP TEMPORARY TABLE IF EXISTS tmpCategories;
	CREATE TEMPORARY TABLE tmpCategories (Sys INT PRIMARY KEY);
	INSERT INTO tmpCategories VALUES (ColumnCategorySys);
	WHILE vFound > 0 DO
		INSERT IGNORE INTO tmpCategories
			SELECT cc.ColumnCategorySys FROM ColumnCategory cc
			WHERE cc.ParentColumnCategorySys IN (SELECT t.Sys FROM (SELECT Sys FROM tmpCategories) t);
		SET vFound = ROW_COUNT();
	END WHILE;
	WHILE EXISTS (SELECT 1 FROM CustomColumn c WHERE c.ColumnCategorySys IN (SELECT Sys FROM tmpCategories)) DO
		SELECT MIN(c.CustomColumnSys) INTO vColumn FROM CustomColumn c WHERE c.ColumnCategorySys IN (SELECT Sys FROM tmpCategories);
		CALL eb_DeleteCustomColumns(vColumn);
	END WHILE;
	DELETE cc FROM ColumnCategory cc WHERE cc.ColumnCategorySys IN (SELECT Sys FROM tmpCategories);
	DROP TEMPORARY TABLE tmpCategories;
END //

DROP PROCEDURE IF EXISTS eb_UpdateColumnCategoryPosition //
CREATE PROCEDURE eb_UpdateColumnCategoryPosition(IN OrganizationSys INT, IN ColumnCategorySys INT, IN ParentColumnCategorySys INT, IN Position INT)
BEGIN
	UPDATE ColumnCategory cc SET cc.ParentColumnCategorySys = ParentColumnCategorySys, cc.Position = Position
	WHERE cc.ColumnCategorySys = ColumnCategorySys AND cc.OrganizationSys = OrganizationSys;
END //

DROP PROCEDURE IF EXISTS eb_UpdateCustomColumnPosition //
CREATE PROCEDURE eb_UpdateCustomColumnPosition(IN OrganizationSys INT, IN CustomColumnSys INT, IN ColumnCategorySys INT, IN Position INT)
BEGIN
	UPDATE CustomColumn c SET c.ColumnCategorySys = ColumnCategorySys, c.Position = Position
	WHERE c.CustomColumnSys = CustomColumnSys AND c.OrganizationSys = OrganizationSys;
END //

DROP PROCEDURE IF EXISTS eb_GetContactColumnValues //
CREATE PROCEDURE eb_GetContactColumnValues(IN OrganizationSys INT)
BEGIN
	SELECT v.ContactColumnValueSys, v.ContactSys, v.CustomColumnSys, v.ColumnValue
	FROM ContactColumnValue v JOIN CustomColumn c ON c.CustomColumnSys = v.CustomColumnSys
	WHERE c.OrganizationSys = OrganizationSys AND c.CurrentValue = 1;
END //

DROP PROCEDURE IF EXISTS eb_SearchContactColumnValues //
CREATE PROCEDURE eb_SearchContactColumnValues(IN ContactColumnValueSys INT, IN ContactSys INT, IN CustomColumnSys INT, IN ColumnValue TEXT, IN IsContact BOOLEAN)
BEGIN
	-- IsContact true keeps the values of the columns beneath the Status categories (those of the
	-- person's current status), false those of the other columns, NULL all.
	SELECT v.ContactColumnValueSys, v.ContactSys, v.CustomColumnSys, v.ColumnValue
	FROM ContactColumnValue v JOIN CustomColumn c ON c.CustomColumnSys = v.CustomColumnSys
	WHERE (ContactColumnValueSys IS NULL OR v.ContactColumnValueSys = ContactColumnValueSys)
		AND (ContactSys IS NULL OR v.ContactSys = ContactSys)
		AND (CustomColumnSys IS NULL OR v.CustomColumnSys = CustomColumnSys)
		AND (ColumnValue IS NULL OR v.ColumnValue = ColumnValue)
		AND (IsContact IS NULL OR (c.ColumnCategorySys IN (
			WITH RECURSIVE StatusCategories AS (
				SELECT cc.ColumnCategorySys FROM ColumnCategory cc WHERE cc.SystemName = 'Status'
				UNION SELECT child.ColumnCategorySys FROM ColumnCategory child JOIN StatusCategories p ON child.ParentColumnCategorySys = p.ColumnCategorySys)
			SELECT ColumnCategorySys FROM StatusCategories)) = (IsContact = 1))
		AND c.CurrentValue = 1;
END //

DROP PROCEDURE IF EXISTS eb_InsertUpdateContactColumnValues //
CREATE PROCEDURE eb_InsertUpdateContactColumnValues(IN ContactColumnValueSys INT, IN ContactSys INT, IN CustomColumnSys INT, IN ColumnValue TEXT,
	IN IsWorkItemController BOOLEAN)
BEGIN
	IF ColumnValue IS NULL THEN
		DELETE v FROM ContactColumnValue v WHERE v.ContactSys = ContactSys AND v.CustomColumnSys = CustomColumnSys;
	ELSE
		INSERT INTO ContactColumnValue (ContactSys, CustomColumnSys, ColumnValue) VALUES (ContactSys, CustomColumnSys, ColumnValue)
		ON DUPLICATE KEY UPDATE ColumnValue = VALUES(ColumnValue);
	END IF;
END //

DROP PROCEDURE IF EXISTS eb_InsertUpdateFutureStatusColumnValues //
CREATE PROCEDURE eb_InsertUpdateFutureStatusColumnValues(IN FutureStatusColumnValueSys INT, IN FutureStatusSys INT, IN CustomColumnSys INT, IN ColumnValue TEXT)
BEGIN
	IF ColumnValue IS NULL THEN
		DELETE v FROM FutureStatusColumnValue v WHERE v.FutureStatusSys = FutureStatusSys AND v.CustomColumnSys = CustomColumnSys;
	ELSE
		INSERT INTO FutureStatusColumnValue (FutureStatusSys, CustomColumnSys, ColumnValue) VALUES (FutureStatusSys, CustomColumnSys, ColumnValue)
		ON DUPLICATE KEY UPDATE ColumnValue = VALUES(ColumnValue);
	END IF;
END //

DROP PROCEDURE IF EXISTS eb_InsertUpdateStatusHistoryColumnValues //
CREATE PROCEDURE eb_InsertUpdateStatusHistoryColumnValues(IN StatusHistoryColumnValueSys INT, IN StatusHistorySys INT, IN CustomColumnSys INT, IN ColumnValue TEXT)
BEGIN
	IF ColumnValue IS NULL THEN
		DELETE v FROM StatusHistoryColumnValue v WHERE v.StatusHistorySys = StatusHistorySys AND v.CustomColumnSys = CustomColumnSys;
	ELSE
		INSERT INTO StatusHistoryColumnValue (StatusHistorySys, CustomColumnSys, ColumnValue) VALUES (StatusHistorySys, CustomColumnSys, ColumnValue)
		ON DUPLICATE KEY UPDATE ColumnValue = VALUES(ColumnValue);
	END IF;
END //

DROP PROCEDURE IF EXISTS eb_InsertUpdateWorkItemColumnValues //
CREATE PROCEDURE eb_InsertUpdateWorkItemColumnValues(IN WorkItemColumnValueSys INT, IN WorkItemSys INT, IN CustomColumnSys INT, IN ColumnValue TEXT,
	IN ContactSys INT)
BEGIN
	IF ColumnValue IS NULL THEN
		DELETE v FROM WorkItemColumnValue v WHERE v.WorkItemSys = WorkItemSys AND v.CustomColumnSys = CustomColumnSys;
	ELSE
		INSERT INTO WorkItemColumnValue (WorkItemSys, OrganizationSys, CustomColumnSys, ColumnValue, UpdatedByContactSys, DateUpdated)
		SELECT WorkItemSys, c.OrganizationSys, CustomColumnSys, ColumnValue, ContactSys, NOW() FROM CustomColumn c WHERE c.CustomColumnSys = CustomColumnSys
		ON DUPLICATE KEY UPDATE ColumnValue = VALUES(ColumnValue), UpdatedByContactSys = VALUES(UpdatedByContactSys), DateUpdated = VALUES(DateUpdated);
	END IF;
END //

DROP PROCEDURE IF EXISTS eb_SearchWorkItemColumnValues //
CREATE PROCEDURE eb_SearchWorkItemColumnValues(IN WorkItemColumnValueSys INT, IN WorkItemSys INT, IN CustomColumnSys INT, IN ColumnValue TEXT,
	IN OrganizationSys INT, IN ContactSys INT)
BEGIN
	SELECT v.WorkItemColumnValueSys, v.WorkItemSys, v.CustomColumnSys, v.ColumnValue
	FROM WorkItemColumnValue v
	WHERE (WorkItemColumnValueSys IS NULL OR v.WorkItemColumnValueSys = WorkItemColumnValueSys)
		AND (WorkItemSys IS NULL OR v.WorkItemSys = WorkItemSys)
		AND (CustomColumnSys IS NULL OR v.CustomColumnSys = CustomColumnSys)
		AND (ColumnValue IS NULL OR v.ColumnValue = ColumnValue)
		AND (OrganizationSys IS NULL OR v.OrganizationSys = OrganizationSys);
END //

DROP PROCEDURE IF EXISTS GetCustomColumnExtendedProperties //
CREATE PROCEDURE GetCustomColumnExtendedProperties(IN OrganizationSys INT, IN CustomColumnSys INT, IN PropertyName VARCHAR(200))
BEGIN
	SELECT p.CustomColumnExtendedPropertySys, p.OrganizationSys, p.CustomColumnSys, p.PropertyName, p.PropertyValue
	FROM CustomColumnExtendedProperty p
	WHERE (OrganizationSys IS NULL OR p.OrganizationSys = OrganizationSys)
		AND (CustomColumnSys IS NULL OR p.CustomColumnSys = CustomColumnSys)
		AND (PropertyName IS NULL OR p.PropertyName = PropertyName);
END //

DROP PROCEDURE IF EXISTS eb_GetTags //
CREATE PROCEDURE eb_GetTags(IN OrganizationSys INT, IN CurrentValue BOOLEAN)
BEGIN
	SELECT t.TagSys, t.TagID, t.TagName, t.CurrentValue
	FROM LocationTag t
	WHERE t.OrganizationSys = OrganizationSys AND (CurrentValue IS NULL OR CurrentValue = 0 OR t.CurrentValue = 1)
	ORDER BY t.TagID;
END //

DROP PROCEDURE IF EXISTS eb_GetFiles //
CREATE PROCEDURE eb_GetFiles(IN FileSys INT, IN CurrentValue BOOLEAN, IN FileDataNull BOOLEAN)
BEGIN
	SELECT f.FileSys, f.OriginalFileName, CASE WHEN IFNULL(FileDataNull, 0) = 1 THEN NULL ELSE f.FileData END AS FileData
	FROM StoredFile f
	WHERE f.FileSys = FileSys AND (CurrentValue IS NULL OR f.CurrentValue = CurrentValue);
END //

DROP PROCEDURE IF EXISTS eb_InsertUpdateFiles //
CREATE PROCEDURE eb_InsertUpdateFiles(IN FileSys INT, IN OriginalFileName VARCHAR(400), IN FileData LONGBLOB, IN CurrentValue BOOLEAN)
BEGIN
	DECLARE vSys INT DEFAULT FileSys;
	IF vSys IS NULL OR vSys <= 0 THEN
		INSERT INTO StoredFile (OriginalFileName, FileData, CurrentValue) VALUES (OriginalFileName, FileData, IFNULL(CurrentValue, 1));
		SET vSys = LAST_INSERT_ID();
	ELSE
		UPDATE StoredFile f SET f.OriginalFileName = OriginalFileName, f.FileData = FileData, f.CurrentValue = IFNULL(CurrentValue, 1)
		WHERE f.FileSys = vSys;
	END IF;
	SELECT f.FileSys FROM StoredFile f WHERE f.FileSys = vSys;
END //

DROP PROCEDURE IF EXISTS eb_UpdateCustomColumnFile //
CREATE PROCEDURE eb_UpdateCustomColumnFile(IN CustomColumnSys INT, IN FileSys INT)
BEGIN
	UPDATE CustomColumn c SET c.FileSys = FileSys WHERE c.CustomColumnSys = CustomColumnSys;
	SELECT f.FileSys FROM StoredFile f WHERE f.FileSys = FileSys;
END //

DROP PROCEDURE IF EXISTS eb_DeleteFiles //
CREATE PROCEDURE eb_DeleteFiles(IN FileSys INT)
BEGIN
	UPDATE CustomColumn c SET c.FileSys = NULL WHERE c.FileSys = FileSys;
	DELETE f FROM StoredFile f WHERE f.FileSys = FileSys;
END //

DELIMITER ;
