-- Welfare lotteries: the draws of Dongfang 6+1, HB 22 and 30 pick 5, HD 11 pick 5, HN 22 pick 5,
-- NY 36 pick 7, Qilecai, Shuangseqiu, XJ 35 pick 7 and Haocai 1. Their trend-chart statistics are
-- in the trend_*.sql scripts.
-- The Save of FCDF6J1Manage, FCHD11X5Manage, FCHN22X5Manage, FCNY36X7Manage and FCXJ35X7Manage
-- inserts without a column list, so these tables keep the order Term, codes, OpenTime, Addtime, Detail.
CREATE TABLE [dbo].[DT_FCDF6J1] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Term] int NOT NULL,
    [OpenCode1] int NOT NULL,
    [OpenCode2] int NOT NULL,
    [OpenCode3] int NOT NULL,
    [OpenCode4] int NOT NULL,
    [OpenCode5] int NOT NULL,
    [OpenCode6] int NOT NULL,
    [OpenCode7] int NOT NULL,
    [OpenTime] datetime NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate()),
    [Detail] nvarchar(500) NULL
)
GO
CREATE TABLE [dbo].[DT_FCHB22X5] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Term] int NOT NULL,
    [OpenCode1] int NOT NULL,
    [OpenCode2] int NOT NULL,
    [OpenCode3] int NOT NULL,
    [OpenCode4] int NOT NULL,
    [OpenCode5] int NOT NULL,
    [OpenTime] datetime NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate()),
    [Detail] nvarchar(500) NULL
)
GO
CREATE TABLE [dbo].[DT_FCHB30X5] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Term] int NOT NULL,
    [OpenCode1] int NOT NULL,
    [OpenCode2] int NOT NULL,
    [OpenCode3] int NOT NULL,
    [OpenCode4] int NOT NULL,
    [OpenCode5] int NOT NULL,
    [OpenTime] datetime NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate()),
    [Detail] nvarchar(500) NULL
)
GO
CREATE TABLE [dbo].[DT_FCHD11X5] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Term] int NOT NULL,
    [OpenCode1] int NOT NULL,
    [OpenCode2] int NOT NULL,
    [OpenCode3] int NOT NULL,
    [OpenCode4] int NOT NULL,
    [OpenCode5] int NOT NULL,
    [OpenTime] datetime NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate()),
    [Detail] nvarchar(500) NULL
)
GO
CREATE TABLE [dbo].[DT_FCHN22X5] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Term] int NOT NULL,
    [OpenCode1] int NOT NULL,
    [OpenCode2] int NOT NULL,
    [OpenCode3] int NOT NULL,
    [OpenCode4] int NOT NULL,
    [OpenCode5] int NOT NULL,
    [OpenTime] datetime NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate()),
    [Detail] nvarchar(500) NULL
)
GO
CREATE TABLE [dbo].[DT_FCNY36X7] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Term] int NOT NULL,
    [OpenCode1] int NOT NULL,
    [OpenCode2] int NOT NULL,
    [OpenCode3] int NOT NULL,
    [OpenCode4] int NOT NULL,
    [OpenCode5] int NOT NULL,
    [OpenCode6] int NOT NULL,
    [OpenCode7] int NOT NULL,
    [OpenTime] datetime NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate()),
    [Detail] nvarchar(500) NULL
)
GO
CREATE TABLE [dbo].[DT_FCXJ35X7] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Term] int NOT NULL,
    [OpenCode1] int NOT NULL,
    [OpenCode2] int NOT NULL,
    [OpenCode3] int NOT NULL,
    [OpenCode4] int NOT NULL,
    [OpenCode5] int NOT NULL,
    [OpenCode6] int NOT NULL,
    [OpenCode7] int NOT NULL,
    [OpenCode8] int NOT NULL,
    [OpenTime] datetime NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate()),
    [Detail] nvarchar(500) NULL
)
GO
CREATE TABLE [dbo].[DT_FCQLC] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Term] int NOT NULL,
    [OpenCode1] int NOT NULL,
    [OpenCode2] int NOT NULL,
    [OpenCode3] int NOT NULL,
    [OpenCode4] int NOT NULL,
    [OpenCode5] int NOT NULL,
    [OpenCode6] int NOT NULL,
    [OpenCode7] int NOT NULL,
    [OpenCode8] int NOT NULL,
    [OpenTime] datetime NOT NULL,
    [ShiJiHao] nvarchar(50) NULL,
    [KaiJiHao] nvarchar(50) NULL,
    [Detail] nvarchar(500) NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
CREATE TABLE [dbo].[DT_FCSSQ] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Term] int NOT NULL,
    [OpenCode1] int NOT NULL,
    [OpenCode2] int NOT NULL,
    [OpenCode3] int NOT NULL,
    [OpenCode4] int NOT NULL,
    [OpenCode5] int NOT NULL,
    [OpenCode6] int NOT NULL,
    [OpenCode7] int NOT NULL,
    [OpenTime] datetime NOT NULL,
    [ShiJiHao] nvarchar(50) NULL,
    [KaiJiHao] nvarchar(50) NULL,
    [Detail] nvarchar(500) NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
CREATE TABLE [dbo].[DT_HC1] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Term] int NOT NULL,
    [OpenCode1] int NOT NULL,
    [OpenTime] datetime NOT NULL,
    [ShiJiHao] nvarchar(50) NULL,
    [KaiJiHao] nvarchar(50) NULL,
    [Detail] nvarchar(500) NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_FCQLC_save]
    @Term int,
    @OpenCode1 int,
    @OpenCode2 int,
    @OpenCode3 int,
    @OpenCode4 int,
    @OpenCode5 int,
    @OpenCode6 int,
    @OpenCode7 int,
    @OpenCode8 int,
    @OpenTime datetime,
    @ShiJiHao nvarchar(50),
    @KaiJiHao nvarchar(50),
    @Detail nvarchar(500)
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [DT_FCQLC] WHERE [Term] = @Term)
    BEGIN
        UPDATE [DT_FCQLC] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2, [OpenCode3] = @OpenCode3, [OpenCode4] = @OpenCode4,
            [OpenCode5] = @OpenCode5, [OpenCode6] = @OpenCode6, [OpenCode7] = @OpenCode7, [OpenCode8] = @OpenCode8,
            [OpenTime] = @OpenTime, [ShiJiHao] = @ShiJiHao, [KaiJiHao] = @KaiJiHao, [Detail] = @Detail
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [DT_FCQLC] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4], [OpenCode5], [OpenCode6], [OpenCode7], [OpenCode8], [OpenTime], [ShiJiHao], [KaiJiHao], [Detail])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5, @OpenCode6, @OpenCode7, @OpenCode8, @OpenTime, @ShiJiHao, @KaiJiHao, @Detail)
    END
    SELECT 1
END
GO
-- Deletes a draw by Id. Returns the count of rows deleted.
CREATE PROCEDURE [dbo].[usp_FCQLC_Delete]
    @Id int
AS
BEGIN
    SET NOCOUNT ON
    DELETE FROM [DT_FCQLC] WHERE [Id] = @Id
    SELECT @@ROWCOUNT
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_FCSSQ_save]
    @Term int,
    @OpenCode1 int,
    @OpenCode2 int,
    @OpenCode3 int,
    @OpenCode4 int,
    @OpenCode5 int,
    @OpenCode6 int,
    @OpenCode7 int,
    @OpenTime datetime,
    @ShiJiHao nvarchar(50),
    @KaiJiHao nvarchar(50),
    @Detail nvarchar(500)
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [DT_FCSSQ] WHERE [Term] = @Term)
    BEGIN
        UPDATE [DT_FCSSQ] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2, [OpenCode3] = @OpenCode3, [OpenCode4] = @OpenCode4,
            [OpenCode5] = @OpenCode5, [OpenCode6] = @OpenCode6, [OpenCode7] = @OpenCode7, [OpenTime] = @OpenTime,
            [ShiJiHao] = @ShiJiHao, [KaiJiHao] = @KaiJiHao, [Detail] = @Detail
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [DT_FCSSQ] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4], [OpenCode5], [OpenCode6], [OpenCode7], [OpenTime], [ShiJiHao], [KaiJiHao], [Detail])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5, @OpenCode6, @OpenCode7, @OpenTime, @ShiJiHao, @KaiJiHao, @Detail)
    END
    SELECT 1
END
GO
-- Deletes a draw by Id. Returns the count of rows deleted.
CREATE PROCEDURE [dbo].[usp_FCSSQ_Delete]
    @Id int
AS
BEGIN
    SET NOCOUNT ON
    DELETE FROM [DT_FCSSQ] WHERE [Id] = @Id
    SELECT @@ROWCOUNT
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_HC1_save]
    @Term int,
    @OpenCode1 int,
    @OpenTime datetime,
    @ShiJiHao nvarchar(50),
    @KaiJiHao nvarchar(50),
    @Detail nvarchar(500)
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [DT_HC1] WHERE [Term] = @Term)
    BEGIN
        UPDATE [DT_HC1] SET [OpenCode1] = @OpenCode1, [OpenTime] = @OpenTime, [ShiJiHao] = @ShiJiHao, [KaiJiHao] = @KaiJiHao,
            [Detail] = @Detail
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [DT_HC1] ([Term], [OpenCode1], [OpenTime], [ShiJiHao], [KaiJiHao], [Detail])
        VALUES (@Term, @OpenCode1, @OpenTime, @ShiJiHao, @KaiJiHao, @Detail)
    END
    SELECT 1
END
GO
-- Deletes a draw by Id. Returns the count of rows deleted.
CREATE PROCEDURE [dbo].[usp_HC1_Delete]
    @Id int
AS
BEGIN
    SET NOCOUNT ON
    DELETE FROM [DT_HC1] WHERE [Id] = @Id
    SELECT @@ROWCOUNT
END
GO
