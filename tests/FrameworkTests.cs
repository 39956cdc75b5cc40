/*
 * Tests against the desktop database. They check that QueryRows reads NULL as empty and reports
 * EOF both past the last row and when there are no rows, and that captions follow the language and
 * fall back to the label.
 */
using Npgsql;
using Xunit;

using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

public class FrameworkTests {
	[Fact]
	public void QueryRowsReadsNullAsEmptyAndEndsAtEOF() {
		using (NpgsqlConnection objConn = ZZGeneral.getConnection("desktop")) {
			QueryRows objRow = new QueryRows(objConn.BeginTransaction());
			objRow.CommandText = "SELECT * FROM ZNDOCKTM WHERE ORDINAL=3";
			objRow.Open();
			Assert.False(objRow.EOF);
			Assert.Equal("clock.png", objRow.getValue("ICON_NAME"));
			// DOCK_CODE is NULL in this row, and getValue returns that as an empty string.
			Assert.Equal("", objRow.getValue("DOCK_CODE"));
			objRow.MoveNext();
			Assert.True(objRow.EOF);
			// Open can be called again on the same object; it reloads the table and resets the
			// cursor to row zero.
			objRow.CommandText = "SELECT * FROM ZNDOCKTM WHERE ORDINAL=99";
			objRow.Open();
			Assert.True(objRow.EOF);
		}
	}

	[Fact]
	public void CaptionFollowsLanguageAndFallsBackToLabel() {
		ZZCaptions objCaptions = new ZZCaptions();
		objCaptions.DbName = "desktop";
		objCaptions.ZZLOGON_LANG = "en-US";
		Assert.Equal("Home", objCaptions.Caption("lbl_Home_Panel"));
		// No caption row exists for this label, so the label id comes back unchanged.
		Assert.Equal("lbl_Nothing", objCaptions.Caption("lbl_Nothing"));
		objCaptions.ZZLOGON_LANG = "zh-TW";
		Assert.Equal("首頁", objCaptions.Caption("lbl_Home_Panel"));
	}
}
