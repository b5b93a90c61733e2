-- EMED: the tables and views that the PreAuth screen reads and writes.
CREATE TABLE tblSchemeTable (
    id int IDENTITY(1,1) PRIMARY KEY,
    tSchemeCode nvarchar(10) NULL,
    tSchemeName nvarchar(100) NULL)
GO
CREATE TABLE tblMHCP (
    id int IDENTITY(1,1) PRIMARY KEY,
    tPracticeNo nvarchar(20) NOT NULL,
    tPracticeName nvarchar(100) NULL,
    tTitle nvarchar(10) NULL,
    tInitials nvarchar(10) NULL,
    tSurname nvarchar(50) NULL,
    nGrpPracNo nvarchar(20) NULL,
    FK_Values_Dicipline nvarchar(10) NULL,
    tPosAd1 nvarchar(50) NULL,
    tPosAd2 nvarchar(50) NULL,
    tPosAd3 nvarchar(50) NULL,
    tPosAd4 nvarchar(50) NULL,
    tPosCode nvarchar(10) NULL)
GO
CREATE TABLE Members (
    id int IDENTITY(1,1) PRIMARY KEY,
    tMemberNo nvarchar(20) NOT NULL,
    tMM_Name nvarchar(50) NULL,
    tMM_Surname nvarchar(50) NULL,
    tOtionName nvarchar(50) NULL)
GO
CREATE TABLE lstMemberDependant (
    MemberDetailsID int IDENTITY(1,1) PRIMARY KEY,
    tMemberNo nvarchar(20) NOT NULL,
    nDepNo int NOT NULL,
    tNames nvarchar(50) NULL,
    tSurname nvarchar(50) NULL,
    dDOB datetime NULL,
    FK_SchemeID int NULL,
    tSchemeCode nvarchar(10) NULL)
GO
CREATE TABLE tblTariff (
    id int IDENTITY(1,1) PRIMARY KEY,
    tTariffCode nvarchar(10) NOT NULL,
    tSchemeCode nvarchar(10) NOT NULL,
    FK_Values_Dicipline nvarchar(10) NOT NULL,
    tDescription nvarchar(200) NULL,
    nTariffNHRPLAmt decimal(18,2) NOT NULL,
    dInActiveDate datetime NOT NULL)
GO
CREATE TABLE tblICDCodes (
    id int IDENTITY(1,1) PRIMARY KEY,
    tICDCode nvarchar(10) NOT NULL,
    tDescription nvarchar(200) NULL)
GO
CREATE TABLE tblPAHeader (
    PA_Number int IDENTITY(1,1) PRIMARY KEY,
    tClaimNo nvarchar(20) NULL,
    tMemberNo nvarchar(20) NULL,
    tPracticeNo nvarchar(20) NULL,
    tBatchID nvarchar(20) NULL,
    tCaptureDate nvarchar(20) NULL,
    tClaimAmt decimal(18,2) NULL,
    tUserID nvarchar(100) NULL,
    dDateAdd datetime NULL,
    FK_SchemeID int NULL,
    tPracticeNo_Treat nvarchar(20) NULL,
    FK_Members_MainID int NULL,
    tReason nvarchar(200) NULL,
    tGrpPracticeNo nvarchar(20) NULL,
    tId int NULL,
    InHospital bit NULL,
    FileLink nvarchar(400) NULL)
GO
CREATE TABLE tblPADetail (
    id int IDENTITY(1,1) PRIMARY KEY,
    PA_Number int NOT NULL,
    nLineNo int NULL,
    tDepNo nvarchar(10) NULL,
    tDepName nvarchar(100) NULL,
    dServIn datetime NULL,
    dServOut datetime NULL,
    tTariffCode nvarchar(10) NULL,
    nUnits decimal(18,2) NULL,
    tBatchClosed nvarchar(1) NULL,
    tToothNo nvarchar(50) NULL,
    tICD nvarchar(50) NULL,
    tLineAmt decimal(18,2) NULL,
    tStatus nvarchar(20) NULL,
    tUserID nvarchar(100) NULL,
    dLastUpdate datetime NULL,
    tRemarkCode nvarchar(3) NULL,
    nLineAmt_Paid decimal(18,2) NULL,
    nLineAmt_Benefit decimal(18,2) NULL,
    nDaysInHospital int NULL,
    dDOB datetime NULL,
    tSource nvarchar(10) NULL,
    FK_MemberDetailsID int NULL,
    bErr nvarchar(10) NULL)
GO
CREATE TABLE tblPANotes (
    id int IDENTITY(1,1) PRIMARY KEY,
    FK_PADetailID int NOT NULL,
    tNote nvarchar(1000) NULL)
GO
CREATE TABLE tblPAErr (
    id int IDENTITY(1,1) PRIMARY KEY,
    FK_PADetailID int NOT NULL,
    tErrCode nvarchar(10) NULL,
    tErrReason nvarchar(200) NULL,
    tErrMsg nvarchar(200) NULL)
GO
CREATE TABLE tblErrCodeAdditional (
    tErrCode nvarchar(10) NOT NULL PRIMARY KEY,
    tErrDesc nvarchar(200) NULL)
GO
CREATE TABLE tblMemOrthodontics (
    id int IDENTITY(1,1) PRIMARY KEY,
    FK_Members_MainID int NULL,
    tAuth nvarchar(20) NULL)
GO
CREATE VIEW lstPADetails AS
SELECT tblPAHeader.PA_Number, tblPAHeader.InHospital, tblPAHeader.tPracticeNo, tblPAHeader.tMemberNo,
       tblPADetail.tDepNo, tblPADetail.tDepName, tblPADetail.dLastUpdate, tblSchemeTable.tSchemeCode, Members.tOtionName
FROM tblPAHeader
INNER JOIN tblPADetail ON tblPAHeader.PA_Number = tblPADetail.PA_Number
INNER JOIN tblSchemeTable ON tblPAHeader.FK_SchemeID = tblSchemeTable.id
INNER JOIN Members ON tblPAHeader.FK_Members_MainID = Members.id
GO
CREATE VIEW lstHCPAddress AS
SELECT tTitle, COALESCE(tPracticeName, tSurname) AS NameofPractice, tPracticeNo AS nPracNo,
       tPosAd1, tPosAd2, tPosAd3, tPosAd4, tPosCode, tPracticeName
FROM tblMHCP
GO
