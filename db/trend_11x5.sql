-- The statistics of the trend charts of the 11-choose-5 lotteries (issue 4): one table per
-- province, with its save and list procedures.
CREATE TABLE [dbo].[GP_11x5_AnHuiTrendChartData] (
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
CREATE TABLE [dbo].[GP_11x5_ChongQingTrendChartData] (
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
CREATE TABLE [dbo].[GP_11x5_GuangDongTrendChartData] (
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
CREATE TABLE [dbo].[GP_11x5_GuiZhouTrendChartData] (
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
CREATE TABLE [dbo].[GP_11x5_HuBeiTrendChartData] (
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
CREATE TABLE [dbo].[GP_11x5_HeiLongJiangTrendChartData] (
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
CREATE TABLE [dbo].[GP_11x5_HeBeiTrendChartData] (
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
CREATE TABLE [dbo].[GP_11x5_JiLinTrendChartData] (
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
CREATE TABLE [dbo].[GP_11x5_JiangSuTrendChartData] (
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
CREATE TABLE [dbo].[GP_11x5_JiangXiTrendChartData] (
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
CREATE TABLE [dbo].[GP_11x5_LiaoNingTrendChartData] (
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
CREATE TABLE [dbo].[GP_11x5_SiChuanTrendChartData] (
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
CREATE TABLE [dbo].[GP_11x5_ShanDongTrendChartData] (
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
CREATE TABLE [dbo].[GP_11x5_ShangHaiTrendChartData] (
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
CREATE TABLE [dbo].[GP_11x5_TianJinTrendChartData] (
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
CREATE TABLE [dbo].[GP_11x5_YunNanTrendChartData] (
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
CREATE TABLE [dbo].[GP_11x5_ZheJiangTrendChartData] (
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
-- Saves one chart's statistics for one term into [GP_11x5_AnHuiTrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_AH11X5TrendChartData_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_AnHuiTrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [GP_11x5_AnHuiTrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_AnHuiTrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [GP_11x5_AnHuiTrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_AH11X5TrendChartData_list_select]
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
        FROM [GP_11x5_AnHuiTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [GP_11x5_AnHuiTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [GP_11x5_AnHuiTrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [GP_11x5_ChongQingTrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_CQ11X5TrendChartData_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_ChongQingTrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [GP_11x5_ChongQingTrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_ChongQingTrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [GP_11x5_ChongQingTrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_CQ11X5TrendChartData_list_select]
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
        FROM [GP_11x5_ChongQingTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [GP_11x5_ChongQingTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [GP_11x5_ChongQingTrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [GP_11x5_GuangDongTrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_GD11X5TrendChartData_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_GuangDongTrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [GP_11x5_GuangDongTrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_GuangDongTrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [GP_11x5_GuangDongTrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_GD11X5TrendChartData_list_select]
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
        FROM [GP_11x5_GuangDongTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [GP_11x5_GuangDongTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [GP_11x5_GuangDongTrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [GP_11x5_GuiZhouTrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_GZ11X5TrendChartData_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_GuiZhouTrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [GP_11x5_GuiZhouTrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_GuiZhouTrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [GP_11x5_GuiZhouTrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_GZ11X5TrendChartData_list_select]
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
        FROM [GP_11x5_GuiZhouTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [GP_11x5_GuiZhouTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [GP_11x5_GuiZhouTrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [GP_11x5_HuBeiTrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_HB11X5TrendChartData_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_HuBeiTrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [GP_11x5_HuBeiTrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_HuBeiTrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [GP_11x5_HuBeiTrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_HB11X5TrendChartData_list_select]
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
        FROM [GP_11x5_HuBeiTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [GP_11x5_HuBeiTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [GP_11x5_HuBeiTrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [GP_11x5_HeiLongJiangTrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_HLJ11X5TrendChartData_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_HeiLongJiangTrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [GP_11x5_HeiLongJiangTrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_HeiLongJiangTrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [GP_11x5_HeiLongJiangTrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_HLJ11X5TrendChartData_list_select]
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
        FROM [GP_11x5_HeiLongJiangTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [GP_11x5_HeiLongJiangTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [GP_11x5_HeiLongJiangTrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [GP_11x5_HeBeiTrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_Heb11X5TrendChartData_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_HeBeiTrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [GP_11x5_HeBeiTrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_HeBeiTrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [GP_11x5_HeBeiTrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_HeB11X5TrendChartData_list_select]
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
        FROM [GP_11x5_HeBeiTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [GP_11x5_HeBeiTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [GP_11x5_HeBeiTrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [GP_11x5_JiLinTrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_JL11X5TrendChartData_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_JiLinTrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [GP_11x5_JiLinTrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_JiLinTrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [GP_11x5_JiLinTrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_JL11X5TrendChartData_list_select]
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
        FROM [GP_11x5_JiLinTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [GP_11x5_JiLinTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [GP_11x5_JiLinTrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [GP_11x5_JiangSuTrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_JS11X5TrendChartData_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_JiangSuTrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [GP_11x5_JiangSuTrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_JiangSuTrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [GP_11x5_JiangSuTrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_JS11X5TrendChartData_list_select]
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
        FROM [GP_11x5_JiangSuTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [GP_11x5_JiangSuTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [GP_11x5_JiangSuTrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [GP_11x5_JiangXiTrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_JX11X5TrendChartData_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_JiangXiTrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [GP_11x5_JiangXiTrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_JiangXiTrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [GP_11x5_JiangXiTrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_JX11X5TrendChartData_list_select]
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
        FROM [GP_11x5_JiangXiTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [GP_11x5_JiangXiTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [GP_11x5_JiangXiTrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [GP_11x5_LiaoNingTrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_LN11X5TrendChartData_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_LiaoNingTrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [GP_11x5_LiaoNingTrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_LiaoNingTrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [GP_11x5_LiaoNingTrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_LN11X5TrendChartData_list_select]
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
        FROM [GP_11x5_LiaoNingTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [GP_11x5_LiaoNingTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [GP_11x5_LiaoNingTrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [GP_11x5_SiChuanTrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_SC11X5TrendChartData_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_SiChuanTrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [GP_11x5_SiChuanTrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_SiChuanTrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [GP_11x5_SiChuanTrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_SC11X5TrendChartData_list_select]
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
        FROM [GP_11x5_SiChuanTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [GP_11x5_SiChuanTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [GP_11x5_SiChuanTrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [GP_11x5_ShanDongTrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_SD11X5TrendChartData_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_ShanDongTrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [GP_11x5_ShanDongTrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_ShanDongTrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [GP_11x5_ShanDongTrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_SD11X5TrendChartData_list_select]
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
        FROM [GP_11x5_ShanDongTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [GP_11x5_ShanDongTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [GP_11x5_ShanDongTrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [GP_11x5_ShangHaiTrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_SH11X5TrendChartData_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_ShangHaiTrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [GP_11x5_ShangHaiTrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_ShangHaiTrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [GP_11x5_ShangHaiTrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_SH11X5TrendChartData_list_select]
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
        FROM [GP_11x5_ShangHaiTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [GP_11x5_ShangHaiTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [GP_11x5_ShangHaiTrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [GP_11x5_TianJinTrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_TJ11X5TrendChartData_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_TianJinTrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [GP_11x5_TianJinTrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_TianJinTrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [GP_11x5_TianJinTrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_TJ11X5TrendChartData_list_select]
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
        FROM [GP_11x5_TianJinTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [GP_11x5_TianJinTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [GP_11x5_TianJinTrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [GP_11x5_YunNanTrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_YN11X5TrendChartData_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_YunNanTrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [GP_11x5_YunNanTrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_YunNanTrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [GP_11x5_YunNanTrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_YN11X5TrendChartData_list_select]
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
        FROM [GP_11x5_YunNanTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [GP_11x5_YunNanTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [GP_11x5_YunNanTrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
-- Saves one chart's statistics for one term into [GP_11x5_ZheJiangTrendChartData]: updates the row of the same
-- chart, term and chart type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_ZJ11X5TrendChartData_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_ZheJiangTrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [GP_11x5_ZheJiangTrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_ZheJiangTrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics from [GP_11x5_ZheJiangTrendChartData], oldest term first: the terms of @Year (Year 2015:
-- 2015000 to 2016000), else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_ZJ11X5TrendChartData_list_select]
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
        FROM [GP_11x5_ZheJiangTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [GP_11x5_ZheJiangTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [GP_11x5_ZheJiangTrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
