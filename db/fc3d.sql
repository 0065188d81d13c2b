-- Welfare 3D: the draws and the statistics of their trend charts.
CREATE TABLE [dbo].[DT_FC3D] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Term] int NOT NULL,
    [OpenCode1] int NOT NULL,
    [OpenCode2] int NOT NULL,
    [OpenCode3] int NOT NULL,
    [OpenTime] datetime NOT NULL,
    [ShiJiHao] nvarchar(50) NULL,
    [KaiJiHao] nvarchar(50) NULL,
    [Detail] nvarchar(500) NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
CREATE TABLE [dbo].[DT_FC3DTrendChartData] (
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
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_FC3D_save]
    @Term int,
    @OpenCode1 int,
    @OpenCode2 int,
    @OpenCode3 int,
    @OpenTime datetime,
    @ShiJiHao nvarchar(50),
    @KaiJiHao nvarchar(50),
    @Detail nvarchar(500)
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [DT_FC3D] WHERE [Term] = @Term)
    BEGIN
        UPDATE [DT_FC3D] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2, [OpenCode3] = @OpenCode3,
            [OpenTime] = @OpenTime, [ShiJiHao] = @ShiJiHao, [KaiJiHao] = @KaiJiHao, [Detail] = @Detail
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [DT_FC3D] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenTime], [ShiJiHao], [KaiJiHao], [Detail])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenTime, @ShiJiHao, @KaiJiHao, @Detail)
    END
    SELECT 1
END
GO
-- Deletes a draw by Id. Returns the count of rows deleted.
CREATE PROCEDURE [dbo].[usp_FC3D_Delete]
    @Id int
AS
BEGIN
    SET NOCOUNT ON
    DELETE FROM [DT_FC3D] WHERE [Id] = @Id
    SELECT @@ROWCOUNT
END
GO
-- The latest term drawn.
CREATE PROCEDURE [dbo].[usp_TrendToolGetMaxTermByFC3D]
AS
BEGIN
    SET NOCOUNT ON
    SELECT TOP 1 [Term] FROM [DT_FC3D] ORDER BY [Term] DESC
END
GO
-- Saves one chart's statistics for one term: updates the row of the same chart, term and chart
-- type, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_FC3DTrendChartData_save]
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
    IF EXISTS (SELECT 1 FROM [DT_FC3DTrendChartData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType)
    BEGIN
        UPDATE [DT_FC3DTrendChartData] SET [RecordCount] = @RecordCount, [AllMaxMiss] = @AllMaxMiss, [AllTimes] = @AllTimes,
            [AllAvgMiss] = @AllAvgMiss, [LastMiss] = @LastMiss, [LocalMiss] = @LocalMiss, [HtmlData] = @HtmlData
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ChartType] = @ChartType
    END
    ELSE
    BEGIN
        INSERT INTO [DT_FC3DTrendChartData] ([ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType])
        VALUES (@ChartId, @Term, @RecordCount, @AllMaxMiss, @AllTimes, @AllAvgMiss, @LastMiss, @LocalMiss, @HtmlData, @ChartType)
    END
    SELECT 1
END
GO
-- One chart's statistics, oldest term first: the terms of @Year (Year 2015: 2015000 to 2016000),
-- else those from @startQi to @endQi, else the latest @Record terms.
CREATE PROCEDURE [dbo].[usp_FC3DTrendChartData_list_select]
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
        FROM [DT_FC3DTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @Year * 1000 AND (@Year + 1) * 1000
        ORDER BY [Term] ASC
    ELSE IF @startQi > 0 AND @endQi > 0
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM [DT_FC3DTrendChartData]
        WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType AND [Term] BETWEEN @startQi AND @endQi
        ORDER BY [Term] ASC
    ELSE
        SELECT [Id], [ChartId], [Term], [RecordCount], [AllMaxMiss], [AllTimes], [AllAvgMiss], [LastMiss], [LocalMiss], [HtmlData], [ChartType], [Addtime]
        FROM (SELECT TOP (@Record) * FROM [DT_FC3DTrendChartData]
              WHERE [ChartId] = @ChartId AND [ChartType] = @ChartType ORDER BY [Term] DESC) AS [Latest]
        ORDER BY [Term] ASC
END
GO
