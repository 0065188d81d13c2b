-- The statistics of the trend charts of the high-frequency lotteries (issue 5): K3, happy 10,
-- happy 12 and QYH; one table per lottery, with its save and list procedures.
CREATE TABLE [dbo].[GP_K3_AnHuiTrendChartData] (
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
CREATE TABLE [dbo].[GP_K3_HuBeiTrendChartData] (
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
CREATE TABLE [dbo].[GP_K3_HeBeiTrendChartData] (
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
CREATE TABLE [dbo].[GP_K3_JiLinTrendChartData] (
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
CREATE TABLE [dbo].[GP_K3_JiangSuTrendChartData] (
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
CREATE TABLE [dbo].[GP_K3_NeiMengGuTrendChartData] (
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
CREATE TABLE [dbo].[GP_CQKL10TrendChartData] (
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
CREATE TABLE [dbo].[GP_GDKL10TrendChartData] (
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
CREATE TABLE [dbo].[GP_GXKL10TrendChartData] (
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
CREATE TABLE [dbo].[GP_HNKL10TrendChartData] (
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
CREATE TABLE [dbo].[GP_TJKL10TrendChartData] (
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
CREATE TABLE [dbo].[GP_KL10F_ShanXiTrendChartData] (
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
CREATE TABLE [dbo].[GP_LNKL12TrendChartData] (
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
CREATE TABLE [dbo].[GP_SCKL12TrendChartData] (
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
CREATE TABLE [dbo].[GP_KL12_ZheJiangTrendChartData] (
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
CREATE TABLE [dbo].[GP_SDQYHTrendChartData] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ChartId] int NOT NULL,
    [Term] bigint NOT NULL,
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
-- Saves one chart's statistics for one term into [GP_K3_AnHuiTrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_AHK3TrendChartData_save]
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
    IF EXISTS (SELECT 1 FROM [GP_K3_AnHuiTrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [GP_K3_AnHuiTrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [GP_K3_AnHuiTrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [GP_K3_AnHuiTrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_AHK3TrendChartData_list_select]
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
        FROM [GP_K3_AnHuiTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [GP_K3_AnHuiTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [GP_K3_AnHuiTrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [GP_K3_HuBeiTrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_HBK3TrendChartData_save]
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
    IF EXISTS (SELECT 1 FROM [GP_K3_HuBeiTrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [GP_K3_HuBeiTrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [GP_K3_HuBeiTrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [GP_K3_HuBeiTrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_HBK3TrendChartData_list_select]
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
        FROM [GP_K3_HuBeiTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [GP_K3_HuBeiTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [GP_K3_HuBeiTrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [GP_K3_HeBeiTrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_HeBeiTrendChartData_save]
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
    IF EXISTS (SELECT 1 FROM [GP_K3_HeBeiTrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [GP_K3_HeBeiTrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [GP_K3_HeBeiTrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [GP_K3_HeBeiTrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_HeBeiTrendChartData_list_select]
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
        FROM [GP_K3_HeBeiTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [GP_K3_HeBeiTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [GP_K3_HeBeiTrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [GP_K3_JiLinTrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_JLK3TrendChartData_save]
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
    IF EXISTS (SELECT 1 FROM [GP_K3_JiLinTrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [GP_K3_JiLinTrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [GP_K3_JiLinTrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [GP_K3_JiLinTrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_JLK3TrendChartData_list_select]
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
        FROM [GP_K3_JiLinTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [GP_K3_JiLinTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [GP_K3_JiLinTrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [GP_K3_JiangSuTrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_JSK3TrendChartData_save]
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
    IF EXISTS (SELECT 1 FROM [GP_K3_JiangSuTrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [GP_K3_JiangSuTrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [GP_K3_JiangSuTrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [GP_K3_JiangSuTrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_JSK3TrendChartData_list_select]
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
        FROM [GP_K3_JiangSuTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [GP_K3_JiangSuTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [GP_K3_JiangSuTrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [GP_K3_NeiMengGuTrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_NeiMengGuTrendChartData_save]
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
    IF EXISTS (SELECT 1 FROM [GP_K3_NeiMengGuTrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [GP_K3_NeiMengGuTrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [GP_K3_NeiMengGuTrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [GP_K3_NeiMengGuTrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_NeiMengGuTrendChartData_list_select]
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
        FROM [GP_K3_NeiMengGuTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [GP_K3_NeiMengGuTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [GP_K3_NeiMengGuTrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [GP_CQKL10TrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_CQKL10TrendChartData_save]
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
    IF EXISTS (SELECT 1 FROM [GP_CQKL10TrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [GP_CQKL10TrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [GP_CQKL10TrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [GP_CQKL10TrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_CQKL10TrendChartData_list_select]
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
        FROM [GP_CQKL10TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [GP_CQKL10TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [GP_CQKL10TrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [GP_GDKL10TrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_GDKL10TrendChartData_save]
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
    IF EXISTS (SELECT 1 FROM [GP_GDKL10TrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [GP_GDKL10TrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [GP_GDKL10TrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [GP_GDKL10TrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_GDKL10TrendChartData_list_select]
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
        FROM [GP_GDKL10TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [GP_GDKL10TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [GP_GDKL10TrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [GP_GXKL10TrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_GXKL10TrendChartData_save]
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
    IF EXISTS (SELECT 1 FROM [GP_GXKL10TrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [GP_GXKL10TrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [GP_GXKL10TrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [GP_GXKL10TrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_GXKL10TrendChartData_list_select]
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
        FROM [GP_GXKL10TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [GP_GXKL10TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [GP_GXKL10TrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [GP_HNKL10TrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_HNKL10TrendChartData_save]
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
    IF EXISTS (SELECT 1 FROM [GP_HNKL10TrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [GP_HNKL10TrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [GP_HNKL10TrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [GP_HNKL10TrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_HNKL10TrendChartData_list_select]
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
        FROM [GP_HNKL10TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [GP_HNKL10TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [GP_HNKL10TrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [GP_TJKL10TrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_TJKL10TrendChartData_save]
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
    IF EXISTS (SELECT 1 FROM [GP_TJKL10TrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [GP_TJKL10TrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [GP_TJKL10TrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [GP_TJKL10TrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_TJKL10TrendChartData_list_select]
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
        FROM [GP_TJKL10TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [GP_TJKL10TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [GP_TJKL10TrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [GP_KL10F_ShanXiTrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_ShanXiTrendChartData_save]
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
    IF EXISTS (SELECT 1 FROM [GP_KL10F_ShanXiTrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [GP_KL10F_ShanXiTrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [GP_KL10F_ShanXiTrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [GP_KL10F_ShanXiTrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_ShanXiTrendChartData_list_select]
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
        FROM [GP_KL10F_ShanXiTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [GP_KL10F_ShanXiTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [GP_KL10F_ShanXiTrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [GP_LNKL12TrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_LNKL12TrendChartData_save]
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
    IF EXISTS (SELECT 1 FROM [GP_LNKL12TrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [GP_LNKL12TrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [GP_LNKL12TrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [GP_LNKL12TrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_LNKL12TrendChartData_list_select]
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
        FROM [GP_LNKL12TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [GP_LNKL12TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [GP_LNKL12TrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [GP_SCKL12TrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_SCKL12TrendChartData_save]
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
    IF EXISTS (SELECT 1 FROM [GP_SCKL12TrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [GP_SCKL12TrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [GP_SCKL12TrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [GP_SCKL12TrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_SCKL12TrendChartData_list_select]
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
        FROM [GP_SCKL12TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [GP_SCKL12TrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [GP_SCKL12TrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [GP_KL12_ZheJiangTrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_ZheJiangTrendChartData_save]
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
    IF EXISTS (SELECT 1 FROM [GP_KL12_ZheJiangTrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [GP_KL12_ZheJiangTrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [GP_KL12_ZheJiangTrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [GP_KL12_ZheJiangTrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_ZheJiangTrendChartData_list_select]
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
        FROM [GP_KL12_ZheJiangTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [GP_KL12_ZheJiangTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [GP_KL12_ZheJiangTrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [GP_SDQYHTrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_SDQYHTrendChartData_save]
    @ChartId int,
    @Term bigint,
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
    IF EXISTS (SELECT 1 FROM [GP_SDQYHTrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [GP_SDQYHTrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [GP_SDQYHTrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [GP_SDQYHTrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_SDQYHTrendChartData_list_select]
    @ChartId int,
    @ChartType int,
    @Record int,
    @startQi bigint,
    @endQi bigint,
    @Year int
AS
BEGIN
    SET NOCOUNT ON
    IF @Year > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [GP_SDQYHTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [GP_SDQYHTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [GP_SDQYHTrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
