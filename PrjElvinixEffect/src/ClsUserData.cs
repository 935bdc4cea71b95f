/*
 * Holds per-user display and moderation state with defaults: white background, black text, GREEN
 * NG state, group G3, image 0 and comment number -1.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;

namespace PrjElvinixEffect
{
	//ユーザーデータ情報
	public class ClsUserData
	{
		public string mName;								//名前
		public Color mBackColor;							//背景の色
		public Color mForeColor;							//前景の色
		public EN_NG mNG;									//NGフラグ
		public DateTime mLimit;								//コメントの有効期限
		public int mImage;									//画像登録番号:0が初期状態
		public int mNo;										//最新のコメント番号
		public bool mYellowCardFlg;							//イエローカードフラグ
		public EN_GROUP mGroup;								//グループ番号

		public ClsUserData(string clUserID)
		{
			mName = "";
			mBackColor = Color.White;
			mForeColor = Color.Black;
			mNG = EN_NG.GREEN;
			// IDs made only of digits expire 100 years from now and any other ID after 7 days, so
			// 12345 gets the long limit and ab12 the short one.
			if (Regex.IsMatch(clUserID, "^[0-9]+$"))
			{
				mLimit = DateTime.Now.AddYears(100);
			}
			else
			{
				mLimit = DateTime.Now.AddDays(7.0);
			}
			mImage = 0;
			mNo = -1;
			mYellowCardFlg = false;
			mGroup = EN_GROUP.G3;
		}
	}
}
