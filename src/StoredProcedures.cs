/*
 * Inserts one row into jobs over the in-process context connection, using its own local
 * transaction only when no ambient System.Transactions transaction exists, and returns a status
 * code.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Server;
using System.Transactions;

public class StoredProcedures
{
    [SqlProcedure]
    public static int ComposeTx ()
    {
        int iStatus = 0;
        // Set when no ambient transaction exists, meaning this
        // method must run its own local transaction.
        bool bLocalTx = false;
        
        if( Transaction.Current == null )
        {
            bLocalTx = true;
        }
        
        SqlTransaction localTx = null;

        SqlConnection conn = new SqlConnection("context connection=true");
        conn.Open();
                
        if (bLocalTx)
        {
            // localTx stays null under an ambient transaction, so the command below gets a
            // transaction only in the local case.
            localTx = conn.BeginTransaction();
        }
    
        try 
        {
            SqlCommand sqlComm = new SqlCommand("INSERT jobs VALUES('New job', 10, 10)", conn);
            if (localTx != null)
            {
                sqlComm.Transaction = localTx;
            }

            sqlComm.ExecuteNonQuery(); 
            
            if (bLocalTx)
            {
                localTx.Commit();
            }
        }
        catch(Exception ex)
        {
            if( bLocalTx )
            {
                // Only the local transaction is rolled back here, and the exception is rethrown to
                // the caller.
                localTx.Rollback();
                throw;
            }
            else
            {
                // Under an ambient transaction the error is not rethrown; the procedure returns
                // 50010 instead of 0.
                iStatus = 50010;
            }
        }
        conn.Dispose();
        return( iStatus );
    }
};
