-- The 11-from-5 lotteries: the draws of each region, one table each (XinJiang is the table of
-- GP11x5XiJiangManage).
CREATE TABLE [dbo].[GP_11x5_AnHui] (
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
CREATE TABLE [dbo].[GP_11x5_ChongQing] (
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
CREATE TABLE [dbo].[GP_11x5_FuJian] (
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
CREATE TABLE [dbo].[GP_11x5_GanSu] (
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
CREATE TABLE [dbo].[GP_11x5_GuangDong] (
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
CREATE TABLE [dbo].[GP_11x5_GuiZhou] (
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
CREATE TABLE [dbo].[GP_11x5_HeBei] (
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
CREATE TABLE [dbo].[GP_11x5_HeiLongJiang] (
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
CREATE TABLE [dbo].[GP_11x5_HuBei] (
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
CREATE TABLE [dbo].[GP_11x5_JiLin] (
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
CREATE TABLE [dbo].[GP_11x5_JiangSu] (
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
CREATE TABLE [dbo].[GP_11x5_JiangXi] (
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
CREATE TABLE [dbo].[GP_11x5_LiaoNing] (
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
CREATE TABLE [dbo].[GP_11x5_NeiMengGu] (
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
CREATE TABLE [dbo].[GP_11x5_ShanDong] (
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
CREATE TABLE [dbo].[GP_11x5_ShanXiTaiYuan] (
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
CREATE TABLE [dbo].[GP_11x5_ShanXiXiAn] (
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
CREATE TABLE [dbo].[GP_11x5_ShangHai] (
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
CREATE TABLE [dbo].[GP_11x5_SiChuan] (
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
CREATE TABLE [dbo].[GP_11x5_TianJin] (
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
CREATE TABLE [dbo].[GP_11x5_XinJiang] (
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
CREATE TABLE [dbo].[GP_11x5_YunNan] (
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
CREATE TABLE [dbo].[GP_11x5_ZheJiang] (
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
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_11x5_AnHui_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_AnHui] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_11x5_AnHui] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2, [OpenCode3] = @OpenCode3,
            [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5, [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_AnHui] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4], [OpenCode5], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_11x5_ChongQing_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_ChongQing] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_11x5_ChongQing] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2, [OpenCode3] = @OpenCode3,
            [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5, [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_ChongQing] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4], [OpenCode5], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_11x5_FuJian_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_FuJian] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_11x5_FuJian] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2, [OpenCode3] = @OpenCode3,
            [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5, [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_FuJian] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4], [OpenCode5], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_11x5_GanSu_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_GanSu] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_11x5_GanSu] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2, [OpenCode3] = @OpenCode3,
            [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5, [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_GanSu] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4], [OpenCode5], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_11x5_GuangDong_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_GuangDong] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_11x5_GuangDong] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2, [OpenCode3] = @OpenCode3,
            [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5, [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_GuangDong] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4], [OpenCode5], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_11x5_GuiZhou_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_GuiZhou] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_11x5_GuiZhou] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2, [OpenCode3] = @OpenCode3,
            [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5, [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_GuiZhou] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4], [OpenCode5], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_11x5_HeiLongJiang_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_HeiLongJiang] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_11x5_HeiLongJiang] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2, [OpenCode3] = @OpenCode3,
            [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5, [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_HeiLongJiang] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4], [OpenCode5], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_11x5_HuBei_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_HuBei] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_11x5_HuBei] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2, [OpenCode3] = @OpenCode3,
            [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5, [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_HuBei] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4], [OpenCode5], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_11x5_JiLin_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_JiLin] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_11x5_JiLin] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2, [OpenCode3] = @OpenCode3,
            [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5, [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_JiLin] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4], [OpenCode5], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns the Id of the draw.
CREATE PROCEDURE [dbo].[ugp_11x5_JiangSu_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_JiangSu] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_11x5_JiangSu] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2, [OpenCode3] = @OpenCode3,
            [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5, [OpenTime] = @OpenTime
        WHERE [Term] = @Term
        SELECT [Id] FROM [GP_11x5_JiangSu] WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_JiangSu] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4], [OpenCode5], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5, @OpenTime, @Addtime)
        SELECT SCOPE_IDENTITY()
    END
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_11x5_JiangXi_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_JiangXi] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_11x5_JiangXi] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2, [OpenCode3] = @OpenCode3,
            [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5, [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_JiangXi] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4], [OpenCode5], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_11x5_LiaoNing_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_LiaoNing] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_11x5_LiaoNing] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2, [OpenCode3] = @OpenCode3,
            [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5, [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_LiaoNing] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4], [OpenCode5], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_11x5_NeiMengGu_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_NeiMengGu] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_11x5_NeiMengGu] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2, [OpenCode3] = @OpenCode3,
            [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5, [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_NeiMengGu] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4], [OpenCode5], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_11x5_ShanDong_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_ShanDong] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_11x5_ShanDong] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2, [OpenCode3] = @OpenCode3,
            [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5, [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_ShanDong] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4], [OpenCode5], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_11x5_ShanXiTaiYuan_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_ShanXiTaiYuan] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_11x5_ShanXiTaiYuan] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2, [OpenCode3] = @OpenCode3,
            [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5, [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_ShanXiTaiYuan] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4], [OpenCode5], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_11x5_ShanXiXiAn_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_ShanXiXiAn] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_11x5_ShanXiXiAn] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2, [OpenCode3] = @OpenCode3,
            [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5, [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_ShanXiXiAn] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4], [OpenCode5], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_11x5_ShangHai_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_ShangHai] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_11x5_ShangHai] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2, [OpenCode3] = @OpenCode3,
            [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5, [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_ShangHai] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4], [OpenCode5], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_11x5_SiChuan_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_SiChuan] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_11x5_SiChuan] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2, [OpenCode3] = @OpenCode3,
            [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5, [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_SiChuan] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4], [OpenCode5], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_11x5_TianJin_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_TianJin] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_11x5_TianJin] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2, [OpenCode3] = @OpenCode3,
            [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5, [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_TianJin] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4], [OpenCode5], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_11x5_XinJiang_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_XinJiang] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_11x5_XinJiang] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2, [OpenCode3] = @OpenCode3,
            [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5, [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_XinJiang] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4], [OpenCode5], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_11x5_YunNan_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_YunNan] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_11x5_YunNan] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2, [OpenCode3] = @OpenCode3,
            [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5, [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_YunNan] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4], [OpenCode5], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_11x5_ZheJiang_save]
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
    IF EXISTS (SELECT 1 FROM [GP_11x5_ZheJiang] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_11x5_ZheJiang] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2, [OpenCode3] = @OpenCode3,
            [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5, [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_11x5_ZheJiang] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4], [OpenCode5], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
