/*
 * Reads a named setting on the caller's transaction, which must be an Npgsql one because of the
 * casts.
 */
using System.Data;
using Npgsql;

namespace Ixlelin.Framework.Business {
	/// <summary>
	/// 讀取系統設定
	/// </summary>
	public class ZZSetting {
		public IDbTransaction Trans;

		/// <summary>
		/// 設定為 "Yes" 時為真; 沒有設定時用預設值
		/// </summary>
		public bool getBoolean(string strName, string strDefault) {
			NpgsqlCommand objCmd = new NpgsqlCommand("SELECT SETTING_VALUE FROM ZNSETTTM WHERE SETTING_NAME=@name", (NpgsqlConnection)Trans.Connection, (NpgsqlTransaction)Trans);
			objCmd.Parameters.AddWithValue("name", strName);
			// Only the exact text Yes counts as true, and a missing row falls back to strDefault,
			// so getBoolean(name, "Yes") is true when the setting is absent.
			return ((string)objCmd.ExecuteScalar() ?? strDefault) == "Yes";
		}
	}
}
