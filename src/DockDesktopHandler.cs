/*
 * HTTP handler that fills a DockDesktop from the query string and from the in-memory session found
 * under token t. It then renders the desktop to the response inside one database transaction,
 * which it commits after rendering.
 */
using System.Web;
using System.Web.UI;
using Npgsql;

using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework {
	/// <summary>
	/// DockDesktop.ashx: 依 t (token)、d (資料庫)、l (語言) 畫出桌面
	/// </summary>
	public class DockDesktopHandler : IHttpHandler {
		public bool IsReusable {
			get { return true; }
		}

		public void ProcessRequest(HttpContext objContext) {
			HttpRequest objRequest = objContext.Request;
			DockDesktop objDesktop = new DockDesktop();
			objDesktop.APP_PATH = objRequest.PhysicalApplicationPath;
			objDesktop.ZZLOGON_SSD = objRequest.QueryString["t"];
			objDesktop.DbName = objRequest.QueryString["d"];
			objDesktop.ZZLOGON_LANG = objRequest.QueryString["l"];
			// The logon id is not taken from the request; it comes from the session stored under
			// the token.
			objDesktop.ZZLOGON_ID = XLiveManagement.getInstance()[objDesktop.ZZLOGON_SSD].getValue("LOGON_ID");
			using (NpgsqlConnection objConn = ZZGeneral.getConnection(objDesktop.DbName)) {
				// Trans is set before Render so the transaction is already open while the page is
				// rendered, and the using block closes the connection after the commit.
				objDesktop.Trans = objConn.BeginTransaction();
				objDesktop.Render(new HtmlTextWriter(objContext.Response.Output));
				objDesktop.Trans.Commit();
			}
		}
	}
}
