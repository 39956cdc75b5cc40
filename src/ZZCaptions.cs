/*
 * Looks up a label's caption for the current language. Each call opens its own connection instead
 * of using a transaction, and the label id itself is returned when no row matches.
 */
using Npgsql;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business {
	/// <summary>
	/// 依語言讀取標籤的字幕
	/// </summary>
	public class ZZCaptions {
		public string DbName;
		public string ZZLOGON_LANG;

		/// <summary>
		/// 該語言的字幕; 沒有時傳回標籤本身
		/// </summary>
		public string Caption(string strLabelId) {
			using (NpgsqlConnection objConn = ZZGeneral.getConnection(this.DbName)) {
				NpgsqlCommand objCmd = new NpgsqlCommand("SELECT CAPTION FROM ZNCAPTTM WHERE LABEL_ID=@id AND LANG_CODE=@lang", objConn);
				objCmd.Parameters.AddWithValue("id", strLabelId);
				objCmd.Parameters.AddWithValue("lang", this.ZZLOGON_LANG);
				// ExecuteScalar gives null when no row matches, so Caption("lbl_Nothing") returns
				// "lbl_Nothing".
				return (string)objCmd.ExecuteScalar() ?? strLabelId;
			}
		}
	}
}
