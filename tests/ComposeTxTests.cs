/*
 * Asserts that ComposeTx returns 0 and adds one jobs row when run alone, leaves the count
 * unchanged when a TransactionScope around it is disposed uncompleted, and, with jobs renamed
 * away, throws alone but returns 50010 inside a caller's transaction.
 */
#:package xunit.v3@3.2.2
#:project ../src
using System.Data.SqlClient;
using System.Transactions;
using MySqlConnector;
using Xunit;

public class ComposeTxJob
{
    /// <summary>
    /// Counts jobs rows by default, each time on a fresh connection, and returns the single scalar
    /// result.
    /// </summary>
    static object? Run(string sql = "SELECT COUNT(*) FROM jobs")
    {
        using MySqlConnection conn = new SqlConnection("context connection=true");
        conn.Open();
        return new MySqlCommand(sql, conn).ExecuteScalar();
    }

    [Fact]
    public void AddsRowAloneOrInCallersTransaction()
    {
        var expected = (long)Run()! + 1;
        Assert.Equal(0, StoredProcedures.ComposeTx());
        Assert.Equal(expected, Run());
        using (new TransactionScope())
        {
            Assert.Equal(0, StoredProcedures.ComposeTx());
        }
        Assert.Equal(expected, Run());

        Run("RENAME TABLE jobs TO jobs_away");
        try
        {
            Assert.Throws<MySqlException>(() => StoredProcedures.ComposeTx());
            using var callersTransaction = new TransactionScope();
            Assert.Equal(50010, StoredProcedures.ComposeTx());
        }
        finally
        {
            Run("RENAME TABLE jobs_away TO jobs");
        }
    }
}
