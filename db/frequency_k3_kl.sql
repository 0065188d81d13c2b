-- The quick-three (K3), happy-ten (KL10F), happy-twelve (KL12) and happy-eight (KL8) draws.
-- Every table keeps the order Term, codes, OpenTime, Addtime: some classes insert without a column list.
-- AnHui quick three (K3): three dice.
CREATE TABLE [dbo].[GP_K3_AnHui] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Term] bigint NOT NULL,
    [OpenCode1] int NOT NULL,
    [OpenCode2] int NOT NULL,
    [OpenCode3] int NOT NULL,
    [OpenTime] datetime NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
-- HeBei quick three (K3): three dice; saved by the class's own SQL, which inserts without a column list.
CREATE TABLE [dbo].[GP_K3_HeBei] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Term] bigint NOT NULL,
    [OpenCode1] int NOT NULL,
    [OpenCode2] int NOT NULL,
    [OpenCode3] int NOT NULL,
    [OpenTime] datetime NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
-- HuBei quick three (K3): three dice.
CREATE TABLE [dbo].[GP_K3_HuBei] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Term] bigint NOT NULL,
    [OpenCode1] int NOT NULL,
    [OpenCode2] int NOT NULL,
    [OpenCode3] int NOT NULL,
    [OpenTime] datetime NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
-- JiLin quick three (K3): three dice.
CREATE TABLE [dbo].[GP_K3_JiLin] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Term] bigint NOT NULL,
    [OpenCode1] int NOT NULL,
    [OpenCode2] int NOT NULL,
    [OpenCode3] int NOT NULL,
    [OpenTime] datetime NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
-- JiangSu quick three (K3): three dice.
CREATE TABLE [dbo].[GP_K3_JiangSu] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Term] bigint NOT NULL,
    [OpenCode1] int NOT NULL,
    [OpenCode2] int NOT NULL,
    [OpenCode3] int NOT NULL,
    [OpenTime] datetime NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
-- NeiMengGu quick three (K3): three dice; saved by the class's own SQL, which inserts without a column list.
CREATE TABLE [dbo].[GP_K3_NeiMengGu] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Term] bigint NOT NULL,
    [OpenCode1] int NOT NULL,
    [OpenCode2] int NOT NULL,
    [OpenCode3] int NOT NULL,
    [OpenTime] datetime NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
-- ChongQing happy ten (KL10F): eight numbers.
CREATE TABLE [dbo].[GP_KL10F_ChongQing] (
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
    [OpenTime] datetime NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
-- GuangDong happy ten (KL10F): eight numbers.
CREATE TABLE [dbo].[GP_KL10F_GuangDong] (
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
    [OpenTime] datetime NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
-- GuangXi happy ten (KL10F): five numbers.
CREATE TABLE [dbo].[GP_KL10F_GuangXi] (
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
-- HuNan happy ten (KL10F): eight numbers.
CREATE TABLE [dbo].[GP_KL10F_HuNan] (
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
    [OpenTime] datetime NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
-- ShanXi happy ten (KL10F): eight numbers; saved by the class's own SQL, which inserts without a column list.
CREATE TABLE [dbo].[GP_KL10F_ShanXi] (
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
    [OpenTime] datetime NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
-- TianJin happy ten (KL10F): eight numbers.
CREATE TABLE [dbo].[GP_KL10F_TianJin] (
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
    [OpenTime] datetime NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
-- LiaoNing happy twelve (KL12): five numbers.
CREATE TABLE [dbo].[GP_KL12_LiaoNing] (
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
-- SiChuan happy twelve (KL12): five numbers.
CREATE TABLE [dbo].[GP_KL12_SiChuan] (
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
-- BeiJing happy eight (KL8): twenty numbers and the flying ball.
CREATE TABLE [dbo].[GP_KL8_BeiJing] (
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
    [OpenCode11] int NOT NULL,
    [OpenCode12] int NOT NULL,
    [OpenCode13] int NOT NULL,
    [OpenCode14] int NOT NULL,
    [OpenCode15] int NOT NULL,
    [OpenCode16] int NOT NULL,
    [OpenCode17] int NOT NULL,
    [OpenCode18] int NOT NULL,
    [OpenCode19] int NOT NULL,
    [OpenCode20] int NOT NULL,
    [OpenCode21] int NOT NULL,
    [OpenTime] datetime NOT NULL,
    [Addtime] datetime NOT NULL DEFAULT (getdate())
)
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_K3_AnHui_save]
    @Term bigint,
    @OpenCode1 int,
    @OpenCode2 int,
    @OpenCode3 int,
    @OpenTime datetime,
    @Addtime datetime
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [GP_K3_AnHui] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_K3_AnHui] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2, [OpenCode3] = @OpenCode3,
            [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_K3_AnHui] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_K3_HuBei_save]
    @Term bigint,
    @OpenCode1 int,
    @OpenCode2 int,
    @OpenCode3 int,
    @OpenTime datetime,
    @Addtime datetime
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [GP_K3_HuBei] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_K3_HuBei] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2, [OpenCode3] = @OpenCode3,
            [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_K3_HuBei] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_K3_JiLin_save]
    @Term bigint,
    @OpenCode1 int,
    @OpenCode2 int,
    @OpenCode3 int,
    @OpenTime datetime,
    @Addtime datetime
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [GP_K3_JiLin] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_K3_JiLin] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2, [OpenCode3] = @OpenCode3,
            [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_K3_JiLin] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_K3_JiangSu_save]
    @Term bigint,
    @OpenCode1 int,
    @OpenCode2 int,
    @OpenCode3 int,
    @OpenTime datetime,
    @Addtime datetime
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [GP_K3_JiangSu] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_K3_JiangSu] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2,
            [OpenCode3] = @OpenCode3, [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_K3_JiangSu] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_KL10F_ChongQing_save]
    @Term bigint,
    @OpenCode1 int,
    @OpenCode2 int,
    @OpenCode3 int,
    @OpenCode4 int,
    @OpenCode5 int,
    @OpenCode6 int,
    @OpenCode7 int,
    @OpenCode8 int,
    @OpenTime datetime,
    @Addtime datetime
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [GP_KL10F_ChongQing] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_KL10F_ChongQing] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2,
            [OpenCode3] = @OpenCode3, [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5,
            [OpenCode6] = @OpenCode6, [OpenCode7] = @OpenCode7, [OpenCode8] = @OpenCode8,
            [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_KL10F_ChongQing] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4],
            [OpenCode5], [OpenCode6], [OpenCode7], [OpenCode8], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5, @OpenCode6, @OpenCode7,
            @OpenCode8, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_KL10F_GuangDong_save]
    @Term bigint,
    @OpenCode1 int,
    @OpenCode2 int,
    @OpenCode3 int,
    @OpenCode4 int,
    @OpenCode5 int,
    @OpenCode6 int,
    @OpenCode7 int,
    @OpenCode8 int,
    @OpenTime datetime,
    @Addtime datetime
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [GP_KL10F_GuangDong] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_KL10F_GuangDong] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2,
            [OpenCode3] = @OpenCode3, [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5,
            [OpenCode6] = @OpenCode6, [OpenCode7] = @OpenCode7, [OpenCode8] = @OpenCode8,
            [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_KL10F_GuangDong] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4],
            [OpenCode5], [OpenCode6], [OpenCode7], [OpenCode8], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5, @OpenCode6, @OpenCode7,
            @OpenCode8, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_KL10F_GuangXi_save]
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
    IF EXISTS (SELECT 1 FROM [GP_KL10F_GuangXi] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_KL10F_GuangXi] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2,
            [OpenCode3] = @OpenCode3, [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5,
            [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_KL10F_GuangXi] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4],
            [OpenCode5], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns the draw's Id.
CREATE PROCEDURE [dbo].[ugp_KL10F_HuNan_save]
    @Term bigint,
    @OpenCode1 int,
    @OpenCode2 int,
    @OpenCode3 int,
    @OpenCode4 int,
    @OpenCode5 int,
    @OpenCode6 int,
    @OpenCode7 int,
    @OpenCode8 int,
    @OpenTime datetime,
    @Addtime datetime
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [GP_KL10F_HuNan] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_KL10F_HuNan] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2,
            [OpenCode3] = @OpenCode3, [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5,
            [OpenCode6] = @OpenCode6, [OpenCode7] = @OpenCode7, [OpenCode8] = @OpenCode8,
            [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_KL10F_HuNan] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4], [OpenCode5],
            [OpenCode6], [OpenCode7], [OpenCode8], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5, @OpenCode6, @OpenCode7,
            @OpenCode8, @OpenTime, @Addtime)
    END
    SELECT [Id] FROM [GP_KL10F_HuNan] WHERE [Term] = @Term
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_KL10F_TianJin_save]
    @Term bigint,
    @OpenCode1 int,
    @OpenCode2 int,
    @OpenCode3 int,
    @OpenCode4 int,
    @OpenCode5 int,
    @OpenCode6 int,
    @OpenCode7 int,
    @OpenCode8 int,
    @OpenTime datetime,
    @Addtime datetime
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [GP_KL10F_TianJin] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_KL10F_TianJin] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2,
            [OpenCode3] = @OpenCode3, [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5,
            [OpenCode6] = @OpenCode6, [OpenCode7] = @OpenCode7, [OpenCode8] = @OpenCode8,
            [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_KL10F_TianJin] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4],
            [OpenCode5], [OpenCode6], [OpenCode7], [OpenCode8], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5, @OpenCode6, @OpenCode7,
            @OpenCode8, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_KL12_LiaoNing_save]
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
    IF EXISTS (SELECT 1 FROM [GP_KL12_LiaoNing] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_KL12_LiaoNing] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2,
            [OpenCode3] = @OpenCode3, [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5,
            [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_KL12_LiaoNing] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4],
            [OpenCode5], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_KL12_SiChuan_save]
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
    IF EXISTS (SELECT 1 FROM [GP_KL12_SiChuan] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_KL12_SiChuan] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2,
            [OpenCode3] = @OpenCode3, [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5,
            [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_KL12_SiChuan] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4],
            [OpenCode5], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5, @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
-- Saves a draw: updates the draw of the same term, or adds it. Returns 1.
CREATE PROCEDURE [dbo].[ugp_KL8_BeiJing_save]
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
    @OpenCode11 int,
    @OpenCode12 int,
    @OpenCode13 int,
    @OpenCode14 int,
    @OpenCode15 int,
    @OpenCode16 int,
    @OpenCode17 int,
    @OpenCode18 int,
    @OpenCode19 int,
    @OpenCode20 int,
    @OpenCode21 int,
    @OpenTime datetime,
    @Addtime datetime
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [GP_KL8_BeiJing] WHERE [Term] = @Term)
    BEGIN
        UPDATE [GP_KL8_BeiJing] SET [OpenCode1] = @OpenCode1, [OpenCode2] = @OpenCode2,
            [OpenCode3] = @OpenCode3, [OpenCode4] = @OpenCode4, [OpenCode5] = @OpenCode5,
            [OpenCode6] = @OpenCode6, [OpenCode7] = @OpenCode7, [OpenCode8] = @OpenCode8,
            [OpenCode9] = @OpenCode9, [OpenCode10] = @OpenCode10, [OpenCode11] = @OpenCode11,
            [OpenCode12] = @OpenCode12, [OpenCode13] = @OpenCode13, [OpenCode14] = @OpenCode14,
            [OpenCode15] = @OpenCode15, [OpenCode16] = @OpenCode16, [OpenCode17] = @OpenCode17,
            [OpenCode18] = @OpenCode18, [OpenCode19] = @OpenCode19, [OpenCode20] = @OpenCode20,
            [OpenCode21] = @OpenCode21, [OpenTime] = @OpenTime
        WHERE [Term] = @Term
    END
    ELSE
    BEGIN
        INSERT INTO [GP_KL8_BeiJing] ([Term], [OpenCode1], [OpenCode2], [OpenCode3], [OpenCode4], [OpenCode5],
            [OpenCode6], [OpenCode7], [OpenCode8], [OpenCode9], [OpenCode10], [OpenCode11], [OpenCode12],
            [OpenCode13], [OpenCode14], [OpenCode15], [OpenCode16], [OpenCode17], [OpenCode18], [OpenCode19],
            [OpenCode20], [OpenCode21], [OpenTime], [Addtime])
        VALUES (@Term, @OpenCode1, @OpenCode2, @OpenCode3, @OpenCode4, @OpenCode5, @OpenCode6, @OpenCode7,
            @OpenCode8, @OpenCode9, @OpenCode10, @OpenCode11, @OpenCode12, @OpenCode13, @OpenCode14,
            @OpenCode15, @OpenCode16, @OpenCode17, @OpenCode18, @OpenCode19, @OpenCode20, @OpenCode21,
            @OpenTime, @Addtime)
    END
    SELECT 1
END
GO
