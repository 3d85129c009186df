// Calls ComposeTx as SQL Server does, given commit or rollback in its transaction.
#:project ../src
using System.Transactions;

using var scope = args.Length > 0 ? new TransactionScope() : null;
Console.WriteLine(StoredProcedures.ComposeTx());
if (args is ["commit"])
{
    scope!.Complete();
}
