-- Stands in for the maker's SQL Server database (payroll types, time card export templates and
-- resources): the tables and procedures the administration window's Payroll Types, Export
-- Templates and Resources pages call through the data layer. Safe to load again.

-- A payroll type's export header and the weekdays it counts.
ALTER TABLE PayrollType ADD COLUMN IF NOT EXISTS ExportHeader VARCHAR(200) NULL;
ALTER TABLE PayrollType ADD COLUMN IF NOT EXISTS IncludeSunday BOOLEAN NOT NULL DEFAULT 1;
ALTER TABLE PayrollType ADD COLUMN IF NOT EXISTS IncludeMonday BOOLEAN NOT NULL DEFAULT 1;
ALTER TABLE PayrollType ADD COLUMN IF NOT EXISTS IncludeTuesday BOOLEAN NOT NULL DEFAULT 1;
ALTER TABLE PayrollType ADD COLUMN IF NOT EXISTS IncludeWednesday BOOLEAN NOT NULL DEFAULT 1;
ALTER TABLE PayrollType ADD COLUMN IF NOT EXISTS IncludeThursday BOOLEAN NOT NULL DEFAULT 1;
ALTER TABLE PayrollType ADD COLUMN IF NOT EXISTS IncludeFriday BOOLEAN NOT NULL DEFAULT 1;
ALTER TABLE PayrollType ADD COLUMN IF NOT EXISTS IncludeSaturday BOOLEAN NOT NULL DEFAULT 1;

-- The statuses whose time a payroll type counts.
CREATE TABLE IF NOT EXISTS PayrollTypeStatus (
	PayrollTypeSys INT NOT NULL,
	StatusSys INT NOT NULL,
	PRIMARY KEY (PayrollTypeSys, StatusSys)
);

DELIMITER //

DROP PROCEDURE IF EXISTS eb_GetPayrollTypes //
CREATE PROCEDURE eb_GetPayrollTypes(IN OrganizationSys INT)
BEGIN
	SELECT p.PayrollTypeSys, p.OrganizationSys, p.PayrollType, p.ExportHeader, p.IncludeSunday, p.IncludeMonday, p.IncludeTuesday,
		p.IncludeWednesday, p.IncludeThursday, p.IncludeFriday, p.IncludeSaturday
	FROM PayrollType p WHERE p.OrganizationSys = OrganizationSys AND p.CurrentValue = 1 ORDER BY p.PayrollType;
END //

-- Adds (PayrollTypeSys NULL) or changes a payroll type, or deletes it (CurrentValue 0). Returns
-- its PayrollTypeSys, or -1 when another payroll type of the organisation has the name or the
-- export header.
DROP PROCEDURE IF EXISTS eb_InsertUpdatePayrollTypes //
CREATE PROCEDURE eb_InsertUpdatePayrollTypes(IN PayrollTypeSys INT, IN OrganizationSys INT, IN PayrollType VARCHAR(200),
	IN ExportHeader VARCHAR(200), IN IncludeSunday TINYINT, IN IncludeMonday TINYINT, IN IncludeTuesday TINYINT,
	IN IncludeWednesday TINYINT, IN IncludeThursday TINYINT, IN IncludeFriday TINYINT, IN IncludeSaturday TINYINT,
	IN CurrentValue TINYINT)
BEGIN
	DECLARE vSys INT DEFAULT PayrollTypeSys;
	IF IFNULL(CurrentValue, 1) = 1 AND EXISTS (SELECT 1 FROM PayrollType p WHERE p.OrganizationSys = OrganizationSys
		AND p.CurrentValue = 1 AND p.PayrollTypeSys <> IFNULL(vSys, 0)
		AND (p.PayrollType = TRIM(PayrollType) OR (IFNULL(TRIM(ExportHeader), '') <> '' AND p.ExportHeader = TRIM(ExportHeader)))) THEN
		SET vSys = -1;
	ELSEIF vSys IS NULL OR vSys <= 0 THEN
		INSERT INTO PayrollType (OrganizationSys, PayrollType, ExportHeader, IncludeSunday, IncludeMonday, IncludeTuesday,
			IncludeWednesday, IncludeThursday, IncludeFriday, IncludeSaturday)
		VALUES (OrganizationSys, TRIM(PayrollType), TRIM(ExportHeader), IFNULL(IncludeSunday, 1), IFNULL(IncludeMonday, 1),
			IFNULL(IncludeTuesday, 1), IFNULL(IncludeWednesday, 1), IFNULL(IncludeThursday, 1), IFNULL(IncludeFriday, 1),
			IFNULL(IncludeSaturday, 1));
		SET vSys = LAST_INSERT_ID();
	ELSE
		UPDATE PayrollType p SET p.PayrollType = IFNULL(TRIM(PayrollType), p.PayrollType), p.ExportHeader = TRIM(ExportHeader),
			p.IncludeSunday = IFNULL(IncludeSunday, p.IncludeSunday), p.IncludeMonday = IFNULL(IncludeMonday, p.IncludeMonday),
			p.IncludeTuesday = IFNULL(IncludeTuesday, p.IncludeTuesday), p.IncludeWednesday = IFNULL(IncludeWednesday, p.IncludeWednesday),
			p.IncludeThursday = IFNULL(IncludeThursday, p.IncludeThursday), p.IncludeFriday = IFNULL(IncludeFriday, p.IncludeFriday),
			p.IncludeSaturday = IFNULL(IncludeSaturday, p.IncludeSaturday), p.CurrentValue = IFNULL(CurrentValue, p.CurrentValue)
		WHERE p.PayrollTypeSys = vSys;
	END IF;
	SELECT vSys AS PayrollTypeSys;
END //

DROP PROCEDURE IF EXISTS eb_GetPayrollTypeStatuses //
CREATE PROCEDURE eb_GetPayrollTypeStatuses(IN PayrollTypeSys INT)
BEGIN
	SELECT ps.PayrollTypeSys, ps.StatusSys FROM PayrollTypeStatus ps WHERE ps.PayrollTypeSys = PayrollTypeSys;
END //

DROP PROCEDURE IF EXISTS eb_InsertPayrollTypeStatuses //
CREATE PROCEDURE eb_InsertPayrollTypeStatuses(IN PayrollTypeSys INT, IN StatusSys INT)
BEGIN
	INSERT IGNORE INTO PayrollTypeStatus (PayrollTypeSys, StatusSys) VALUES (PayrollTypeSys, StatusSys);
END //

DROP PROCEDURE IF EXISTS eb_DeletePayrollTypeStatuses //
CREATE PROCEDURE eb_DeletePayrollTypeStatuses(IN PayrollTypeSys INT)
BEGIN
	DELETE ps FROM PayrollTypeStatus ps WHERE ps.PayrollTypeSys = PayrollTypeSys;
END //

-- Adds (TimeCardTemplateSys NULL) or changes an export template, or deletes it (CurrentValue 0).
-- Returns its TimeCardTemplateSys, or -1 when another template of the organisation has the name.
DROP PROCEDURE IF EXISTS eb_InsertUpdateTimecardTemplate //
CREATE PROCEDURE eb_InsertUpdateTimecardTemplate(IN TimeCardTemplateSys INT, IN OrganizationSys INT, IN TimeCardTemplateName VARCHAR(200),
	IN TemplateFileExtention VARCHAR(20), IN TemplateDelemiter VARCHAR(5), IN IsTemplatePayrollQB TINYINT,
	IN IsTemplateDelemiterComma TINYINT, IN IsTemplateDelemiterTab TINYINT, IN IsVertical TINYINT, IN CurrentValue TINYINT)
BEGIN
	DECLARE vSys INT DEFAULT TimeCardTemplateSys;
	IF IFNULL(CurrentValue, 1) = 1 AND EXISTS (SELECT 1 FROM TimeCardTemplate t WHERE t.OrganizationSys = OrganizationSys
		AND t.CurrentValue = 1 AND t.TimeCardTemplateSys <> IFNULL(vSys, 0) AND t.TimeCardTemplateName = TRIM(TimeCardTemplateName)) THEN
		SET vSys = -1;
	ELSEIF vSys IS NULL OR vSys <= 0 THEN
		INSERT INTO TimeCardTemplate (OrganizationSys, TimeCardTemplateName, TemplateFileExtention, TemplateDelemiter, IsTemplatePayrollQB,
			IsTemplateDelemiterComma, IsTemplateDelemiterTab, IsVertical)
		VALUES (OrganizationSys, TRIM(TimeCardTemplateName), IFNULL(TemplateFileExtention, 'csv'), TemplateDelemiter,
			IFNULL(IsTemplatePayrollQB, 0), IFNULL(IsTemplateDelemiterComma, 1), IFNULL(IsTemplateDelemiterTab, 0), IFNULL(IsVertical, 0));
		SET vSys = LAST_INSERT_ID();
	ELSE
		UPDATE TimeCardTemplate t SET t.TimeCardTemplateName = IFNULL(TRIM(TimeCardTemplateName), t.TimeCardTemplateName),
			t.TemplateFileExtention = IFNULL(TemplateFileExtention, t.TemplateFileExtention), t.TemplateDelemiter = TemplateDelemiter,
			t.IsTemplatePayrollQB = IFNULL(IsTemplatePayrollQB, t.IsTemplatePayrollQB),
			t.IsTemplateDelemiterComma = IFNULL(IsTemplateDelemiterComma, t.IsTemplateDelemiterComma),
			t.IsTemplateDelemiterTab = IFNULL(IsTemplateDelemiterTab, t.IsTemplateDelemiterTab), t.IsVertical = IFNULL(IsVertical, t.IsVertical),
			t.CurrentValue = IFNULL(CurrentValue, t.CurrentValue)
		WHERE t.TimeCardTemplateSys = vSys;
	END IF;
	SELECT vSys AS TimeCardTemplateSys;
END //

DROP PROCEDURE IF EXISTS eb_InsertTemplatePayrollTypes //
CREATE PROCEDURE eb_InsertTemplatePayrollTypes(IN TimeCardTemplateSys INT, IN PayrollTypeSys INT, IN PayrollTypeAlias VARCHAR(200),
	IN ExcludedFromTotal TINYINT, IN PayrollTypeOrder INT)
BEGIN
	INSERT INTO TemplatePayrollType (TimeCardTemplateSys, PayrollTypeSys, PayrollTypeAlias, ExcludedFromTotal, `Order`)
	VALUES (TimeCardTemplateSys, PayrollTypeSys, PayrollTypeAlias, IFNULL(ExcludedFromTotal, 0), IFNULL(PayrollTypeOrder, 0))
	ON DUPLICATE KEY UPDATE PayrollTypeAlias = VALUES(PayrollTypeAlias), ExcludedFromTotal = VALUES(ExcludedFromTotal), `Order` = VALUES(`Order`);
END //

DROP PROCEDURE IF EXISTS eb_DeleteTemplatePayrollTypes //
CREATE PROCEDURE eb_DeleteTemplatePayrollTypes(IN TimeCardTemplateSys INT)
BEGIN
	DELETE tp FROM TemplatePayrollType tp WHERE tp.TimeCardTemplateSys = TimeCardTemplateSys;
END //

-- Adds (ExportColumnSys NULL) or changes a column of an export template; returns its ExportColumnSys.
DROP PROCEDURE IF EXISTS eb_InsertUpdateExportColumn //
CREATE PROCEDURE eb_InsertUpdateExportColumn(IN ExportColumnSys INT, IN TimeCardTemplateSys INT, IN ExportColumnName VARCHAR(200),
	IN ExportColumnTypeSys INT, IN ExportColumnTargetSys INT, IN ColumnOrder INT, IN ExcludedFromTotal TINYINT)
BEGIN
	DECLARE vSys INT DEFAULT ExportColumnSys;
	IF vSys IS NULL OR vSys <= 0 THEN
		INSERT INTO ExportColumn (TimeCardTemplateSys, ExportColumnName, ExportColumnTypeSys, ExportColumnTargetSys, `Order`, ExcludedFromTotal)
		VALUES (TimeCardTemplateSys, ExportColumnName, ExportColumnTypeSys, IFNULL(ExportColumnTargetSys, -1), IFNULL(ColumnOrder, 0),
			IFNULL(ExcludedFromTotal, 0));
		SET vSys = LAST_INSERT_ID();
	ELSE
		UPDATE ExportColumn e SET e.ExportColumnName = ExportColumnName, e.ExportColumnTypeSys = ExportColumnTypeSys,
			e.ExportColumnTargetSys = IFNULL(ExportColumnTargetSys, -1), e.`Order` = IFNULL(ColumnOrder, e.`Order`),
			e.ExcludedFromTotal = IFNULL(ExcludedFromTotal, e.ExcludedFromTotal)
		WHERE e.ExportColumnSys = vSys;
	END IF;
	SELECT vSys AS ExportColumnSys;
END //

DROP PROCEDURE IF EXISTS eb_DeleteExportColumn //
CREATE PROCEDURE eb_DeleteExportColumn(IN ExportColumnSys INT)
BEGIN
	DELETE e FROM ExportColumn e WHERE e.ExportColumnSys = ExportColumnSys;
END //

-- Adds (ResourceSys NULL) or changes a resource, or deletes it (CurrentValue 0); returns its ResourceSys.
DROP PROCEDURE IF EXISTS eb_InsertUpdateResources //
CREATE PROCEDURE eb_InsertUpdateResources(IN ResourceSys INT, IN OrganizationSys INT, IN ResourceName VARCHAR(200),
	IN ResourceTypeSys INT, IN CurrentValue TINYINT)
BEGIN
	DECLARE vSys INT DEFAULT ResourceSys;
	IF vSys IS NULL OR vSys <= 0 THEN
		INSERT INTO Resource (OrganizationSys, ResourceName, ResourceTypeSys) VALUES (OrganizationSys, TRIM(ResourceName), ResourceTypeSys);
		SET vSys = LAST_INSERT_ID();
	ELSE
		UPDATE Resource r SET r.ResourceName = IFNULL(TRIM(ResourceName), r.ResourceName), r.ResourceTypeSys = IFNULL(ResourceTypeSys, r.ResourceTypeSys),
			r.CurrentValue = IFNULL(CurrentValue, r.CurrentValue)
		WHERE r.ResourceSys = vSys;
	END IF;
	SELECT vSys AS ResourceSys;
END //

DELIMITER ;
