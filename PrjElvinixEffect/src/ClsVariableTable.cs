/*
 * Keeps one process-wide table of string values under normalized string keys, shared through
 * static members. Every entry point first passes the key through CngKey, so " Foo" and "FOO" both
 * reach the entry "foo". SetValue trims the value, refuses keys in the reserved list by returning
 * a message, and returns null when it stores. Lookups, writes, removal and key listing each hold
 * the mSync monitor around the table access.
 */
using System;
using System.Collections;
using System.Threading;
namespace PrjElvinixEffect {
	//--------------------------------------------------------------------//
	// [ClsVariableTable]
	//	値を保管するテーブル・クラス
	//--------------------------------------------------------------------//
	public class ClsVariableTable {
		//----------------------------------//
		// [definition] プライベート定義
		//----------------------------------//
		#region プライベート定義
		private static Object		mSync=new Object();
		/// <summary>
		/// Holds the normalized keys mapped to trimmed values; only SetValue adds entries.
		/// </summary>
		private static Hashtable	mTable=new Hashtable();				// テーブル
		/// <summary>
		/// Keys are compared with these after normalization, so " Chat " becomes "chat" and is
		/// refused.
		/// </summary>
		private static String[]		mReservedKeys						// 予約語
			={"no","vpos","date","mail","user_id","premium","anonymity","name","chat","center","right","bottom"};
		#endregion
		//----------------------------------//
		// [static method] キーの外部変換
		//----------------------------------//
		#region キーの外部変換
		public static String CngKey(String clKey)
		{
			// A null key throws here from Trim, before any lock is taken.
			clKey=clKey.Trim();								// 半角空白を取る
			clKey=clKey.ToLower();							// 小文字に変更
			return(clKey);
		}
		#endregion
		//----------------------------------//
		// [static method] 値の外部変換
		//----------------------------------//
		#region 値の外部変換
		public static String CngValue(String clValue)
		{
			clValue=clValue.Trim();							// 半角空白を取る
			return(clValue);
		}
		#endregion
		//----------------------------------//
		// チェック
		//----------------------------------//
		#region チェック
		public static bool ChkValue(String clKey)
		{
			clKey=CngKey(clKey);							// キーを変換する
			return(mTable.Contains(clKey));					// 存在チェック
		}
		#endregion
		//----------------------------------//
		// 取得
		//----------------------------------//
		#region 取得
		public static String GetValue(String clKey)
		{
			String			clRes=null;
			clKey=CngKey(clKey);							// キーを変換する
			Monitor.Enter(mSync);
			try {
				// Gives null for an absent key; stored values are never null, since CngValue
				// throws on a null value first.
				clRes=mTable[clKey] as String;
			} finally {
				Monitor.Exit(mSync);
			}
			return(clRes);
		}
		#endregion
		//----------------------------------//
		// 登録
		//----------------------------------//
		#region 登録
		public static String SetValue(String clKey,String clValue)
		{
			int				clLoop;
			int				clSize;

			clKey  =CngKey(clKey);							// キーを変換する
			clValue=CngValue(clValue);						// 値を変換する

			clSize=mReservedKeys.Length;
			for (clLoop=0;clLoop<clSize;clLoop++) {
				if (clKey==mReservedKeys[clLoop]) {
					// A non-null return means nothing was stored.
					return(clKey+"は予約語です。"+Environment.NewLine+"予約語は登録できません。");
				}
			}
			Monitor.Enter(mSync);
			try {
				// Adds or overwrites, so setting an existing key replaces its value.
				mTable[clKey]=clValue;
			} finally {
				Monitor.Exit(mSync);
			}
			return(null);
		}
		#endregion
		//----------------------------------//
		// 削除
		//----------------------------------//
		#region 削除
		public static void DelValue(String clKey)
		{
			clKey=CngKey(clKey);							// キーを変換する
			Monitor.Enter(mSync);
			try {
				mTable.Remove(clKey);
			} finally {
				Monitor.Exit(mSync);
			}
		}
		#endregion
		//----------------------------------//
		// [取得] キー一覧
		//----------------------------------//
		#region [取得] キー一覧
		public static ArrayList GetAllKey() {
			// Keys are copied under the lock, so callers can walk the list while other threads
			// change the table.
			ArrayList		clRes=new ArrayList();

			Monitor.Enter(mSync);
			try {
				foreach(String clKey in mTable.Keys) {
					clRes.Add(clKey);
				}
			} finally {
				Monitor.Exit(mSync);
			}
			return clRes;
		}
		#endregion
	}
}
