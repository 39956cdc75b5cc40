/*
 * Runs CommandText on the given transaction's connection and loads the whole result into a
 * DataTable, then walks it with a row cursor. The caller sets CommandText, calls Open, and reads
 * with getValue and MoveNext until EOF.
 */
using System;
using System.Data;

namespace Ixlelin.Framework.Business {
	/// <summary>
	/// 在交易上執行 SQL 並逐列讀取
	/// </summary>
	public class QueryRows {
		private IDbTransaction objTrans;
		private DataTable objTable;
		private int intRow;
		public string CommandText;

		public QueryRows(IDbTransaction objTrans) {
			this.objTrans = objTrans;
		}

		public void Open() {
			IDbCommand objCmd = objTrans.Connection.CreateCommand();
			objCmd.Transaction = objTrans;
			objCmd.CommandText = this.CommandText;
			objTable = new DataTable();
			// The reader is read to the end and disposed here, so the connection is free for other
			// commands while the rows are read.
			using (IDataReader objReader = objCmd.ExecuteReader())
				objTable.Load(objReader);
			intRow = 0;
		}

		public bool EOF {
			get { return intRow >= objTable.Rows.Count; }
		}

		/// <summary>
		/// 欄位值; 欄名不分大小寫, NULL 為 ""
		/// </summary>
		public string getValue(string strColumn) {
			// Convert.ToString turns DBNull into an empty string.
			return Convert.ToString(objTable.Rows[intRow][strColumn]);
		}

		public void MoveNext() {
			intRow++;
		}

		public void Close() {
			objTable = null;
		}
	}
}
