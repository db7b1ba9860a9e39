/*
 * Tests the two maintenance calls against the local databases: a normal call must commit exactly
 * one row with its values and non-empty ids, and a failing call must leave none. Each test makes
 * its name unique with a new Guid, so rows from earlier runs never match, and reads the table only
 * after the scope has been disposed.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Transactions;
using FenriBex.Orders;
using FenriBex.Personnel;
using Xunit;

// Each call runs as the example runs it: inside a TransactionScope that is completed when the call returns.
public class JobTests
{
	static void Call(Action call)
	{
		using (var scope = new TransactionScope())
		{
			call();
			// A throwing call skips this, so disposing the scope rolls back and the exception
			// reaches Assert.Throws.
			scope.Complete();
		}
	}

	// Reads the rows back through the components' connection string and the adapter.
	static DataRow[] Rows(string db, string table, string name)
	{
		var conn = new OleDbConnection("Provider=SQLOLEDB;Data Source=localhost;Initial Catalog=" + db + ";Trusted_Connection=Yes");
		conn.Open();
		var ds = new DataSet();
		new OleDbDataAdapter("SELECT * FROM " + table, conn).Fill(ds, table);
		conn.Close();
		// The whole table is filled, then filtered in memory by name.
		return ds.Tables[table].Select().Where(r => (string)r["sName"] == name).ToArray();
	}

	static void HasIds(DataRow row)
	{
		// The ids are stored as text; Guid.Parse throws if one is not a Guid.
		Assert.NotEqual(Guid.Empty, Guid.Parse((string)row["sTransactionActivityID"]));
		Assert.NotEqual(Guid.Empty, Guid.Parse((string)row["sTransactionContextID"]));
	}

	[Fact]
	public void SetupUserCommitsOneRow()
	{
		string name = "user-" + Guid.NewGuid();
		Call(() => new OrdersMaintenance().SetupUser(name, 3, false));
		DataRow row = Assert.Single(Rows("MyOrdersDB", "tblOrderUser", name));
		Assert.Equal(3, row["nJobType"]);
		HasIds(row);
	}

	[Fact]
	public void SetupUserMakeFailRollsBack()
	{
		string name = "user-" + Guid.NewGuid();
		// Assert.Throws needs exactly Exception here; a derived type would fail the test.
		var e = Assert.Throws<Exception>(() => Call(() => new OrdersMaintenance().SetupUser(name, 3, true)));
		Assert.Equal("User requested Exception in OrdersMaintenance.SetupUser", e.Message);
		Assert.Empty(Rows("MyOrdersDB", "tblOrderUser", name));
	}

	[Fact]
	public void AddEmployeeCommitsOneRow()
	{
		string name = "employee-" + Guid.NewGuid();
		Call(() => new PayrollMaintenance().AddEmployee(name, "1 Main St", 2, false));
		DataRow row = Assert.Single(Rows("MyPersonnelDB", "tblEmployees", name));
		Assert.Equal("1 Main St", row["sAddress"]);
		Assert.Equal(2, row["nJobType"]);
		HasIds(row);
	}

	[Fact]
	public void AddEmployeeMakeFailRollsBack()
	{
		string name = "employee-" + Guid.NewGuid();
		Assert.Throws<Exception>(() => Call(() => new PayrollMaintenance().AddEmployee(name, "1 Main St", 2, true)));
		Assert.Empty(Rows("MyPersonnelDB", "tblEmployees", name));
	}
}
