-- usp_st_page: the shared paging procedure.
-- Returns the rows of page @page (1 is the first) of @tableName matching @where, in @orderField
-- order, with the columns @field (plus RowNum); then a second result set holding one row: the
-- COUNT(*) of the rows matching @where. A page past the end returns no rows and still the count.
CREATE PROCEDURE [dbo].[usp_st_page]
    @pageSize int,
    @page int,
    @tableName nvarchar(500),
    @field nvarchar(1000),
    @orderField nvarchar(100),
    @where nvarchar(2000)
AS
BEGIN
    SET NOCOUNT ON;

    IF @page IS NULL OR @page < 1 SET @page = 1;
    IF @pageSize IS NULL OR @pageSize < 1 SET @pageSize = 10;
    IF @field IS NULL OR LTRIM(RTRIM(@field)) = '' SET @field = N'*';
    IF @where IS NULL OR LTRIM(RTRIM(@where)) = '' SET @where = N'1=1';
    IF @orderField IS NULL OR LTRIM(RTRIM(@orderField)) = '' SET @orderField = N'(SELECT NULL)';

    DECLARE @first int = (@page - 1) * @pageSize;
    DECLARE @last int = @page * @pageSize;
    DECLARE @sql nvarchar(4000);

    SET @sql = N'SELECT * FROM (SELECT ' + @field + N', ROW_NUMBER() OVER (ORDER BY ' + @orderField
        + N') AS [RowNum] FROM ' + @tableName + N' WHERE ' + @where
        + N') AS [PageRows] WHERE [RowNum] > @first AND [RowNum] <= @last ORDER BY [RowNum]';
    EXEC sp_executesql @sql, N'@first int, @last int', @first = @first, @last = @last;

    SET @sql = N'SELECT COUNT(*) FROM ' + @tableName + N' WHERE ' + @where;
    EXEC sp_executesql @sql;
END
GO
