-- Sports lotteries: the draws of Super Lotto, Fujian 31-choose-7 and 36-choose-7, Jiangsu
-- seven-digit, Pailie 3, seven-star and Zhejiang 6+1. Their trend-chart statistics are in
-- the trend_*.sql scripts.
CREATE TABLE [dbo].[DT_TCDLT] (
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
CREATE TABLE [dbo].[DT_TCP3] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Term] int NOT NULL,
    [OpenCode1] int NOT NULL,
    [OpenCode2] int NOT NULL,
    [OpenCode3] int NOT NULL,
    [OpenCode4] int NOT NULL,
    [OpenCode5] int NOT NULL,
    [OpenTime] datetime NOT NULL,
    [ShiJiHao] nvarchar(50) NULL,
    [KaiJiHao] nvarchar(50) NULL,
    [Detail] nvarchar(500) NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
CREATE TABLE [dbo].[DT_TCQXC] (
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
-- TCFJ31X7Manage.Save inserts without a column list, so the columns keep this order.
CREATE TABLE [dbo].[DT_TCFJ31X7] (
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
    [Addtime] datetime NOT NULL,
    [Detail] nvarchar(500) NULL
)
GO
-- TCFJ36X7Manage.Save inserts without a column list, so the columns keep this order.
CREATE TABLE [dbo].[DT_TCFJ36X7] (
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
    [Addtime] datetime NOT NULL,
    [Detail] nvarchar(500) NULL
)
GO
-- TCJS7WSManage.Save inserts without a column list, so the columns keep this order.
CREATE TABLE [dbo].[DT_TCJS7WS] (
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
    [Addtime] datetime NOT NULL,
    [Detail] nvarchar(500) NULL
)
GO
-- TCZJ6J1Manage.Save inserts without a column list, so the columns keep this order.
CREATE TABLE [dbo].[DT_TCZJ6J1] (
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
    [Addtime] datetime NOT NULL,
    [Detail] nvarchar(500) NULL
)
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_TCDLT_save]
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
    IF EXISTS (SELECT 1 FROM [DT_TCDLT] WHERE [Term] = @Term)
    BEGIN
        UPDATE [DT_TCDLT] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2,
            [OpenCode3] = @OpenCode3, [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5,
            [OpenCode6] = @OpenCode6, [OpenCode7] = @OpenCode7, [OpenTime] = @OpenTime,
            [ShiJiHao] = @ShiJiHao, [KaiJiHao] = @KaiJiHao, [Detail] = @Detail
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [DT_TCDLT] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4],
            [OpenCode5], [OpenCode6], [OpenCode7], [OpenTime], [ShiJiHao], [KaiJiHao],
            [Detail])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5,
            @OpenCode6, @OpenCode7, @OpenTime, @ShiJiHao, @KaiJiHao, @Detail)
    END
    SELECT 1
END
GO
-- Deletes a draw by Id. Returns the count of rows deleted.
CREATE PROCEDURE [dbo].[usp_TCDLT_Delete]
    @Id int
AS
BEGIN
    SET NOCOUNT ON
    DELETE FROM [DT_TCDLT] WHERE [Id] = @Id
    SELECT @@ROWCOUNT
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_TCP3_save]
    @Term int,
    @OpenCode1 int,
    @OpenCode2 int,
    @OpenCode3 int,
    @OpenCode4 int,
    @OpenCode5 int,
    @OpenTime datetime,
    @ShiJiHao nvarchar(50),
    @KaiJiHao nvarchar(50),
    @Detail nvarchar(500)
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [DT_TCP3] WHERE [Term] = @Term)
    BEGIN
        UPDATE [DT_TCP3] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2, [OpenCode3]
            = @OpenCode3, [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5, [OpenTime] =
            @OpenTime, [ShiJiHao] = @ShiJiHao, [KaiJiHao] = @KaiJiHao, [Detail] = @Detail
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [DT_TCP3] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4],
            [OpenCode5], [OpenTime], [ShiJiHao], [KaiJiHao], [Detail])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5,
            @OpenTime, @ShiJiHao, @KaiJiHao, @Detail)
    END
    SELECT 1
END
GO
-- Deletes a draw by Id. Returns the count of rows deleted.
CREATE PROCEDURE [dbo].[usp_TCP3_Delete]
    @Id int
AS
BEGIN
    SET NOCOUNT ON
    DELETE FROM [DT_TCP3] WHERE [Id] = @Id
    SELECT @@ROWCOUNT
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_TCQXC_save]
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
    IF EXISTS (SELECT 1 FROM [DT_TCQXC] WHERE [Term] = @Term)
    BEGIN
        UPDATE [DT_TCQXC] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2,
            [OpenCode3] = @OpenCode3, [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5,
            [OpenCode6] = @OpenCode6, [OpenCode7] = @OpenCode7, [OpenTime] = @OpenTime,
            [ShiJiHao] = @ShiJiHao, [KaiJiHao] = @KaiJiHao, [Detail] = @Detail
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [DT_TCQXC] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4],
            [OpenCode5], [OpenCode6], [OpenCode7], [OpenTime], [ShiJiHao], [KaiJiHao],
            [Detail])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5,
            @OpenCode6, @OpenCode7, @OpenTime, @ShiJiHao, @KaiJiHao, @Detail)
    END
    SELECT 1
END
GO
-- Deletes a draw by Id. Returns the count of rows deleted.
CREATE PROCEDURE [dbo].[usp_TCQXC_Delete]
    @Id int
AS
BEGIN
    SET NOCOUNT ON
    DELETE FROM [DT_TCQXC] WHERE [Id] = @Id
    SELECT @@ROWCOUNT
END
GO
