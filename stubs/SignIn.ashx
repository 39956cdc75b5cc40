<%@ WebHandler Language="C#" Class="SignIn" %>
// Sign-in stand-in: sign-in is a service outside this code. It checks no password: it puts a session
// with LOGON_ID and device_scale under a fresh token and redirects to the desktop with t, d and l.
using System.Web;
using Dot.StreamObject;

public class SignIn : IHttpHandler {
	public bool IsReusable {
		get { return true; }
	}

	public void ProcessRequest(HttpContext objContext) {
		HttpRequest objRequest = objContext.Request;
		XLiveSession objSession = new XLiveSession();
		objSession["LOGON_ID"] = objRequest.QueryString["LOGON_ID"];
		objSession["device_scale"] = objRequest.QueryString["device_scale"];
		string strToken = XLiveManagement.getInstance().addSession(objSession);
		objContext.Response.Redirect("../DockDesktop.ashx?t=" + strToken + "&d=" + HttpUtility.UrlEncode(objRequest.QueryString["d"]) + "&l=" + HttpUtility.UrlEncode(objRequest.QueryString["l"]));
	}
}
