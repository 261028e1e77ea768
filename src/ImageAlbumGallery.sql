-- The image album gallery's tables and stored procedures, written for MariaDB (standing in for
-- SQL Server) and loaded into the database dbo. Safe to load again.
CREATE TABLE IF NOT EXISTS ImageGalleryAlbum (
    AlbumID INT AUTO_INCREMENT PRIMARY KEY,
    AlbumName VARCHAR(256),
    IsActive BOOLEAN NOT NULL DEFAULT 1,
    AddedBy VARCHAR(256),
    AddedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    UpdatedBy VARCHAR(256),
    UpdatedOn DATETIME NULL,
    userModuleID INT NOT NULL,
    PortalID INT NOT NULL,
    CultureCode VARCHAR(16)
);

CREATE TABLE IF NOT EXISTS ImageGalleryImage (
    ImageID INT AUTO_INCREMENT PRIMARY KEY,
    AlbumID INT NOT NULL,
    ImageName VARCHAR(256),
    ImageCaption VARCHAR(1024),
    IsActive BOOLEAN NOT NULL DEFAULT 1,
    AddedBy VARCHAR(256),
    AddedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    FOREIGN KEY (AlbumID) REFERENCES ImageGalleryAlbum (AlbumID) ON DELETE CASCADE
);

-- A parameter hides a column of the same name, so every column is qualified by its table.
DELIMITER //

CREATE OR REPLACE PROCEDURE usp_ImageGalleryAlbumInsertUpdate(IN AlbumID INT, IN AlbumName VARCHAR(256),
    IN IsActive BOOLEAN, IN AddedBy VARCHAR(256), IN PortalID INT, IN userModuleID INT,
    IN CultureCode VARCHAR(16), OUT outStatus INT)
BEGIN
    IF AlbumID = 0 THEN
        INSERT INTO ImageGalleryAlbum (AlbumName, IsActive, AddedBy, userModuleID, PortalID, CultureCode)
        VALUES (AlbumName, IsActive, AddedBy, userModuleID, PortalID, CultureCode);
        SET outStatus = LAST_INSERT_ID();
    ELSEIF EXISTS (SELECT 1 FROM ImageGalleryAlbum a WHERE a.AlbumID = AlbumID) THEN
        UPDATE ImageGalleryAlbum a SET a.AlbumName = AlbumName, a.IsActive = IsActive,
            a.UpdatedBy = AddedBy, a.UpdatedOn = NOW()
        WHERE a.AlbumID = AlbumID;
        SET outStatus = AlbumID;
    ELSE
        SET outStatus = 0;
    END IF;
END //

CREATE OR REPLACE PROCEDURE usp_ImageGalleryAlbumGetByID(IN AlbumID INT)
BEGIN
    SELECT a.* FROM ImageGalleryAlbum a WHERE a.AlbumID = AlbumID;
END //

CREATE OR REPLACE PROCEDURE usp_ImageGalleryAlbumDeleteByID(IN AlbumID INT)
BEGIN
    DELETE FROM ImageGalleryAlbum WHERE ImageGalleryAlbum.AlbumID = AlbumID;
END //

-- Window functions count over the whole match, before LIMIT and OFFSET cut out the page.
CREATE OR REPLACE PROCEDURE usp_ImageGalleryAlbumGetAll(IN userModuleID INT, IN portalID INT,
    IN cultureCode VARCHAR(16), IN `offset` INT, IN `limit` INT)
BEGIN
    SELECT a.*, ROW_NUMBER() OVER (ORDER BY a.AlbumID) AS RowNum, COUNT(*) OVER () AS RowTotal,
        (SELECT COUNT(*) FROM ImageGalleryImage i WHERE i.AlbumID = a.AlbumID) AS TotalImages,
        (SELECT i.ImageName FROM ImageGalleryImage i WHERE i.AlbumID = a.AlbumID
            ORDER BY i.ImageID LIMIT 1) AS AlbumImagesPreview
    FROM ImageGalleryAlbum a
    WHERE a.userModuleID = userModuleID AND a.PortalID = portalID AND a.CultureCode = cultureCode
    ORDER BY a.AlbumID LIMIT `limit` OFFSET `offset`;
END //

CREATE OR REPLACE PROCEDURE usp_ImageGalleryImagesInsertUpdate(IN AlbumID INT, IN ImageName VARCHAR(256),
    IN ImageCaption VARCHAR(1024), IN IsActive BOOLEAN, IN AddedBy VARCHAR(256), IN ImageID INT,
    OUT outStatus INT)
BEGIN
    IF ImageID = 0 THEN
        INSERT INTO ImageGalleryImage (AlbumID, ImageName, ImageCaption, IsActive, AddedBy)
        VALUES (AlbumID, ImageName, ImageCaption, IsActive, AddedBy);
        SET outStatus = LAST_INSERT_ID();
    ELSEIF EXISTS (SELECT 1 FROM ImageGalleryImage i WHERE i.ImageID = ImageID) THEN
        UPDATE ImageGalleryImage i SET i.AlbumID = AlbumID, i.ImageName = ImageName,
            i.ImageCaption = ImageCaption, i.IsActive = IsActive
        WHERE i.ImageID = ImageID;
        SET outStatus = ImageID;
    ELSE
        SET outStatus = 0;
    END IF;
END //

CREATE OR REPLACE PROCEDURE usp_ImageGalleryImageGetByID(IN ImageID INT)
BEGIN
    SELECT i.* FROM ImageGalleryImage i WHERE i.ImageID = ImageID;
END //

CREATE OR REPLACE PROCEDURE usp_ImageGalleryImageDeleteByID(IN ImageID INT)
BEGIN
    DELETE FROM ImageGalleryImage WHERE ImageGalleryImage.ImageID = ImageID;
END //

-- The album's preview is its first image, the first value over the whole ordered match.
CREATE OR REPLACE PROCEDURE usp_ImageGalleryAlbumImagesGetAll(IN AlbumID INT, IN `offset` INT, IN `Limit` INT)
BEGIN
    SELECT i.*, ROW_NUMBER() OVER (ORDER BY i.ImageID) AS RowNum, COUNT(*) OVER () AS RowTotal,
        FIRST_VALUE(i.ImageName) OVER (ORDER BY i.ImageID) AS AlbumImagesPreview
    FROM ImageGalleryImage i WHERE i.AlbumID = AlbumID
    ORDER BY i.ImageID LIMIT `Limit` OFFSET `offset`;
END //

DELIMITER ;
