-- The tables and stored procedures that SolraVel.DAL uses, for a real SQL Server.

CREATE TABLE torladorErrorCode (CODE nvarchar(50) NULL, DESCRIPTION_AR nvarchar(500) NULL, DESCRIPTION_EN nvarchar(500) NULL);
GO
CREATE TABLE torladorREGION (RegionID nvarchar(50) NULL, RegionName nvarchar(200) NULL);
GO
CREATE TABLE torladorCITY (RegionID nvarchar(50) NULL, CityID nvarchar(50) NULL, CityName nvarchar(200) NULL);
GO
CREATE TABLE torladorSTAKEHOLDER (GLN nvarchar(50) NULL, STAKEHOLDERNAME nvarchar(500) NULL, CITYNAME nvarchar(200) NULL, DISTRICTNAME nvarchar(200) NULL, ADDRESS nvarchar(500) NULL);
GO
CREATE PROCEDURE PrsdErrorCode @CODE nvarchar(50) = NULL, @DESCRIPTION_AR nvarchar(500) = NULL, @DESCRIPTION_EN nvarchar(500) = NULL
AS INSERT INTO torladorErrorCode (CODE, DESCRIPTION_AR, DESCRIPTION_EN) VALUES (@CODE, @DESCRIPTION_AR, @DESCRIPTION_EN);
GO
CREATE PROCEDURE PrsdREGION @RegionID nvarchar(50) = NULL, @RegionName nvarchar(200) = NULL
AS INSERT INTO torladorREGION (RegionID, RegionName) VALUES (@RegionID, @RegionName);
GO
CREATE PROCEDURE PrsdCITY @RegionID nvarchar(50) = NULL, @CityID nvarchar(50) = NULL, @CityName nvarchar(200) = NULL
AS INSERT INTO torladorCITY (RegionID, CityID, CityName) VALUES (@RegionID, @CityID, @CityName);
GO
CREATE PROCEDURE PrsdSTAKEHOLDER @GLN nvarchar(50) = NULL, @STAKEHOLDERNAME nvarchar(500) = NULL, @CITYNAME nvarchar(200) = NULL, @DISTRICTNAME nvarchar(200) = NULL, @ADDRESS nvarchar(500) = NULL
AS INSERT INTO torladorSTAKEHOLDER (GLN, STAKEHOLDERNAME, CITYNAME, DISTRICTNAME, ADDRESS) VALUES (@GLN, @STAKEHOLDERNAME, @CITYNAME, @DISTRICTNAME, @ADDRESS);
GO
