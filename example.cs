#:project FenriBex.Orders
#:project FenriBex.Personnel
// Does COM+'s part for one call: creates the component, calls it inside a TransactionScope and completes the
// scope when the call returns; a call that throws leaves the scope uncompleted, so its insert rolls back.
// dotnet run example.cs -- orders NAME JOBTYPE [fail] | payroll NAME ADDRESS JOBTYPE [fail]
using System.Transactions;
using FenriBex.Orders;
using FenriBex.Personnel;

bool fail = args[^1] == "fail";
try
{
	using (var scope = new TransactionScope())
	{
		if (args[0] == "orders")
			new OrdersMaintenance().SetupUser(args[1], int.Parse(args[2]), fail);
		else
			new PayrollMaintenance().AddEmployee(args[1], args[2], int.Parse(args[3]), fail);
		scope.Complete();
	}
	Console.WriteLine("committed");
}
catch (Exception e)
{
	Console.WriteLine("rolled back: " + e.Message);
	return 1;
}
return 0;
