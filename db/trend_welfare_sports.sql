-- The statistics of the trend charts of the welfare and sports lotteries (issue 3): one table
-- per lottery, with its save and list procedures. The draw tables live in other scripts.
CREATE TABLE [dbo].[DT_FCDF6J1TrendChartData] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ChartId] int NOT NULL,
    [Term] int NOT NULL,
    [RecordCount] int NOT NULL,
    [AllMaxMiss] nvarchar(max) NULL,
    [AllTimes] nvarchar(max) NULL,
    [AllAvgMiss] nvarchar(max) NULL,
    [LastMiss] nvarchar(max) NULL,
    [LocalMiss] nvarchar(max) NULL,
    [HtmlData] nvarchar(max) NULL,
    [ChartType] int NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
CREATE TABLE [dbo].[DT_FCHB22X5TrendChartData] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ChartId] int NOT NULL,
    [Term] int NOT NULL,
    [RecordCount] int NOT NULL,
    [AllMaxMiss] nvarchar(max) NULL,
    [AllTimes] nvarchar(max) NULL,
    [AllAvgMiss] nvarchar(max) NULL,
    [LastMiss] nvarchar(max) NULL,
    [LocalMiss] nvarchar(max) NULL,
    [HtmlData] nvarchar(max) NULL,
    [ChartType] int NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
CREATE TABLE [dbo].[DT_FCHB30X5TrendChartData] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ChartId] int NOT NULL,
    [Term] int NOT NULL,
    [RecordCount] int NOT NULL,
    [AllMaxMiss] nvarchar(max) NULL,
    [AllTimes] nvarchar(max) NULL,
    [AllAvgMiss] nvarchar(max) NULL,
    [LastMiss] nvarchar(max) NULL,
    [LocalMiss] nvarchar(max) NULL,
    [HtmlData] nvarchar(max) NULL,
    [ChartType] int NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
CREATE TABLE [dbo].[DT_FCHD11X5TrendChartData] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ChartId] int NOT NULL,
    [Term] int NOT NULL,
    [RecordCount] int NOT NULL,
    [AllMaxMiss] nvarchar(max) NULL,
    [AllTimes] nvarchar(max) NULL,
    [AllAvgMiss] nvarchar(max) NULL,
    [LastMiss] nvarchar(max) NULL,
    [LocalMiss] nvarchar(max) NULL,
    [HtmlData] nvarchar(max) NULL,
    [ChartType] int NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
CREATE TABLE [dbo].[DT_FCHN22X5TrendChartData] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ChartId] int NOT NULL,
    [Term] int NOT NULL,
    [RecordCount] int NOT NULL,
    [AllMaxMiss] nvarchar(max) NULL,
    [AllTimes] nvarchar(max) NULL,
    [AllAvgMiss] nvarchar(max) NULL,
    [LastMiss] nvarchar(max) NULL,
    [LocalMiss] nvarchar(max) NULL,
    [HtmlData] nvarchar(max) NULL,
    [ChartType] int NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
CREATE TABLE [dbo].[DT_FCNY36X7TrendChartData] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ChartId] int NOT NULL,
    [Term] int NOT NULL,
    [RecordCount] int NOT NULL,
    [AllMaxMiss] nvarchar(max) NULL,
    [AllTimes] nvarchar(max) NULL,
    [AllAvgMiss] nvarchar(max) NULL,
    [LastMiss] nvarchar(max) NULL,
    [LocalMiss] nvarchar(max) NULL,
    [HtmlData] nvarchar(max) NULL,
    [ChartType] int NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
CREATE TABLE [dbo].[DT_FCQLCTrendChartData] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ChartId] int NOT NULL,
    [Term] int NOT NULL,
    [RecordCount] int NOT NULL,
    [AllMaxMiss] nvarchar(max) NULL,
    [AllTimes] nvarchar(max) NULL,
    [AllAvgMiss] nvarchar(max) NULL,
    [LastMiss] nvarchar(max) NULL,
    [LocalMiss] nvarchar(max) NULL,
    [HtmlData] nvarchar(max) NULL,
    [ChartType] int NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
CREATE TABLE [dbo].[DT_FCSSQTrendChartData] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ChartId] int NOT NULL,
    [Term] int NOT NULL,
    [RecordCount] int NOT NULL,
    [AllMaxMiss] nvarchar(max) NULL,
    [AllTimes] nvarchar(max) NULL,
    [AllAvgMiss] nvarchar(max) NULL,
    [LastMiss] nvarchar(max) NULL,
    [LocalMiss] nvarchar(max) NULL,
    [HtmlData] nvarchar(max) NULL,
    [ChartType] int NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
CREATE TABLE [dbo].[DT_FCXJ35X7TrendChartData] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ChartId] int NOT NULL,
    [Term] int NOT NULL,
    [RecordCount] int NOT NULL,
    [AllMaxMiss] nvarchar(max) NULL,
    [AllTimes] nvarchar(max) NULL,
    [AllAvgMiss] nvarchar(max) NULL,
    [LastMiss] nvarchar(max) NULL,
    [LocalMiss] nvarchar(max) NULL,
    [HtmlData] nvarchar(max) NULL,
    [ChartType] int NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
CREATE TABLE [dbo].[DT_HC1TrendChartData] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ChartId] int NOT NULL,
    [Term] int NOT NULL,
    [RecordCount] int NOT NULL,
    [AllMaxMiss] nvarchar(max) NULL,
    [AllTimes] nvarchar(max) NULL,
    [AllAvgMiss] nvarchar(max) NULL,
    [LastMiss] nvarchar(max) NULL,
    [LocalMiss] nvarchar(max) NULL,
    [HtmlData] nvarchar(max) NULL,
    [ChartType] int NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
CREATE TABLE [dbo].[DT_TCDLTTrendChartData] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ChartId] int NOT NULL,
    [Term] int NOT NULL,
    [RecordCount] int NOT NULL,
    [AllMaxMiss] nvarchar(max) NULL,
    [AllTimes] nvarchar(max) NULL,
    [AllAvgMiss] nvarchar(max) NULL,
    [LastMiss] nvarchar(max) NULL,
    [LocalMiss] nvarchar(max) NULL,
    [HtmlData] nvarchar(max) NULL,
    [ChartType] int NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
CREATE TABLE [dbo].[DT_TCFJ31X7TrendChartData] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ChartId] int NOT NULL,
    [Term] int NOT NULL,
    [RecordCount] int NOT NULL,
    [AllMaxMiss] nvarchar(max) NULL,
    [AllTimes] nvarchar(max) NULL,
    [AllAvgMiss] nvarchar(max) NULL,
    [LastMiss] nvarchar(max) NULL,
    [LocalMiss] nvarchar(max) NULL,
    [HtmlData] nvarchar(max) NULL,
    [ChartType] int NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
CREATE TABLE [dbo].[DT_TCFJ36X7TrendChartData] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ChartId] int NOT NULL,
    [Term] int NOT NULL,
    [RecordCount] int NOT NULL,
    [AllMaxMiss] nvarchar(max) NULL,
    [AllTimes] nvarchar(max) NULL,
    [AllAvgMiss] nvarchar(max) NULL,
    [LastMiss] nvarchar(max) NULL,
    [LocalMiss] nvarchar(max) NULL,
    [HtmlData] nvarchar(max) NULL,
    [ChartType] int NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
CREATE TABLE [dbo].[DT_TCJS7WSTrendChartData] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ChartId] int NOT NULL,
    [Term] int NOT NULL,
    [RecordCount] int NOT NULL,
    [AllMaxMiss] nvarchar(max) NULL,
    [AllTimes] nvarchar(max) NULL,
    [AllAvgMiss] nvarchar(max) NULL,
    [LastMiss] nvarchar(max) NULL,
    [LocalMiss] nvarchar(max) NULL,
    [HtmlData] nvarchar(max) NULL,
    [ChartType] int NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
CREATE TABLE [dbo].[DT_TCP3TrendChartData] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ChartId] int NOT NULL,
    [Term] int NOT NULL,
    [RecordCount] int NOT NULL,
    [AllMaxMiss] nvarchar(max) NULL,
    [AllTimes] nvarchar(max) NULL,
    [AllAvgMiss] nvarchar(max) NULL,
    [LastMiss] nvarchar(max) NULL,
    [LocalMiss] nvarchar(max) NULL,
    [HtmlData] nvarchar(max) NULL,
    [ChartType] int NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
CREATE TABLE [dbo].[DT_TCQXCTrendChartData] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ChartId] int NOT NULL,
    [Term] int NOT NULL,
    [RecordCount] int NOT NULL,
    [AllMaxMiss] nvarchar(max) NULL,
    [AllTimes] nvarchar(max) NULL,
    [AllAvgMiss] nvarchar(max) NULL,
    [LastMiss] nvarchar(max) NULL,
    [LocalMiss] nvarchar(max) NULL,
    [HtmlData] nvarchar(max) NULL,
    [ChartType] int NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
CREATE TABLE [dbo].[DT_TCZJ6J1TrendChartData] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ChartId] int NOT NULL,
    [Term] int NOT NULL,
    [RecordCount] int NOT NULL,
    [AllMaxMiss] nvarchar(max) NULL,
    [AllTimes] nvarchar(max) NULL,
    [AllAvgMiss] nvarchar(max) NULL,
    [LastMiss] nvarchar(max) NULL,
    [LocalMiss] nvarchar(max) NULL,
    [HtmlData] nvarchar(max) NULL,
    [ChartType] int NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
-- Saves one chart's statistics for one term into [DT_FCDF6J1TrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_FCDF6J1TrendChartData_save]
    @ChartId int,
    @Term int,
    @RecordCount int,
    @AllMaxMiss nvarchar(max),
    @AllTimes nvarchar(max),
    @AllAvgMiss nvarchar(max),
    @LastMiss nvarchar(max),
    @LocalMiss nvarchar(max),
    @HtmlData nvarchar(max),
    @ChartType int
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [DT_FCDF6J1TrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [DT_FCDF6J1TrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [DT_FCDF6J1TrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [DT_FCDF6J1TrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_FCDF6J1TrendChartData_list_select]
    @ChartId int,
    @ChartType int,
    @Record int,
    @startQi int,
    @endQi int,
    @Year int
AS
BEGIN
    SET NOCOUNT ON
    IF @Year > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [DT_FCDF6J1TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [DT_FCDF6J1TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [DT_FCDF6J1TrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [DT_FCHB22X5TrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_FCHB22X5TrendChartData_save]
    @ChartId int,
    @Term int,
    @RecordCount int,
    @AllMaxMiss nvarchar(max),
    @AllTimes nvarchar(max),
    @AllAvgMiss nvarchar(max),
    @LastMiss nvarchar(max),
    @LocalMiss nvarchar(max),
    @HtmlData nvarchar(max),
    @ChartType int
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [DT_FCHB22X5TrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [DT_FCHB22X5TrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [DT_FCHB22X5TrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [DT_FCHB22X5TrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_FCHB22X5TrendChartData_list_select]
    @ChartId int,
    @ChartType int,
    @Record int,
    @startQi int,
    @endQi int,
    @Year int
AS
BEGIN
    SET NOCOUNT ON
    IF @Year > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [DT_FCHB22X5TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [DT_FCHB22X5TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [DT_FCHB22X5TrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [DT_FCHB30X5TrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_FCHB30X5TrendChartData_save]
    @ChartId int,
    @Term int,
    @RecordCount int,
    @AllMaxMiss nvarchar(max),
    @AllTimes nvarchar(max),
    @AllAvgMiss nvarchar(max),
    @LastMiss nvarchar(max),
    @LocalMiss nvarchar(max),
    @HtmlData nvarchar(max),
    @ChartType int
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [DT_FCHB30X5TrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [DT_FCHB30X5TrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [DT_FCHB30X5TrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [DT_FCHB30X5TrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_FCHB30X5TrendChartData_list_select]
    @ChartId int,
    @ChartType int,
    @Record int,
    @startQi int,
    @endQi int,
    @Year int
AS
BEGIN
    SET NOCOUNT ON
    IF @Year > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [DT_FCHB30X5TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [DT_FCHB30X5TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [DT_FCHB30X5TrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [DT_FCHD11X5TrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_FCHD11X5TrendChartData_save]
    @ChartId int,
    @Term int,
    @RecordCount int,
    @AllMaxMiss nvarchar(max),
    @AllTimes nvarchar(max),
    @AllAvgMiss nvarchar(max),
    @LastMiss nvarchar(max),
    @LocalMiss nvarchar(max),
    @HtmlData nvarchar(max),
    @ChartType int
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [DT_FCHD11X5TrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [DT_FCHD11X5TrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [DT_FCHD11X5TrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [DT_FCHD11X5TrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_FCHD11X5TrendChartData_list_select]
    @ChartId int,
    @ChartType int,
    @Record int,
    @startQi int,
    @endQi int,
    @Year int
AS
BEGIN
    SET NOCOUNT ON
    IF @Year > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [DT_FCHD11X5TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [DT_FCHD11X5TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [DT_FCHD11X5TrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [DT_FCHN22X5TrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_FCHN22X5TrendChartData_save]
    @ChartId int,
    @Term int,
    @RecordCount int,
    @AllMaxMiss nvarchar(max),
    @AllTimes nvarchar(max),
    @AllAvgMiss nvarchar(max),
    @LastMiss nvarchar(max),
    @LocalMiss nvarchar(max),
    @HtmlData nvarchar(max),
    @ChartType int
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [DT_FCHN22X5TrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [DT_FCHN22X5TrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [DT_FCHN22X5TrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [DT_FCHN22X5TrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_FCHN22X5TrendChartData_list_select]
    @ChartId int,
    @ChartType int,
    @Record int,
    @startQi int,
    @endQi int,
    @Year int
AS
BEGIN
    SET NOCOUNT ON
    IF @Year > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [DT_FCHN22X5TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [DT_FCHN22X5TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [DT_FCHN22X5TrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [DT_FCNY36X7TrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_FCNY36X7TrendChartData_save]
    @ChartId int,
    @Term int,
    @RecordCount int,
    @AllMaxMiss nvarchar(max),
    @AllTimes nvarchar(max),
    @AllAvgMiss nvarchar(max),
    @LastMiss nvarchar(max),
    @LocalMiss nvarchar(max),
    @HtmlData nvarchar(max),
    @ChartType int
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [DT_FCNY36X7TrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [DT_FCNY36X7TrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [DT_FCNY36X7TrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [DT_FCNY36X7TrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_FCNY36X7TrendChartData_list_select]
    @ChartId int,
    @ChartType int,
    @Record int,
    @startQi int,
    @endQi int,
    @Year int
AS
BEGIN
    SET NOCOUNT ON
    IF @Year > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [DT_FCNY36X7TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [DT_FCNY36X7TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [DT_FCNY36X7TrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [DT_FCQLCTrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_FCQLCTrendChartData_save]
    @ChartId int,
    @Term int,
    @RecordCount int,
    @AllMaxMiss nvarchar(max),
    @AllTimes nvarchar(max),
    @AllAvgMiss nvarchar(max),
    @LastMiss nvarchar(max),
    @LocalMiss nvarchar(max),
    @HtmlData nvarchar(max),
    @ChartType int
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [DT_FCQLCTrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [DT_FCQLCTrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [DT_FCQLCTrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [DT_FCQLCTrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_FCQLCTrendChartData_list_select]
    @ChartId int,
    @ChartType int,
    @Record int,
    @startQi int,
    @endQi int,
    @Year int
AS
BEGIN
    SET NOCOUNT ON
    IF @Year > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [DT_FCQLCTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [DT_FCQLCTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [DT_FCQLCTrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [DT_FCSSQTrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_FCSSQTrendChartData_save]
    @ChartId int,
    @Term int,
    @RecordCount int,
    @AllMaxMiss nvarchar(max),
    @AllTimes nvarchar(max),
    @AllAvgMiss nvarchar(max),
    @LastMiss nvarchar(max),
    @LocalMiss nvarchar(max),
    @HtmlData nvarchar(max),
    @ChartType int
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [DT_FCSSQTrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [DT_FCSSQTrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [DT_FCSSQTrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [DT_FCSSQTrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_FCSSQTrendChartData_list_select]
    @ChartId int,
    @ChartType int,
    @Record int,
    @startQi int,
    @endQi int,
    @Year int
AS
BEGIN
    SET NOCOUNT ON
    IF @Year > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [DT_FCSSQTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [DT_FCSSQTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [DT_FCSSQTrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [DT_FCXJ35X7TrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_FCXJ35X7TrendChartData_save]
    @ChartId int,
    @Term int,
    @RecordCount int,
    @AllMaxMiss nvarchar(max),
    @AllTimes nvarchar(max),
    @AllAvgMiss nvarchar(max),
    @LastMiss nvarchar(max),
    @LocalMiss nvarchar(max),
    @HtmlData nvarchar(max),
    @ChartType int
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [DT_FCXJ35X7TrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [DT_FCXJ35X7TrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [DT_FCXJ35X7TrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [DT_FCXJ35X7TrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_FCXJ35X7TrendChartData_list_select]
    @ChartId int,
    @ChartType int,
    @Record int,
    @startQi int,
    @endQi int,
    @Year int
AS
BEGIN
    SET NOCOUNT ON
    IF @Year > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [DT_FCXJ35X7TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [DT_FCXJ35X7TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [DT_FCXJ35X7TrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [DT_HC1TrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_HC1TrendChartData_save]
    @ChartId int,
    @Term int,
    @RecordCount int,
    @AllMaxMiss nvarchar(max),
    @AllTimes nvarchar(max),
    @AllAvgMiss nvarchar(max),
    @LastMiss nvarchar(max),
    @LocalMiss nvarchar(max),
    @HtmlData nvarchar(max),
    @ChartType int
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [DT_HC1TrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [DT_HC1TrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [DT_HC1TrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [DT_HC1TrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_HC1TrendChartData_list_select]
    @ChartId int,
    @ChartType int,
    @Record int,
    @startQi int,
    @endQi int,
    @Year int
AS
BEGIN
    SET NOCOUNT ON
    IF @Year > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [DT_HC1TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [DT_HC1TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [DT_HC1TrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [DT_TCDLTTrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_TCDLTTrendChartData_save]
    @ChartId int,
    @Term int,
    @RecordCount int,
    @AllMaxMiss nvarchar(max),
    @AllTimes nvarchar(max),
    @AllAvgMiss nvarchar(max),
    @LastMiss nvarchar(max),
    @LocalMiss nvarchar(max),
    @HtmlData nvarchar(max),
    @ChartType int
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [DT_TCDLTTrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [DT_TCDLTTrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [DT_TCDLTTrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [DT_TCDLTTrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_TCDLTTrendChartData_list_select]
    @ChartId int,
    @ChartType int,
    @Record int,
    @startQi int,
    @endQi int,
    @Year int
AS
BEGIN
    SET NOCOUNT ON
    IF @Year > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [DT_TCDLTTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [DT_TCDLTTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [DT_TCDLTTrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [DT_TCFJ31X7TrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_TCFJ31X7TrendChartData_save]
    @ChartId int,
    @Term int,
    @RecordCount int,
    @AllMaxMiss nvarchar(max),
    @AllTimes nvarchar(max),
    @AllAvgMiss nvarchar(max),
    @LastMiss nvarchar(max),
    @LocalMiss nvarchar(max),
    @HtmlData nvarchar(max),
    @ChartType int
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [DT_TCFJ31X7TrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [DT_TCFJ31X7TrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [DT_TCFJ31X7TrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [DT_TCFJ31X7TrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_TCFJ31X7TrendChartData_list_select]
    @ChartId int,
    @ChartType int,
    @Record int,
    @startQi int,
    @endQi int,
    @Year int
AS
BEGIN
    SET NOCOUNT ON
    IF @Year > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [DT_TCFJ31X7TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [DT_TCFJ31X7TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [DT_TCFJ31X7TrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [DT_TCFJ36X7TrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_TCFJ36X7TrendChartData_save]
    @ChartId int,
    @Term int,
    @RecordCount int,
    @AllMaxMiss nvarchar(max),
    @AllTimes nvarchar(max),
    @AllAvgMiss nvarchar(max),
    @LastMiss nvarchar(max),
    @LocalMiss nvarchar(max),
    @HtmlData nvarchar(max),
    @ChartType int
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [DT_TCFJ36X7TrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [DT_TCFJ36X7TrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [DT_TCFJ36X7TrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [DT_TCFJ36X7TrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_TCFJ36X7TrendChartData_list_select]
    @ChartId int,
    @ChartType int,
    @Record int,
    @startQi int,
    @endQi int,
    @Year int
AS
BEGIN
    SET NOCOUNT ON
    IF @Year > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [DT_TCFJ36X7TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [DT_TCFJ36X7TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [DT_TCFJ36X7TrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [DT_TCJS7WSTrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_TCJS7WSTrendChartData_save]
    @ChartId int,
    @Term int,
    @RecordCount int,
    @AllMaxMiss nvarchar(max),
    @AllTimes nvarchar(max),
    @AllAvgMiss nvarchar(max),
    @LastMiss nvarchar(max),
    @LocalMiss nvarchar(max),
    @HtmlData nvarchar(max),
    @ChartType int
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [DT_TCJS7WSTrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [DT_TCJS7WSTrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [DT_TCJS7WSTrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [DT_TCJS7WSTrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_TCJS7WSTrendChartData_list_select]
    @ChartId int,
    @ChartType int,
    @Record int,
    @startQi int,
    @endQi int,
    @Year int
AS
BEGIN
    SET NOCOUNT ON
    IF @Year > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [DT_TCJS7WSTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [DT_TCJS7WSTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [DT_TCJS7WSTrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [DT_TCP3TrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_TCP3TrendChartData_save]
    @ChartId int,
    @Term int,
    @RecordCount int,
    @AllMaxMiss nvarchar(max),
    @AllTimes nvarchar(max),
    @AllAvgMiss nvarchar(max),
    @LastMiss nvarchar(max),
    @LocalMiss nvarchar(max),
    @HtmlData nvarchar(max),
    @ChartType int
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [DT_TCP3TrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [DT_TCP3TrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [DT_TCP3TrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [DT_TCP3TrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_TCP3TrendChartData_list_select]
    @ChartId int,
    @ChartType int,
    @Record int,
    @startQi int,
    @endQi int,
    @Year int
AS
BEGIN
    SET NOCOUNT ON
    IF @Year > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [DT_TCP3TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [DT_TCP3TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [DT_TCP3TrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [DT_TCQXCTrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_TCQXCTrendChartData_save]
    @ChartId int,
    @Term int,
    @RecordCount int,
    @AllMaxMiss nvarchar(max),
    @AllTimes nvarchar(max),
    @AllAvgMiss nvarchar(max),
    @LastMiss nvarchar(max),
    @LocalMiss nvarchar(max),
    @HtmlData nvarchar(max),
    @ChartType int
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [DT_TCQXCTrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [DT_TCQXCTrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [DT_TCQXCTrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [DT_TCQXCTrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_TCQXCTrendChartData_list_select]
    @ChartId int,
    @ChartType int,
    @Record int,
    @startQi int,
    @endQi int,
    @Year int
AS
BEGIN
    SET NOCOUNT ON
    IF @Year > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [DT_TCQXCTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [DT_TCQXCTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [DT_TCQXCTrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [DT_TCZJ6J1TrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_TCZJ6J1TrendChartData_save]
    @ChartId int,
    @Term int,
    @RecordCount int,
    @AllMaxMiss nvarchar(max),
    @AllTimes nvarchar(max),
    @AllAvgMiss nvarchar(max),
    @LastMiss nvarchar(max),
    @LocalMiss nvarchar(max),
    @HtmlData nvarchar(max),
    @ChartType int
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [DT_TCZJ6J1TrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [DT_TCZJ6J1TrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [DT_TCZJ6J1TrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [DT_TCZJ6J1TrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_TCZJ6J1TrendChartData_list_select]
    @ChartId int,
    @ChartType int,
    @Record int,
    @startQi int,
    @endQi int,
    @Year int
AS
BEGIN
    SET NOCOUNT ON
    IF @Year > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [DT_TCZJ6J1TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [DT_TCZJ6J1TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [DT_TCZJ6J1TrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
