/*
 * End-to-end tests that sign in through a stub page on the running host and check the desktop HTML
 * that comes back. They cover user demo, a logon id containing a quote, device scales 24 and 16,
 * and the case where all root menu rows are switched off.
 */
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;
using Xunit;

using Ixlelin.Framework.Util;

// Through the running host (bash start), as a user reaches the page: sign in, then the desktop.
public class DesktopTests {
	/// <summary>
	/// Only the logon id is URL-encoded; the scale goes in as given, and database desktop and
	/// language en-US are fixed.
	/// </summary>
	private static string getDesktop(string strLogonId, string strScale) {
		WebClient objClient = new WebClient();
		objClient.Encoding = Encoding.UTF8;
		return objClient.DownloadString("http://127.0.0.1:8080/stubs/SignIn.ashx?LOGON_ID=" + WebUtility.UrlEncode(strLogonId) + "&device_scale=" + strScale + "&d=desktop&l=en-US");
	}

	[Fact]
	public void SignedInUserGetsDesktop() {
		string strPage = getDesktop("demo", "24");
		Assert.Contains("Demo User (Administrators)", strPage);
		Assert.Contains("onclick=\"WinNavigate('MAIL','UPl/l.ashx?l=en-US&d=desktop&u=MAIL','Mail')\"", strPage);
		Assert.Contains("<img src='system/docks/news.png' title='News'  onmouseout=\"this.style.opacity=1\" >", strPage);
		// Dock icons must appear in the order mail, news, clock.
		Assert.True(strPage.IndexOf("mail.png") < strPage.IndexOf("news.png") && strPage.IndexOf("news.png") < strPage.IndexOf("clock.png"));
		Assert.DoesNotContain("old.png", strPage);
		Assert.Contains("lnk_MU=MAIL','Mail'", strPage);
		Assert.Contains("lnk_MU=NEWS','News'", strPage);
		Assert.DoesNotContain("INBOX", strPage);
		Assert.Contains("<script>WinNavigate('MAIL','UPl/l.ashx?l=en-US&u=MAIL&','Mail');\nWinNavigate('NEWS','UPl/l.ashx?l=en-US&u=NEWS&','News');\nWinNavigate('CLOCK','UPl/l.ashx?l=en-US&u=CLOCK&','Clock');\n</script>", strPage);
		// The token is taken from the page's data-token attribute, and the refresh and navigator
		// links must carry the same value.
		string strToken = Regex.Match(strPage, "data-token=\"(\\w+)\"").Groups[1].Value;
		Assert.Contains("UPl/XLiveBlock.ashx?t=" + strToken + "&l=en-US&d=desktop&lnk_Refresh=yes", strPage);
		Assert.Contains("./UPl/Navigator.ashx?t=" + strToken + "&l=en-US&d=desktop&lnk_MU=SYS_ADMIN','System'", strPage);
		Assert.Contains("lang=\"en-us\"", strPage);
		Assert.Contains("data-scale=\"24\" data-max-scale=\"32\" style=\"height:48px;width:225px\"", strPage);
		Assert.Contains("<title>Home</title>", strPage);
	}

	[Fact]
	public void NoActiveRootMenuGivesNonBreakingSpace() {
		using (NpgsqlConnection objConn = ZZGeneral.getConnection("desktop")) {
			// Renaming every root link code to off leaves no active root menu, and the finally
			// block renames them back so later tests see the original rows.
			new NpgsqlCommand("UPDATE ZUMUTBLM SET LNK_UID_CODE='off' WHERE LNK_UID_CODE='root'", objConn).ExecuteNonQuery();
			try {
				Assert.Contains("<ul id=\"moreProductList\">&nbsp;</ul>", getDesktop("demo", "24"));
			} finally {
				new NpgsqlCommand("UPDATE ZUMUTBLM SET LNK_UID_CODE='root' WHERE LNK_UID_CODE='off'", objConn).ExecuteNonQuery();
			}
		}
	}

	[Fact]
	public void OtherScaleLeavesSizePlaceholders() {
		// At scale 16 the size template placeholders stay unfilled, unlike the fixed 32, 48px and
		// 225px values expected at scale 24.
		Assert.Contains("data-scale=\"16\" data-max-scale=\"max_device_scale\" style=\"height:{max_device_scale+4}px;width:{max_device_scale*4}px\"", getDesktop("demo", "16"));
	}

	[Fact]
	public void QuotedLogonIdFindsRowAndNameIsEncoded() {
		string strPage = getDesktop("O'Neil", "24");
		// The name is HTML-encoded: the apostrophe becomes &#39; and the bold tags are escaped.
		// For this user the title is the zh-TW caption, even though l is en-US.
		Assert.Contains("&lt;b&gt;O&#39;Neil&lt;/b&gt; (Administrators)", strPage);
		Assert.Contains("<title>首頁</title>", strPage);
	}
}
