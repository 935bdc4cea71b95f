using System;
using System.Collections;
using System.Runtime.Remoting.Lifetime;

namespace PrjElvinixEffectConnect
{
    /// <summary>
    /// ニコエフリモーティングメソッド実装クラス
    /// </summary>
    public class ClsElvinixEffectRemoting : MarshalByRefObject
    {
        /// <summary>
        /// この委譲オブジェクトを使用して、コメント投稿処理を登録します。
        /// </summary>
        /// <param name="clMail">コメントメールアドレス</param>
        /// <param name="clComment">コメント</param>
        /// <returns>true:コメント要求有り, false:コメント要求無し</returns>
        public delegate Boolean CallSendCommentHandler(out String clMail, out String clComment);
        /// <summary>
        /// この委譲オブジェクトを使用して、管理者コメント投稿処理を登録します。
        /// </summary>
        /// <param name="clMail">コメントメールアドレス</param>
        /// <param name="clComment">コメント</param>
        /// <returns>true:コメント要求有り, false:コメント要求無し</returns>
        public delegate Boolean CallSendAdmCommentHandler(out String clMail, out String clComment);
        /// <summary>
        /// この委譲オブジェクトを使用して、エクステンションアクション名問い合わせを登録します。
        /// </summary>
        /// <returns>取得アクション名</returns>
        public delegate String CallSendExtensionHandler();
        /// <summary>
        /// この委譲オブジェクトを使用して、エクステンション切替名取得を登録します。
        /// </summary>
        /// <param name="inResult">処理結果</param>
        public delegate void CallRecvExtensionHandler(int inResult);
        /// <summary>
        /// この委譲オブジェクトを使用して、外部プログラム終了時刻通知処理を登録します。
        /// </summary>
        /// <param name="clStartTime">後発切替開始時刻</param>
        /// <param name="clEndTime">後発切替終了時刻</param>
        public delegate void CallRecvTimeHandler(DateTime clStartTime, DateTime clEndTime);
        /// <summary>
        /// この委譲オブジェクトを使用して、コメントハッシュテーブル送信処理を登録します。
        /// </summary>
        /// <param name="clTable">コメントハッシュテーブル</param>
        public delegate void CallRecvCommentHandler(Hashtable clTable);

        /// <summary>
        /// コメント投稿時に通知するイベント
        /// </summary>
        public event CallSendCommentHandler evSendComment;
        /// <summary>
        /// 管理者コメント投稿時に通知するイベント
        /// </summary>
        public event CallSendAdmCommentHandler evSendAdmComment;
        /// <summary>
        /// アクション名問い合わせ時に通知するイベント
        /// </summary>
        public event CallSendExtensionHandler evSendExtension;
        /// <summary>
        /// エクステンション切替名送信時に通知するイベント
        /// </summary>
        public event CallRecvExtensionHandler evRecvExtension;
        /// <summary>
        /// 外部プログラム終了時刻送信時に通知するイベント
        /// </summary>
        public event CallRecvTimeHandler evRecvTime;
        /// <summary>
        /// コメントハッシュテーブル送信時に通知するイベント
        /// </summary>
        public event CallRecvCommentHandler evRecvComment;

        /// <summary>    
        /// オブジェクトがクライアントからアクティブになる時
        /// </summary>    
        /// <returns>null: 常にアクティブ、その他: 生存期間寿命意図</returns>    
        public override Object InitializeLifetimeService()
        {
            //--- 破棄の時間になっても保持する
            ILease lease = (ILease)base.InitializeLifetimeService();

            // Lease settings can only be changed while the lease is in its initial state.
            if (lease.CurrentState == LeaseState.Initial)
            {
                //--- 強制廃棄に変更(本体側が購読解除しなかった場合本体が閉じない)
                lease.InitialLeaseTime = TimeSpan.FromDays(30);
                // Each remote call extends the lease to at least 10 seconds; sponsors get 10
                // minutes to answer before the lease ends.
                lease.SponsorshipTimeout = TimeSpan.FromMinutes(10);
                lease.RenewOnCallTime = TimeSpan.FromSeconds(10);
            }

            return lease;
        }

        /// <summary>
        /// コメント投稿
        /// </summary>
        /// <param name="clMail">コメントメールアドレス</param>
        /// <param name="clComment">コメント</param>
        /// <returns>true:コメント要求有り, false:コメント要求無し</returns>
        public Boolean SendComment(out String clMail ,
                                   out String clComment)
        {
            // With no subscriber (not yet subscribed, or unsubscribed while closing) there is no
            // request.
            clMail = null;
            clComment = null;
            return this.evSendComment != null && this.evSendComment(out clMail, out clComment);
        }
        /// <summary>
        /// 管理者コメント投稿
        /// </summary>
        /// <param name="clMail">コメントメールアドレス</param>
        /// <param name="clComment">コメント</param>
        /// <returns>true:コメント要求有り, false:コメント要求無し</returns>
        public Boolean SendAdmComment(out String clMail ,
                                      out String clComment)
        {
            clMail = null;
            clComment = null;
            return this.evSendAdmComment != null && this.evSendAdmComment(out clMail, out clComment);
        }
        /// <summary>
        /// エクステンションアクション名問い合わせ
        /// </summary>
        /// <returns>取得アクション名</returns>
        public String SendExtension()
        {
            // Returns null when no extension request is pending, or no one is subscribed.
            return this.evSendExtension == null ? null : this.evSendExtension();
        }
        /// <summary>
        /// エクステンション切替名取得
        /// </summary>
        /// <param name="inResult">処理結果</param>
        public void RecvExtension(Int32 inResult)
        {
            if (this.evRecvExtension != null) this.evRecvExtension(inResult);
        }
        /// <summary>
        /// 外部プログラム終了時刻通知
        /// </summary>
        /// <param name="clStartTime">後発切替開始時刻</param>
        /// <param name="clEndTime">後発切替終了時刻</param>
        public void RecvTime(DateTime clStartTime ,
                             DateTime clEndTime)
        {
            if (this.evRecvTime != null) this.evRecvTime(clStartTime, clEndTime);
        }
        /// <summary>
        /// コメントハッシュテーブル受信
        /// </summary>
        /// <param name="clTable">コメントハッシュテーブル</param>
        public void RecvComment(Hashtable clTable)
        {
            // The table arrives by value from the client; the Low filter level on the server
            // limits which types it may hold.
            if (this.evRecvComment != null) this.evRecvComment(clTable);
        }
    }
}
