/*
 * Abstract base that holds the transaction, database name, application path and logon fields a
 * component reads while it renders HTML.
 */
using System.Data;
using System.Web.UI;

namespace Ixlelin.Framework {
	/// <summary>
	/// 元件基底: 交易、資料庫與登入資訊
	/// </summary>
	public abstract class AComponent {
		public IDbTransaction Trans;
		public string DbName;
		public string APP_PATH;
		public string ZZLOGON_SSD;
		public string ZZLOGON_LANG;
		public string ZZLOGON_ID;

		public virtual void Render(HtmlTextWriter objTextWriter) {
		}
	}
}
