-- The other high-frequency draws: SSC ChongQing, JiangXi, XinJiang; KLC ZheJiang; KLPK3 and QYH ShanDong;
-- PK10 BeiJing; SSL ShangHai; KY481 HeNan (YTDJ HeNan and XYSC HuNan).
-- ChongQing time-lottery (SSC): five digits.
CREATE TABLE [dbo].[GP_SSC_ChongQing] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Term] bigint NOT NULL,
    [OpenCode1] int NOT NULL,
    [OpenCode2] int NOT NULL,
    [OpenCode3] int NOT NULL,
    [OpenCode4] int NOT NULL,
    [OpenCode5] int NOT NULL,
    [OpenTime] datetime NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
-- JiangXi time-lottery (SSC): five digits.
CREATE TABLE [dbo].[GP_SSC_JiangXi] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Term] bigint NOT NULL,
    [OpenCode1] int NOT NULL,
    [OpenCode2] int NOT NULL,
    [OpenCode3] int NOT NULL,
    [OpenCode4] int NOT NULL,
    [OpenCode5] int NOT NULL,
    [OpenTime] datetime NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
-- XinJiang time-lottery (SSC): five digits.
CREATE TABLE [dbo].[GP_SSC_XinJiang] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Term] bigint NOT NULL,
    [OpenCode1] int NOT NULL,
    [OpenCode2] int NOT NULL,
    [OpenCode3] int NOT NULL,
    [OpenCode4] int NOT NULL,
    [OpenCode5] int NOT NULL,
    [OpenTime] datetime NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
-- ZheJiang happy lottery (KLCZheJiangManage): five numbers; saved by the class's own SQL.
CREATE TABLE [dbo].[GP_KL12_ZheJiang] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Term] bigint NOT NULL,
    [OpenCode1] int NOT NULL,
    [OpenCode2] int NOT NULL,
    [OpenCode3] int NOT NULL,
    [OpenCode4] int NOT NULL,
    [OpenCode5] int NOT NULL,
    [OpenTime] datetime NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
-- ShanDong happy poker 3: three cards.
CREATE TABLE [dbo].[GP_KLPK3_ShanDong] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Term] bigint NOT NULL,
    [OpenCode1] int NOT NULL,
    [OpenCode2] int NOT NULL,
    [OpenCode3] int NOT NULL,
    [OpenTime] datetime NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
-- BeiJing PK10: the ten cars in finishing order.
CREATE TABLE [dbo].[GP_PK10_BeiJing] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Term] bigint NOT NULL,
    [OpenCode1] int NOT NULL,
    [OpenCode2] int NOT NULL,
    [OpenCode3] int NOT NULL,
    [OpenCode4] int NOT NULL,
    [OpenCode5] int NOT NULL,
    [OpenCode6] int NOT NULL,
    [OpenCode7] int NOT NULL,
    [OpenCode8] int NOT NULL,
    [OpenCode9] int NOT NULL,
    [OpenCode10] int NOT NULL,
    [OpenTime] datetime NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
-- ShanDong QYH: five numbers.
CREATE TABLE [dbo].[GP_QYH_ShanDong] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Term] bigint NOT NULL,
    [OpenCode1] int NOT NULL,
    [OpenCode2] int NOT NULL,
    [OpenCode3] int NOT NULL,
    [OpenCode4] int NOT NULL,
    [OpenCode5] int NOT NULL,
    [OpenTime] datetime NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
-- ShangHai time-lottery (SSL): three digits.
CREATE TABLE [dbo].[GP_SSL_ShangHai] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Term] bigint NOT NULL,
    [OpenCode1] int NOT NULL,
    [OpenCode2] int NOT NULL,
    [OpenCode3] int NOT NULL,
    [OpenTime] datetime NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
-- HeNan KY481: four numbers. YTDJHeNanManage and XYSCHuNanManage both use it; XYSC saves three, leaving OpenCode4 NULL.
CREATE TABLE [dbo].[GP_KY481_HeNan] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Term] bigint NOT NULL,
    [OpenCode1] int NOT NULL,
    [OpenCode2] int NOT NULL,
    [OpenCode3] int NOT NULL,
    [OpenCode4] int NULL,
    [OpenTime] datetime NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_SSC_ChongQing_save]
    @Term bigint,
    @OpenCode1 int,
    @OpenCode2 int,
    @OpenCode3 int,
    @OpenCode4 int,
    @OpenCode5 int,
    @OpenTime datetime,
    @Addtime datetime
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [GP_SSC_ChongQing] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_SSC_ChongQing] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2, [OpenCode3] = @OpenCode3, [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5,
            [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_SSC_ChongQing] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4], [OpenCode5], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_SSC_JiangXi_save]
    @Term bigint,
    @OpenCode1 int,
    @OpenCode2 int,
    @OpenCode3 int,
    @OpenCode4 int,
    @OpenCode5 int,
    @OpenTime datetime,
    @Addtime datetime
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [GP_SSC_JiangXi] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_SSC_JiangXi] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2, [OpenCode3] = @OpenCode3, [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5,
            [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_SSC_JiangXi] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4], [OpenCode5], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_SSC_XinJiang_save]
    @Term bigint,
    @OpenCode1 int,
    @OpenCode2 int,
    @OpenCode3 int,
    @OpenCode4 int,
    @OpenCode5 int,
    @OpenTime datetime,
    @Addtime datetime
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [GP_SSC_XinJiang] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_SSC_XinJiang] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2, [OpenCode3] = @OpenCode3, [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5,
            [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_SSC_XinJiang] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4], [OpenCode5], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_KLPK3_ShanDong_save]
    @Term bigint,
    @OpenCode1 int,
    @OpenCode2 int,
    @OpenCode3 int,
    @OpenTime datetime,
    @Addtime datetime
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [GP_KLPK3_ShanDong] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_KLPK3_ShanDong] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2, [OpenCode3] = @OpenCode3, [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_KLPK3_ShanDong] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_PK10_BeiJing_save]
    @Term bigint,
    @OpenCode1 int,
    @OpenCode2 int,
    @OpenCode3 int,
    @OpenCode4 int,
    @OpenCode5 int,
    @OpenCode6 int,
    @OpenCode7 int,
    @OpenCode8 int,
    @OpenCode9 int,
    @OpenCode10 int,
    @OpenTime datetime,
    @Addtime datetime
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [GP_PK10_BeiJing] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_PK10_BeiJing] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2, [OpenCode3] = @OpenCode3, [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5,
            [OpenCode6] = @OpenCode6, [OpenCode7] = @OpenCode7, [OpenCode8] = @OpenCode8, [OpenCode9] = @OpenCode9, [OpenCode10] = @OpenCode10,
            [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_PK10_BeiJing] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4], [OpenCode5], [OpenCode6], [OpenCode7], [OpenCode8], [OpenCode9], [OpenCode10], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5, @OpenCode6, @OpenCode7, @OpenCode8, @OpenCode9, @OpenCode10, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_QYH_ShanDong_save]
    @Term bigint,
    @OpenCode1 int,
    @OpenCode2 int,
    @OpenCode3 int,
    @OpenCode4 int,
    @OpenCode5 int,
    @OpenTime datetime,
    @Addtime datetime
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [GP_QYH_ShanDong] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_QYH_ShanDong] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2, [OpenCode3] = @OpenCode3, [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5,
            [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_QYH_ShanDong] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4], [OpenCode5], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_SSL_ShangHai_save]
    @Term bigint,
    @OpenCode1 int,
    @OpenCode2 int,
    @OpenCode3 int,
    @OpenTime datetime,
    @Addtime datetime
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [GP_SSL_ShangHai] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_SSL_ShangHai] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2, [OpenCode3] = @OpenCode3, [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_SSL_ShangHai] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_KY481_HeNan_save]
    @Term bigint,
    @OpenCode1 int,
    @OpenCode2 int,
    @OpenCode3 int,
    @OpenCode4 int = NULL,
    @OpenTime datetime,
    @Addtime datetime
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [GP_KY481_HeNan] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_KY481_HeNan] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2, [OpenCode3] = @OpenCode3, [OpenCode4] = @OpenCode4, [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_KY481_HeNan] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
