/*
 * Holds one comment's fields as strings plus an integer number, all set to empty or zero so none
 * starts null; Clone returns a shallow copy of every field.
 */
namespace PrjElvinixEffect
{
	//エフェクトコメント情報
	public class ClsCommentInfo
	{
		public string thread;
		public int no;
		public string chat;
		public string vpos;
		public string date;
		public string mail;
		public string user_id;
		public string premium;
		public string anonymity;
		public string name;

		public ClsCommentInfo()
		{
			thread = "";
			no = 0;
			chat = "";
			vpos = "";
			date = "";
			mail = "";
			user_id = "";
			premium = "";
			anonymity = "";
			name = "";
		}

		public ClsCommentInfo Clone()
		{
			return this.MemberwiseClone() as ClsCommentInfo;
		}
	}
}
