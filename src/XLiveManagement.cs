using System;
using System.Collections.Concurrent;
using System.Collections.Specialized;

namespace Dot.StreamObject {
	/// <summary>
	/// 一個線上 session 的值
	/// </summary>
	public class XLiveSession : NameValueCollection {
		public string getValue(string strName) {
			return this[strName] ?? "";
		}
	}

	/// <summary>
	/// 記憶體中所有線上 session, 以 token 為鍵
	/// </summary>
	public class XLiveManagement {
		private static readonly XLiveManagement objInstance = new XLiveManagement();
		private readonly ConcurrentDictionary<string, XLiveSession> objSessions = new ConcurrentDictionary<string, XLiveSession>();

		public static XLiveManagement getInstance() {
			return objInstance;
		}

		public XLiveSession this[string strToken] {
			get {
				XLiveSession objSession;
				objSessions.TryGetValue(strToken, out objSession);
				return objSession;
			}
		}

		/// <summary>
		/// 登入: 以新的 token 存入 session 並傳回 token
		/// </summary>
		public string addSession(XLiveSession objSession) {
			string strToken = Guid.NewGuid().ToString("N");
			objSessions[strToken] = objSession;
			return strToken;
		}
	}
}
