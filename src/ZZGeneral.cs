/*
 * Static helpers that read a UTF-8 file into a StringBuilder and open a PostgreSQL connection from
 * a named web.config connection string.
 */
using System.Configuration;
using System.IO;
using System.Text;
using Npgsql;

namespace Ixlelin.Framework.Util {
	public class ZZGeneral {
		/// <summary>
		/// 讀取檔案內容 (UTF-8)
		/// </summary>
		public static StringBuilder ReadStream(string strPath) {
			return new StringBuilder(File.ReadAllText(strPath, Encoding.UTF8));
		}

		/// <summary>
		/// 依 web.config connectionStrings 的名稱開啟資料庫
		/// </summary>
		public static NpgsqlConnection getConnection(string strDbName) {
			// The returned connection is already open, and the caller owns it and must dispose it,
			// as the using blocks elsewhere do.
			NpgsqlConnection objConn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings[strDbName].ConnectionString);
			objConn.Open();
			return objConn;
		}
	}
}
