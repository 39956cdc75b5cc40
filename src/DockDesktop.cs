/*
 * Builds the dock-style desktop page by loading a template file and filling its {…} placeholders
 * with data read through the current transaction. _Render first looks up the logged-on user by the
 * session's LOGON_ID, which also sets the language the captions object uses. Three further queries
 * then build the dock icon strip, the root menu items and the auto-open window script. Fixed
 * placeholders are replaced first, and any matched placeholder still left at the end is filled
 * with a caption looked up by its name. The finished buffer goes to the HtmlTextWriter in one
 * call.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;

using Ixlelin.Framework.Business;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework {
	public class DockDesktop : AComponent {
		private const string ZFILE_NAME = "DockDesktop";

		public DockDesktop() : base() {
		}

		#region	- Render HtmlTextWriter -
		/// <summary>
		/// 畫面 Render
		/// </summary>
		public override void Render(HtmlTextWriter objTextWriter) {
			// All rendering is delegated to _Render, which writes the page through the given
			// writer.
			this._Render(objTextWriter);
		}

		/// <summary>
		/// SQL 字串常值跳脫
		/// </summary>
		private static string SqlText(string strValue) {
			// Doubles each single quote so the value can sit inside a quoted SQL literal; for
			// example O'Neil becomes O''Neil, and null passes through as null.
			return strValue == null ? null : strValue.Replace("'", "''");
		}

		/// <summary>
		/// 畫面 Render
		/// </summary>
		private void _Render(HtmlTextWriter objTextWriter) {
			ZZCaptions objCaptions= new ZZCaptions();
			XLiveManagement objXLive = XLiveManagement.getInstance ();
			ZZSetting objSetting = new ZZSetting();
			objSetting.Trans = this.Trans;

			// The template is loaded fresh on every render, so changes to the file show on the
			// next request.
			StringBuilder sb = ZZGeneral.ReadStream(base.APP_PATH + @"system\templates\dockdesktop.tpl");

			string strLOGON_NAME="";
			string strROLE_CODE="";
			string strROLE_NAME="";
			
			
			//	讀取使用者資訊
			QueryRows objRow = new QueryRows(this.Trans);
			// The logon ID comes from the XLive session keyed by ZZLOGON_SSD, so that session
			// entry must already exist when the page renders.
			objRow.CommandText = "SELECT ZNUSERTM.LOGON_ID,ZNUSERTM.LOGON_LANG, ZNUSERTM.USER_NAME01, ZNUSERTM.ROLE_CODE, ZNROLETM.ROLE_NAME01 "+
				"FROM ZNUSERTM INNER JOIN ZNROLETM ON ZNUSERTM.ROLE_CODE = ZNROLETM.ROLE_CODE "+
				"WHERE ZNUSERTM.LOGON_ID='" + SqlText(objXLive[base.ZZLOGON_SSD].getValue ("LOGON_ID")) + "'";
			objRow.Open();
				// If no user row matches, name, role and role name stay empty strings and the
				// logon language keeps its prior value.
				if(!objRow.EOF){
					strLOGON_NAME = HttpUtility.HtmlEncode(objRow.getValue("USER_NAME01"));
					strROLE_CODE = objRow.getValue("ROLE_CODE");
					strROLE_NAME = HttpUtility.HtmlEncode(objRow.getValue("ROLE_NAME01"));
					base.ZZLOGON_LANG = objRow.getValue ("LOGON_LANG");
				}
			objRow.Close();
			
			// Captions are configured only after the user query, so every caption below uses the
			// language just read from the user row.
			objCaptions.DbName = this.DbName;
			objCaptions.ZZLOGON_LANG = base.ZZLOGON_LANG;

			string strDocks = "";
			string strDockClick = "";
			string strDockOut = "";
			QueryRows objDockList = new QueryRows(this.Trans);
			objDockList.CommandText = "SELECT * FROM ZNDOCKTM "+
								"WHERE ACTIVE_BIT<>0 "+
								"ORDER BY ORDINAL";
			objDockList.Open();
				while(!objDockList.EOF){
					strDockClick = objDockList.getValue("DOCK_CODE");
					strDockOut = objDockList.getValue("DOCK_OUT");
					// An empty DOCK_CODE or DOCK_OUT leaves the attribute out entirely instead of
					// emitting an empty handler.
					if(strDockClick!="")
						strDockClick = "onclick=\"" + strDockClick + "\"";
					if(strDockOut!="")
						strDockOut = "onmouseout=\"" + strDockOut + "\"";
					
					// With language en, a handler containing {lnk_DATA} gets l=en& in its place;
					// these replacements do nothing when the handler is empty.
					strDockClick = strDockClick.Replace("{lnk_DATA}", "l=" + base.ZZLOGON_LANG + "&");
					strDockClick = strDockClick.Replace("{lnk_DbName}", this.DbName);
					strDockClick = strDockClick.Replace("{CAPTION}", objCaptions.Caption(objDockList.getValue("LABEL_ID")));
                // Each active dock, in ORDINAL order, adds one img tag whose tooltip is the
                // caption for its LABEL_ID.
                strDocks = strDocks + "\n" +
					"<img src='system/docks/" + objDockList.getValue("ICON_NAME") + "' title='" + objCaptions.Caption(objDockList.getValue("LABEL_ID")) + "' " + strDockClick + " " + strDockOut + " >";
						
					objDockList.MoveNext();
				}
			objDockList.Close();

			string strMainMenu="";
			string strMainCaption = "";
			string strMainUID = "";
			QueryRows objMenuList = new QueryRows(this.Trans);
			objMenuList.CommandText = "SELECT * FROM ZUMUTBLM "+
								"WHERE ACTIVE_BIT<>0 AND LNK_UID_CODE ='root' "+
								"ORDER BY ORDINAL";
			objMenuList.Open();
			// Only items linked to root become top-level tiles; each tile's click opens the
			// Navigator for that UID and toggles the product list.
			if(!objMenuList.EOF){
				while(!objMenuList.EOF){
					strMainCaption = objMenuList.getValue("LABEL_ID");
					strMainUID = objMenuList.getValue("UID_CODE");
					strMainCaption=objCaptions.Caption(strMainCaption.Trim());					
					strMainMenu = strMainMenu + "\n\n"+
						"<li id=\"ICON001\" class=\"grid\" style='width:96px;width:96px;cursor:default;'  onclick=\"WinNavigate('lnk_"+strMainUID+"','./UPl/Navigator.ashx?l=" + base.ZZLOGON_LANG + "&lnk_MU="+strMainUID+"','"+ strMainCaption + "',true);$('#moreProductList').toggle();\">"+
						"\n<span class=\"grid_icon grid_icon_inbox\">"+
						"\n<img src='system/desks/default.gif'>"+
						"\n</span>"+
						"\n<span>"+strMainCaption+"</span>"+
						"\n<em></em>"+
						"\n</li>";
					
					objMenuList.MoveNext();	
				}
			} else {
				// An empty menu still yields a non-breaking space, so the template placeholder
				// never becomes blank markup.
				strMainMenu = "&nbsp;";
			}
			objMenuList.Close();
				
			QueryRows objAutoList = new QueryRows(this.Trans); 
			// Rows match the user's logon ID, the user's role or the shared XDefault entry; only
			// rows with AUTO_BIT set open automatically.
			objAutoList.CommandText = "SELECT * FROM ZNDESKTM " +
				"WHERE (LOGON_ID='"+SqlText(this.ZZLOGON_ID)+"' OR ROLE_CODE='"+SqlText(strROLE_CODE)+"' OR LOGON_ID='XDefault') " +
				"AND AUTO_BIT<>0";
			objAutoList.Open();	
			string strXcfgLabelID = "";
			string strAutoOpenWin = "";
			string strAutoOpenID = "";
				while(!objAutoList.EOF){
					strXcfgLabelID =objAutoList.getValue("LABEL_ID");
					strAutoOpenID =objAutoList.getValue("UID_CODE");
					// Rows are not de-duplicated, so two matching rows with the same UID_CODE
					// produce two WinNavigate calls.
					strAutoOpenWin = strAutoOpenWin + 
						"WinNavigate('"+strAutoOpenID+"','UPl/l.ashx?l=" + base.ZZLOGON_LANG + "&u="+strAutoOpenID+"&','"+objCaptions.Caption(strXcfgLabelID)+"');\n";
						
					objAutoList.MoveNext();
				}
			objAutoList.Close();
			
			// The name may hold @, word characters, dots and spaces, so tokens such as
			// {$LOGON_LANG$} or {max_device_scale+4} are not matched.
			Regex objRegex = new Regex(@"\{(?<Variable>[\@\w\.\s]+)\}");
			// Matches are taken from the raw template before any substitution, so the later
			// caption loop sees every placeholder the template originally held.
			MatchCollection objMc = objRegex.Matches(sb.ToString());
			
			
			bool PrivateMessage = objSetting.getBoolean("ZZPrivateMessage","No");

			//	取得心跳網址
			string HeartBeat = string.Format("UPl/XLiveBlock.ashx?t={0}&l={2}&d={1}&lnk_Refresh=yes", base.ZZLOGON_SSD, base.DbName,base.ZZLOGON_LANG);
			string Navigator = string.Format("UPl/Navigator.ashx?t={0}&l={2}&d={1}", base.ZZLOGON_SSD, base.DbName,base.ZZLOGON_LANG);
			string XDesktop = string.Format("UPl/XDesktop.ashx?t={0}&l={2}&d={1}", base.ZZLOGON_SSD, base.DbName,base.ZZLOGON_LANG);
			StringBuilder objZZNavigator = new StringBuilder();
	
			// This click script is reused below for the {ZZXDesktop_Click} placeholder.
			string ZZXDesktop_Click = "WinNavigate('XDesktop','./" + XDesktop+"','" + objCaptions.Caption ("lbl_Home_Panel") + "',true);";
			objZZNavigator.Append("<table border=0 cellpadding='1' cellspacing=1>");
			objZZNavigator.Append("<tr>");
			objZZNavigator.Append("<td width='16' onclick=\"" + ZZXDesktop_Click + "\" style=\"cursor:pointer;\">");
			objZZNavigator.Append("<img src='system/skins/default/home.gif' width='16' height='16' hspace='0' vspace='0' border='0'>");
			objZZNavigator.Append("</td>");
			objZZNavigator.Append("<td NoWrap=1 onclick=\"" + ZZXDesktop_Click + "\" class=lblcss style=\"cursor:pointer;\">" + objCaptions.Caption ("lbl_Home_Panel"));
			objZZNavigator.Append("</td>");
			objZZNavigator.Append("</table>");
			
			// Only this Navigator table reaches the {ZZNavigator} placeholder.
			objZZNavigator = new StringBuilder();
			string ZZNavigator_Click = "WinNavigate('AsyncNavigator','./" + Navigator+"','" + objCaptions.Caption ("lbl_AsyncNavigator") + "',true);";
			objZZNavigator.Append("<table border=0 cellpadding='1' cellspacing=1>");
			objZZNavigator.Append("<tr>");
			objZZNavigator.Append("<td width='16' onclick=\"" + ZZNavigator_Click + "\" style=\"cursor:pointer;\">");
			objZZNavigator.Append("<img src='system/skins/default/navigator.gif' width='16' height='16' hspace='0' vspace='0' border='0'>");
			objZZNavigator.Append("</td>");
			objZZNavigator.Append("<td NoWrap=1 onclick=\"" + ZZNavigator_Click + "\" class=lblcss style=\"cursor:pointer;\">" + objCaptions.Caption ("lbl_AsyncNavigator") );
			objZZNavigator.Append("</td>");
			objZZNavigator.Append("</table>");

		    //	Ajax 心跳使用的
   		    sb = sb.Replace("{HeartBeat}",HeartBeat);  	

			//	專用程式的程式呼叫位置
   		    sb = sb.Replace("{Navigator}",Navigator);  	

			//	桌面程式的程式呼叫位置
   		    sb = sb.Replace("{XDesktop}",XDesktop);  	
   		    
   		    //	SSD
			sb = sb.Replace("{ZZLOGON_SSD}", base.ZZLOGON_SSD);
			sb = sb.Replace("{lnk_DbName}", base.DbName);
			// The language is lower-cased only for this placeholder; the URLs above use it as
			// stored.
			sb = sb.Replace("{$LOGON_LANG$}", base.ZZLOGON_LANG.ToLower());

		    
 
		    // {ZZLOGON_ID} receives the HTML-encoded user name, not the logon ID.
		    sb = sb.Replace("{ZZLOGON_ID}",  strLOGON_NAME);
		    sb = sb.Replace("{ZZROLE_NAME}", strROLE_NAME);
  
		    sb = sb.Replace("{ZZMAIN_MENU}", strMainMenu);
  
    		sb = sb.Replace("{ZZNavigator}", objZZNavigator.ToString ());
			
  		    sb = sb.Replace("{ZZDocks}", strDocks);
  	
  		    sb = sb.Replace("{device_scale}",HttpUtility.HtmlEncode(objXLive[base.ZZLOGON_SSD].getValue ("device_scale")));
			
			//	必須依照 DESKTOP 的設定更改使用偏好
			if (objXLive[base.ZZLOGON_SSD].getValue ("device_scale") == "24") {
  		      	// A device scale of 24 maps to 32, 48 and 225, and 32 maps to 48, 65 and 300; any
  		      	// other scale leaves these placeholders unreplaced here.
  		      	sb = sb.Replace("{max_device_scale}", "32");
  		      	sb = sb.Replace("{max_device_scale+4}", "48");
  		      	sb = sb.Replace("{max_device_scale*4}", "225");
			} else if (objXLive[base.ZZLOGON_SSD].getValue ("device_scale") == "32") {
  		      	sb = sb.Replace("{max_device_scale}", "48");
  		      	sb = sb.Replace("{max_device_scale+4}", "65");
  		      	sb = sb.Replace("{max_device_scale*4}", "300");
			}
  		    sb = sb.Replace("{ZZXDesktop_Click}", ZZXDesktop_Click);
  		    // The task window hook is replaced with an empty string, so that placeholder renders
  		    // as nothing.
  		    sb = sb.Replace("{ZZTaskWindow_Click}", "");
  		    sb = sb.Replace("{ZZNavigator_Click}", ZZNavigator_Click);
			
			// Adding lnk_MU=SYS_ADMIN to the Navigator URL opens it on the system administration
			// menu.
			string ZZSystemNavigator_Click = "WinNavigate('AsyncSystemNavigator','./" + Navigator+"&lnk_MU=SYS_ADMIN','" + objCaptions.Caption ("lbl_System_Navigator") + "',true);";
  		    sb = sb.Replace("{ZZSystemNavigator_Click}", ZZSystemNavigator_Click);
  		    sb = sb.Replace("{ZZAUTO_START}", strAutoOpenWin);


			// Placeholders already replaced above are no longer in the buffer, so their Replace
			// here does nothing; any remaining one, such as {lbl_Home_Panel}, becomes the caption
			// for that label ID.
			for (int i = 0; i < objMc.Count;i++){
				string strPlaceholder = objMc[i].Value;
				string strLabelID = strPlaceholder;
				// Removing the braces turns the placeholder into the label ID passed to Caption.
				strLabelID = strLabelID.Replace("{","");
				strLabelID = strLabelID.Replace("}","");
				string strCaption = objCaptions.Caption (strLabelID);
				sb = sb.Replace(strPlaceholder, strCaption);				
			} //	Replace 註解
			// The whole page is written in a single call only after every substitution is done.
			objTextWriter.Write(sb);
		}
		#endregion
	}
}
