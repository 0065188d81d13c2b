-- Chart configuration: CSS, templates, charts and their items, miss matrices, tools, lotteries
-- and their servers.
CREATE TABLE [dbo].[DT_ChartCssConfig] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] nvarchar(50) NULL,
    [FuntionTypeCss] int NOT NULL,
    [ParentId] int NOT NULL,
    [startNum] int NOT NULL,
    [endNum] int NOT NULL,
    [MissCssName] nvarchar(50) NULL,
    [NumberCssName] nvarchar(50) NULL,
    [LineColor] nvarchar(50) NULL,
    [DataAnalysisCssName] nvarchar(50) NULL,
    [DataAnalysisImgName] nvarchar(50) NULL,
    [Extend1] nvarchar(50) NULL,
    [Extend2] nvarchar(50) NULL,
    [Extend3] nvarchar(50) NULL,
    [Extend4] nvarchar(50) NULL,
    [Extend5] nvarchar(50) NULL,
    [Descript] nvarchar(500) NULL
)
GO
CREATE TABLE [dbo].[DT_Template] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] nvarchar(20) NULL,
    [FilePath] nvarchar(100) NULL,
    [TemplateType] int NOT NULL,
    [MethodType] int NOT NULL,
    [Descript] nvarchar(500) NULL,
    [UpdateDate] datetime NOT NULL DEFAULT (getdate()),
    [CreateDate] datetime NOT NULL DEFAULT (getdate())
)
GO
CREATE TABLE [dbo].[DT_TemplateType] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] nvarchar(50) NULL
)
GO
CREATE TABLE [dbo].[DT_TrendChart] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] nvarchar(20) NULL,
    [Cid] int NOT NULL,
    [Tid] int NOT NULL,
    [Status] int NOT NULL,
    [OrderBy] int NOT NULL,
    [Url] nvarchar(200) NULL,
    [Type] int NOT NULL,
    [hTitle] nvarchar(500) NULL,
    [hKeywords] nvarchar(500) NULL,
    [hDescription] nvarchar(500) NULL,
    [Direction] int NOT NULL,
    [TemplateId] int NOT NULL
)
GO
CREATE TABLE [dbo].[DT_TrendSmart] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [StartId] int NOT NULL,
    [EndId] int NOT NULL,
    [Hits] int NOT NULL
)
GO
CREATE TABLE [dbo].[DT_TrendChartItem] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ChartId] int NOT NULL,
    [ChartType] int NOT NULL,
    [ClassName] int NOT NULL,
    [ChartItemName] nvarchar(20) NULL,
    [Cycle] int NOT NULL,
    [ItemMinValue] int NOT NULL,
    [ItemMaxValue] int NOT NULL,
    [SplitNumberOfDX] int NOT NULL,
    [ItemCount] int NOT NULL,
    [ItemString] nvarchar(500) NULL,
    [IndexStart] int NOT NULL,
    [IndexEnd] int NOT NULL,
    [DrawLine] bit NOT NULL,
    [FuntionType] int NOT NULL,
    [ChartCssId] int NOT NULL,
    [OrderBy] int NOT NULL
)
GO
CREATE TABLE [dbo].[DT_TrendType] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] nvarchar(50) NULL,
    [Path] nvarchar(200) NULL
)
GO
CREATE TABLE [dbo].[DT_TrendMissItem] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ChartId] int NOT NULL,
    [Cycle] int NOT NULL,
    [ItemCycle] nvarchar(1000) NULL,
    [ItemMinValue] int NOT NULL,
    [ItemMaxValue] int NOT NULL,
    [ItemCount] int NOT NULL,
    [ItemString] nvarchar(1000) NULL,
    [SplitNumberOfDX] int NOT NULL,
    [IndexStart] int NOT NULL,
    [IndexEnd] int NOT NULL,
    [FuntionType] int NOT NULL,
    [ClassName] int NOT NULL,
    [Term] int NULL
)
GO
CREATE TABLE [dbo].[DT_TrendMissData] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ChartId] int NOT NULL,
    [Term] int NOT NULL,
    [ItemValue] nvarchar(40) NULL,
    [ItemSelect] bit NOT NULL,
    [OrderBy] int NOT NULL,
    [RecordCount] int NOT NULL,
    [Times] int NOT NULL,
    [TimesTheory] int NOT NULL,
    [Cycle] float NOT NULL,
    [MaxMiss] int NOT NULL,
    [AvgMiss] float NOT NULL,
    [LastMiss] int NOT NULL,
    [LocalMiss] int NOT NULL,
    [LastMaxMiss] int NOT NULL,
    [ContinuousTimes] int NOT NULL,
    [ContinuousLocalTimes] int NOT NULL,
    [ContinuousMaxTimes] int NOT NULL,
    [ContinuousLocalMiss] int NOT NULL,
    [ContinuousMaxMiss] int NOT NULL,
    [ContinuousLocalProbability] float NOT NULL,
    [ContinuousProbability] float NOT NULL,
    [Probability] float NOT NULL,
    [AppearingProbability] float NOT NULL,
    [InvestmentValue] float NOT NULL,
    [CoveringProbability] float NOT NULL
)
GO
CREATE TABLE [dbo].[DT_TrendTool] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ToolName] nvarchar(50) NULL,
    [Title] nvarchar(100) NULL,
    [Remark] nvarchar(500) NULL,
    [PageID] int NOT NULL,
    [ParentID] int NOT NULL,
    [ItemValue] nvarchar(500) NULL,
    [FilterCodeType] int NOT NULL,
    [ItemCount] int NOT NULL,
    [IndexStart] int NOT NULL,
    [IndexEnd] int NOT NULL,
    [TemplateHTML] nvarchar(max) NULL,
    [HTML] nvarchar(max) NULL,
    [Status] int NOT NULL,
    [FilterFunEnum] int NOT NULL,
    [IsSaveData] bit NOT NULL,
    [CreateTime] datetime NOT NULL DEFAULT (getdate()),
    [LastUpdate] datetime NOT NULL DEFAULT (getdate()),
    [ToolOrder] int NOT NULL
)
GO
CREATE TABLE [dbo].[DT_Lottery] (
    [Cid] int NOT NULL,
    [Name] nvarchar(20) NULL,
    [Term] nvarchar(20) NULL,
    [Aid] int NOT NULL,
    [Frequency] bit NOT NULL,
    [Status] bit NOT NULL,
    [OrderBy] int NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
CREATE TABLE [dbo].[DT_LotteryServer] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Cid] int NOT NULL,
    [Sid] int NOT NULL
)
GO
-- Saves a CSS entry: updates the entry of the same Id, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_DT_ChartCssConfig_save]
    @Id int,
    @Name nvarchar(50),
    @FuntionTypeCss int,
    @ParentId int,
    @startNum int,
    @endNum int,
    @MissCssName nvarchar(50),
    @NumberCssName nvarchar(50),
    @DataAnalysisCssName nvarchar(50),
    @DataAnalysisImgName nvarchar(50),
    @LineColor nvarchar(50),
    @Extend1 nvarchar(50),
    @Extend2 nvarchar(50),
    @Extend3 nvarchar(50),
    @Extend4 nvarchar(50),
    @Extend5 nvarchar(50),
    @Descript nvarchar(500)
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [DT_ChartCssConfig] WHERE [Id] = @Id)
    BEGIN
        UPDATE [DT_ChartCssConfig] SET [Name] = @Name, [FuntionTypeCss] = @FuntionTypeCss, [ParentId] = @ParentId,
            [startNum] = @startNum, [endNum] = @endNum, [MissCssName] = @MissCssName, [NumberCssName] = @NumberCssName,
            [DataAnalysisCssName] = @DataAnalysisCssName, [DataAnalysisImgName] = @DataAnalysisImgName, [LineColor] = @LineColor,
            [Extend1] = @Extend1, [Extend2] = @Extend2, [Extend3] = @Extend3, [Extend4] = @Extend4, [Extend5] = @Extend5,
            [Descript] = @Descript
        WHERE [Id] = @Id
    END
    ELSE
    BEGIN
        INSERT INTO [DT_ChartCssConfig] ([Name], [FuntionTypeCss], [ParentId], [startNum], [endNum], [MissCssName], [NumberCssName],
            [DataAnalysisCssName], [DataAnalysisImgName], [LineColor], [Extend1], [Extend2], [Extend3], [Extend4], [Extend5], [Descript])
        VALUES (@Name, @FuntionTypeCss, @ParentId, @startNum, @endNum, @MissCssName, @NumberCssName,
            @DataAnalysisCssName, @DataAnalysisImgName, @LineColor, @Extend1, @Extend2, @Extend3, @Extend4, @Extend5, @Descript)
    END
    SELECT 1
END
GO
-- Saves a template type: updates the type of the same Id, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_DT_TemplateType_save]
    @Id int,
    @Name nvarchar(50)
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [DT_TemplateType] WHERE [Id] = @Id)
    BEGIN
        UPDATE [DT_TemplateType] SET [Name] = @Name WHERE [Id] = @Id
    END
    ELSE
    BEGIN
        INSERT INTO [DT_TemplateType] ([Name]) VALUES (@Name)
    END
    SELECT 1
END
GO
-- Counts a visit from chart @startid to chart @endid: adds one hit to the pair, or adds the pair
-- with one hit.
CREATE PROCEDURE [dbo].[usp_TrendSmart_update]
    @startid int,
    @endid int
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [DT_TrendSmart] WHERE [StartId] = @startid AND [EndId] = @endid)
    BEGIN
        UPDATE [DT_TrendSmart] SET [Hits] = [Hits] + 1 WHERE [StartId] = @startid AND [EndId] = @endid
    END
    ELSE
    BEGIN
        INSERT INTO [DT_TrendSmart] ([StartId], [EndId], [Hits]) VALUES (@startid, @endid, 1)
    END
END
GO
-- Adds a chart item. Returns 1.
CREATE PROCEDURE [dbo].[usp_TrendChartItem_save]
    @ChartId int,
    @ChartType int,
    @ClassName int,
    @ChartItemName nvarchar(20),
    @Cycle int,
    @ItemMinValue int,
    @ItemMaxValue int,
    @SplitNumberOfDX int,
    @ItemCount int,
    @ItemString nvarchar(500),
    @IndexStart int,
    @IndexEnd int,
    @DrawLine bit,
    @FuntionType int,
    @ChartCssId int,
    @OrderBy int
AS
BEGIN
    SET NOCOUNT ON
    INSERT INTO [DT_TrendChartItem] ([ChartId], [ChartType], [ClassName], [ChartItemName], [Cycle], [ItemMinValue], [ItemMaxValue],
        [SplitNumberOfDX], [ItemCount], [ItemString], [IndexStart], [IndexEnd], [DrawLine], [FuntionType], [ChartCssId], [OrderBy])
    VALUES (@ChartId, @ChartType, @ClassName, @ChartItemName, @Cycle, @ItemMinValue, @ItemMaxValue,
        @SplitNumberOfDX, @ItemCount, @ItemString, @IndexStart, @IndexEnd, @DrawLine, @FuntionType, @ChartCssId, @OrderBy)
    SELECT 1
END
GO
-- Updates the chart item of @Id. Returns the count of rows updated.
CREATE PROCEDURE [dbo].[usp_TrendChartItem_update]
    @ChartId int,
    @ChartType int,
    @ClassName int,
    @ChartItemName nvarchar(20),
    @Cycle int,
    @ItemMinValue int,
    @ItemMaxValue int,
    @SplitNumberOfDX int,
    @ItemCount int,
    @ItemString nvarchar(500),
    @IndexStart int,
    @IndexEnd int,
    @DrawLine bit,
    @FuntionType int,
    @ChartCssId int,
    @OrderBy int,
    @Id int
AS
BEGIN
    SET NOCOUNT ON
    UPDATE [DT_TrendChartItem] SET [ChartId] = @ChartId, [ChartType] = @ChartType, [ClassName] = @ClassName,
        [ChartItemName] = @ChartItemName, [Cycle] = @Cycle, [ItemMinValue] = @ItemMinValue, [ItemMaxValue] = @ItemMaxValue,
        [SplitNumberOfDX] = @SplitNumberOfDX, [ItemCount] = @ItemCount, [ItemString] = @ItemString, [IndexStart] = @IndexStart,
        [IndexEnd] = @IndexEnd, [DrawLine] = @DrawLine, [FuntionType] = @FuntionType, [ChartCssId] = @ChartCssId, [OrderBy] = @OrderBy
    WHERE [Id] = @Id
    SELECT @@ROWCOUNT
END
GO
-- Saves the miss-matrix item of a chart: updates the item of the same chart, or adds it.
-- Returns 1.
CREATE PROCEDURE [dbo].[usp_TrendMissItem_save]
    @ChartId int,
    @Cycle int,
    @ItemCycle nvarchar(1000),
    @ItemMinValue int,
    @ItemMaxValue int,
    @ItemCount int,
    @ItemString nvarchar(1000),
    @SplitNumberOfDX int,
    @IndexStart int,
    @IndexEnd int,
    @FuntionType int,
    @ClassName int
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [DT_TrendMissItem] WHERE [ChartId] = @ChartId)
    BEGIN
        UPDATE [DT_TrendMissItem] SET [Cycle] = @Cycle, [ItemCycle] = @ItemCycle, [ItemMinValue] = @ItemMinValue,
            [ItemMaxValue] = @ItemMaxValue, [ItemCount] = @ItemCount, [ItemString] = @ItemString, [SplitNumberOfDX] = @SplitNumberOfDX,
            [IndexStart] = @IndexStart, [IndexEnd] = @IndexEnd, [FuntionType] = @FuntionType, [ClassName] = @ClassName
        WHERE [ChartId] = @ChartId
    END
    ELSE
    BEGIN
        INSERT INTO [DT_TrendMissItem] ([ChartId], [Cycle], [ItemCycle], [ItemMinValue], [ItemMaxValue], [ItemCount], [ItemString],
            [SplitNumberOfDX], [IndexStart], [IndexEnd], [FuntionType], [ClassName])
        VALUES (@ChartId, @Cycle, @ItemCycle, @ItemMinValue, @ItemMaxValue, @ItemCount, @ItemString,
            @SplitNumberOfDX, @IndexStart, @IndexEnd, @FuntionType, @ClassName)
    END
    SELECT 1
END
GO
-- Updates the miss-matrix item of @Id. Returns the count of rows updated.
CREATE PROCEDURE [dbo].[usp_TrendMissItem_update]
    @ChartId int,
    @Cycle int,
    @ItemCycle nvarchar(1000),
    @ItemMinValue int,
    @ItemMaxValue int,
    @ItemCount int,
    @ItemString nvarchar(1000),
    @SplitNumberOfDX int,
    @IndexStart int,
    @IndexEnd int,
    @FuntionType int,
    @ClassName int,
    @Id int
AS
BEGIN
    SET NOCOUNT ON
    UPDATE [DT_TrendMissItem] SET [ChartId] = @ChartId, [Cycle] = @Cycle, [ItemCycle] = @ItemCycle, [ItemMinValue] = @ItemMinValue,
        [ItemMaxValue] = @ItemMaxValue, [ItemCount] = @ItemCount, [ItemString] = @ItemString, [SplitNumberOfDX] = @SplitNumberOfDX,
        [IndexStart] = @IndexStart, [IndexEnd] = @IndexEnd, [FuntionType] = @FuntionType, [ClassName] = @ClassName
    WHERE [Id] = @Id
    SELECT @@ROWCOUNT
END
GO
-- Saves the statistics of one item value of a chart at one term (a row of BatchSave's data
-- adapter): updates the row of the same chart, term and item value, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_TrendMissData_save]
    @ChartId int,
    @Term int,
    @ItemValue nvarchar(40),
    @ItemSelect bit,
    @OrderBy int,
    @RecordCount int,
    @Times int,
    @TimesTheory int,
    @Cycle float,
    @MaxMiss int,
    @AvgMiss float,
    @LastMiss int,
    @LocalMiss int,
    @LastMaxMiss int,
    @ContinuousTimes int,
    @ContinuousLocalTimes int,
    @ContinuousMaxTimes int,
    @ContinuousLocalMiss int,
    @ContinuousMaxMiss int,
    @ContinuousLocalProbability float,
    @ContinuousProbability float,
    @Probability float,
    @AppearingProbability float,
    @InvestmentValue float,
    @CoveringProbability float
AS
BEGIN
    IF EXISTS (SELECT 1 FROM [DT_TrendMissData] WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ItemValue] = @ItemValue)
    BEGIN
        UPDATE [DT_TrendMissData] SET [ItemSelect] = @ItemSelect, [OrderBy] = @OrderBy, [RecordCount] = @RecordCount, [Times] = @Times,
            [TimesTheory] = @TimesTheory, [Cycle] = @Cycle, [MaxMiss] = @MaxMiss, [AvgMiss] = @AvgMiss, [LastMiss] = @LastMiss,
            [LocalMiss] = @LocalMiss, [LastMaxMiss] = @LastMaxMiss, [ContinuousTimes] = @ContinuousTimes,
            [ContinuousLocalTimes] = @ContinuousLocalTimes, [ContinuousMaxTimes] = @ContinuousMaxTimes,
            [ContinuousLocalMiss] = @ContinuousLocalMiss, [ContinuousMaxMiss] = @ContinuousMaxMiss,
            [ContinuousLocalProbability] = @ContinuousLocalProbability, [ContinuousProbability] = @ContinuousProbability,
            [Probability] = @Probability, [AppearingProbability] = @AppearingProbability, [InvestmentValue] = @InvestmentValue,
            [CoveringProbability] = @CoveringProbability
        WHERE [ChartId] = @ChartId AND [Term] = @Term AND [ItemValue] = @ItemValue
    END
    ELSE
    BEGIN
        INSERT INTO [DT_TrendMissData] ([ChartId], [Term], [ItemValue], [ItemSelect], [OrderBy], [RecordCount], [Times], [TimesTheory],
            [Cycle], [MaxMiss], [AvgMiss], [LastMiss], [LocalMiss], [LastMaxMiss], [ContinuousTimes], [ContinuousLocalTimes],
            [ContinuousMaxTimes], [ContinuousLocalMiss], [ContinuousMaxMiss], [ContinuousLocalProbability], [ContinuousProbability],
            [Probability], [AppearingProbability], [InvestmentValue], [CoveringProbability])
        VALUES (@ChartId, @Term, @ItemValue, @ItemSelect, @OrderBy, @RecordCount, @Times, @TimesTheory,
            @Cycle, @MaxMiss, @AvgMiss, @LastMiss, @LocalMiss, @LastMaxMiss, @ContinuousTimes, @ContinuousLocalTimes,
            @ContinuousMaxTimes, @ContinuousLocalMiss, @ContinuousMaxMiss, @ContinuousLocalProbability, @ContinuousProbability,
            @Probability, @AppearingProbability, @InvestmentValue, @CoveringProbability)
    END
    SELECT 1
END
GO
-- Saves a trend tool: updates the tool of the same ID (and its LastUpdate), or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_TrendTool_Save]
    @ID int,
    @ToolName nvarchar(50),
    @Title nvarchar(100),
    @Remark nvarchar(500),
    @PageID int,
    @ParentID int,
    @ItemValue nvarchar(500),
    @FilterCodeType int,
    @ItemCount int,
    @IndexStart int,
    @IndexEnd int,
    @TemplateHTML nvarchar(max),
    @HTML nvarchar(max),
    @STATUS int,
    @FilterFunEnum int,
    @IsSaveData bit,
    @ToolOrder int
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [DT_TrendTool] WHERE [Id] = @ID)
    BEGIN
        UPDATE [DT_TrendTool] SET [ToolName] = @ToolName, [Title] = @Title, [Remark] = @Remark, [PageID] = @PageID,
            [ParentID] = @ParentID, [ItemValue] = @ItemValue, [FilterCodeType] = @FilterCodeType, [ItemCount] = @ItemCount,
            [IndexStart] = @IndexStart, [IndexEnd] = @IndexEnd, [TemplateHTML] = @TemplateHTML, [HTML] = @HTML, [Status] = @STATUS,
            [FilterFunEnum] = @FilterFunEnum, [IsSaveData] = @IsSaveData, [ToolOrder] = @ToolOrder, [LastUpdate] = GETDATE()
        WHERE [Id] = @ID
    END
    ELSE
    BEGIN
        INSERT INTO [DT_TrendTool] ([ToolName], [Title], [Remark], [PageID], [ParentID], [ItemValue], [FilterCodeType], [ItemCount],
            [IndexStart], [IndexEnd], [TemplateHTML], [HTML], [Status], [FilterFunEnum], [IsSaveData], [ToolOrder])
        VALUES (@ToolName, @Title, @Remark, @PageID, @ParentID, @ItemValue, @FilterCodeType, @ItemCount,
            @IndexStart, @IndexEnd, @TemplateHTML, @HTML, @STATUS, @FilterFunEnum, @IsSaveData, @ToolOrder)
    END
    SELECT 1
END
GO
-- Deletes a trend tool by Id. Returns the count of rows deleted.
CREATE PROCEDURE [dbo].[usp_TrendTool_del]
    @Id int
AS
BEGIN
    SET NOCOUNT ON
    DELETE FROM [DT_TrendTool] WHERE [Id] = @Id
    SELECT @@ROWCOUNT
END
GO
-- The trend tool of @ID.
CREATE PROCEDURE [dbo].[usp_TrendTool_Select]
    @ID int
AS
BEGIN
    SET NOCOUNT ON
    SELECT [Id], [ToolName], [Title], [Remark], [PageID], [ParentID], [ItemValue], [FilterCodeType], [ItemCount], [IndexStart],
        [IndexEnd], [TemplateHTML], [HTML], [Status], [FilterFunEnum], [IsSaveData], [CreateTime], [LastUpdate], [ToolOrder]
    FROM [DT_TrendTool] WHERE [Id] = @ID
END
GO
-- Trend tools in ToolOrder: every one, or those of the filters given (an Id or PageID above 0,
-- a ParentID or Status of 0 or more).
CREATE PROCEDURE [dbo].[usp_TrendTool_List_Select]
    @Id int = 0,
    @PageID int = 0,
    @ParentID int = -1,
    @Status int = -1
AS
BEGIN
    SET NOCOUNT ON
    SELECT [Id], [ToolName], [Title], [Remark], [PageID], [ParentID], [ItemValue], [FilterCodeType], [ItemCount], [IndexStart],
        [IndexEnd], [TemplateHTML], [HTML], [Status], [FilterFunEnum], [IsSaveData], [CreateTime], [LastUpdate], [ToolOrder]
    FROM [DT_TrendTool]
    WHERE (@Id <= 0 OR [Id] = @Id) AND (@PageID <= 0 OR [PageID] = @PageID)
        AND (@ParentID < 0 OR [ParentID] = @ParentID) AND (@Status < 0 OR [Status] = @Status)
    ORDER BY [ToolOrder] ASC
END
GO
-- The child tools of the tool @Id, in ToolOrder.
CREATE PROCEDURE [dbo].[usp_TrendTool_ChildList_Select]
    @Id int
AS
BEGIN
    SET NOCOUNT ON
    SELECT [Id], [ToolName], [Title], [Remark], [PageID], [ParentID], [ItemValue], [FilterCodeType], [ItemCount], [IndexStart],
        [IndexEnd], [TemplateHTML], [HTML], [Status], [FilterFunEnum], [IsSaveData], [CreateTime], [LastUpdate], [ToolOrder]
    FROM [DT_TrendTool] WHERE [ParentID] = @Id
    ORDER BY [ToolOrder] ASC
END
GO
-- Saves a lottery: updates the lottery of the same Cid, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_Lottery_save]
    @Term nvarchar(20),
    @Cid int,
    @Name nvarchar(20),
    @Aid int,
    @Frequency bit,
    @Status bit,
    @OrderBy int
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [DT_Lottery] WHERE [Cid] = @Cid)
    BEGIN
        UPDATE [DT_Lottery] SET [Term] = @Term, [Name] = @Name, [Aid] = @Aid, [Frequency] = @Frequency, [Status] = @Status,
            [OrderBy] = @OrderBy
        WHERE [Cid] = @Cid
    END
    ELSE
    BEGIN
        INSERT INTO [DT_Lottery] ([Cid], [Name], [Term], [Aid], [Frequency], [Status], [OrderBy])
        VALUES (@Cid, @Name, @Term, @Aid, @Frequency, @Status, @OrderBy)
    END
    SELECT 1
END
GO
-- Deletes a lottery by Cid. Returns the count of rows deleted.
CREATE PROCEDURE [dbo].[usp_Lottery_Delete]
    @Cid int
AS
BEGIN
    SET NOCOUNT ON
    DELETE FROM [DT_Lottery] WHERE [Cid] = @Cid
    SELECT @@ROWCOUNT
END
GO
-- Saves a lottery's server: updates the assignment of the same Id, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[usp_LotteryServer_save]
    @Id int,
    @Cid int,
    @Sid int
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [DT_LotteryServer] WHERE [Id] = @Id)
    BEGIN
        UPDATE [DT_LotteryServer] SET [Cid] = @Cid, [Sid] = @Sid WHERE [Id] = @Id
    END
    ELSE
    BEGIN
        INSERT INTO [DT_LotteryServer] ([Cid], [Sid]) VALUES (@Cid, @Sid)
    END
    SELECT 1
END
GO
