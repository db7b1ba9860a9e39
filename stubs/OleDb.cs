// Replacement for System.Data.OleDb, which works on Windows only: each call hands on to Npgsql and the
// machine's PostgreSQL. Initial Catalog names the database; Data Source=localhost with Trusted_Connection is
// this machine's server over its local socket as the operating-system user (peer authentication).
// A connection opened inside an ambient transaction enlists in it.
using System.Data.Common;
using Npgsql;

namespace System.Data.OleDb
{
	public class OleDbConnection : IDisposable
	{
		internal NpgsqlConnection Connection;

		public OleDbConnection(string connectionString)
		{
			var given = new DbConnectionStringBuilder { ConnectionString = connectionString };
			Connection = new NpgsqlConnection("Host=/var/run/postgresql;Database=" + given["Initial Catalog"]);
		}

		public void Open() { Connection.Open(); }

		public void Close() { Connection.Close(); }

		public void Dispose() { Connection.Dispose(); }
	}

	public class OleDbDataAdapter
	{
		internal NpgsqlDataAdapter Adapter;

		public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
		{
			Adapter = new NpgsqlDataAdapter(selectCommandText, selectConnection.Connection);
		}

		public MissingSchemaAction MissingSchemaAction
		{
			get { return Adapter.MissingSchemaAction; }
			set { Adapter.MissingSchemaAction = value; }
		}

		public int Fill(DataSet dataSet, string srcTable) { return Adapter.Fill(dataSet, srcTable); }

		public int Update(DataSet dataSet, string srcTable) { return Adapter.Update(dataSet, srcTable); }
	}

	public class OleDbCommandBuilder
	{
		public OleDbCommandBuilder(OleDbDataAdapter adapter) { new NpgsqlCommandBuilder(adapter.Adapter); }
	}
}
