// Does SQL Server's part: calls ComposeTx, given commit or rollback in a caller's transaction.
#:project ../src
using System.Transactions;

using var scope = args.Length > 0 ? new TransactionScope() : null;
Console.WriteLine(StoredProcedures.ComposeTx());
if (args is ["commit"])
{
    scope!.Complete();
}
