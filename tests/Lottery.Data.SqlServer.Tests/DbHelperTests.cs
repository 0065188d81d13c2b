/*
 * Tests DbHelper.MakeInParam through the "sqlserver" config entry; the casts to SqlParameter hold
 * only if that entry's provider is SqlClient.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Xunit;

namespace Lottery.Data.SqlServer.Tests
{
    public class DbHelperTests
    {
        // Making parameters for SqlClient needs no server: both DbType conventions of src/ give
        // SqlParameters typed by their values.
        [Fact]
        public void SqlClientParametersTakeTheirTypeFromTheirValue()
        {
            DbHelper helper = new DbHelper();
            SqlParameter openTime = (SqlParameter)helper.MakeInParam("sqlserver", "@OpenTime", DbType.DateTime, 0, new DateTime(2026, 12, 1));
            SqlParameter term = (SqlParameter)helper.MakeInParam("sqlserver", "@Term", DbType.String, 20, "2026001");
            // DbType.Double with the int 7 still yields Int: the passed DbType is unused.
            SqlParameter code = (SqlParameter)helper.MakeInParam("sqlserver", "@OpenCode1", DbType.Double, 4, 7);

            Assert.Equal(SqlDbType.DateTime, openTime.SqlDbType);
            // Seven characters fit size 20, so the string is not cut and maps to NVarChar.
            Assert.Equal(SqlDbType.NVarChar, term.SqlDbType);
            Assert.Equal(SqlDbType.Int, code.SqlDbType);
        }
    }
}
