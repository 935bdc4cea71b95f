/*
 * Sets up an IPC remoting server and connects it to queues and state inside this process. The
 * constructor registers an IPC channel, creates a ClsElvinixEffectRemoting object, points each of
 * its events at a private method here and publishes it. A client process can then poll for queued
 * comments and a pending extension request, and push back results, times and comments. Outgoing
 * comments are added with AddSendComment or AddSendAdmComment and handed out first in, first out,
 * while SetExtension arms one request that GetExtension hands out once. Incoming calls are
 * forwarded to FormEffect static methods, and two lock objects guard the comment queues and the
 * extension state separately.
 */
using System;
using System.Collections;
using System.Threading;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Serialization.Formatters;
using System.Security.Principal;

namespace PrjElvinixEffectConnect
{
    /// <summary>
    /// IPC通信管理
    /// </summary>
    public class ClsIpcManager
    {
        //--- 属性

        //--- メソッド
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ClsIpcManager()
        {
            // step records how far setup got, so the logged error shows the failing stage: 0 while
            // creating the lists, 1 for the extension fields, 2 for the channel, 3 for creating
            // and publishing the remoting object.
            int step = 0;

            try
            {
                //--- ロック用オブジェクト
                this.mSyncObject_Comment = new Object();
                // The mail and comment lists are parallel: entry i of one belongs to entry i of
                // the other, and the code here adds and removes them in pairs.
                this.mMailList = new ArrayList();
                this.mCommentList = new ArrayList();
                this.mAdmMailList = new ArrayList();
                this.mAdmCommentList = new ArrayList();
                step = 1;
                this.mSyncObject_Extension = new Object();
                this.mExtension = null;
                this.mOKTabName = null;
                this.mOKBtnName = null;
                this.mNGTabName = null;
                this.mNGBtnName = null;
                step = 2;

                //--- チャンネル生成
                IDictionary clChannelProps = new Hashtable();
                // A client reaches the object through this port name together with the URI
                // "Remoting" passed to Marshal below.
                clChannelProps["portName"] = "ElvinixEffect";
                using (WindowsIdentity clIdentity = WindowsIdentity.GetCurrent())
                {
                    // authorizedGroup is set to the current Windows user's name, naming that
                    // account as the one the channel authorizes.
                    clChannelProps["authorizedGroup"] = clIdentity.Name;
                }
                BinaryServerFormatterSinkProvider clSinkProvider = new BinaryServerFormatterSinkProvider();
                // TypeFilterLevel.Low keeps the binary formatter at its low deserialization level
                // for incoming calls.
                clSinkProvider.TypeFilterLevel = TypeFilterLevel.Low;
                this.mServerChannel = new IpcServerChannel(clChannelProps, clSinkProvider);
                // The second argument, false, registers the channel without the remoting
                // ensureSecurity option.
                ChannelServices.RegisterChannel(this.mServerChannel, false);
                step = 3;

                //--- ニコエフリモーティングクラス生成
                this.mElvinixEffectRemoting = new ClsElvinixEffectRemoting();

                //--- イベント登録
                //----コメント投稿
                this.mElvinixEffectRemoting.evSendComment += new ClsElvinixEffectRemoting.CallSendCommentHandler(this.SendComment);
                // Each remote call is forwarded to a private method here; every handler is
                // attached before Marshal exposes the object.
                this.mElvinixEffectRemoting.evSendAdmComment += new ClsElvinixEffectRemoting.CallSendAdmCommentHandler(this.SendAdmComment);
                //----アクション名送信
                this.mElvinixEffectRemoting.evSendExtension += new ClsElvinixEffectRemoting.CallSendExtensionHandler(this.SendExtension);
                //----アクション名受信
                this.mElvinixEffectRemoting.evRecvExtension += new ClsElvinixEffectRemoting.CallRecvExtensionHandler(this.RecvExtension);
                //----開始・終了時刻通知
                this.mElvinixEffectRemoting.evRecvTime += new ClsElvinixEffectRemoting.CallRecvTimeHandler(this.RecvTime);
                //----コメント受信
                this.mElvinixEffectRemoting.evRecvComment += new ClsElvinixEffectRemoting.CallRecvCommentHandler(this.RecvComment);

                //--- ニコエフリモーティングクラス登録
                RemotingServices.Marshal(this.mElvinixEffectRemoting ,
                                         "Remoting" ,
                                         typeof(ClsElvinixEffectRemoting));
                step = 4;
            }
            catch (Exception exc)
            {
                // Failures are logged, not thrown, so the object is still built. If setup stopped
                // at step 2 or 3, the queues work locally but no client can reach them.
                PrjElvinixEffect.ClsTool.Error("ClsIpcManager", "ClsIpcManager", exc.Message + " (" + step + ")");
            }
        }

        /// <summary>
        /// 廃棄処理
        /// </summary>
        public void Dispose()
        {
            // Only the field is cleared; the channel is not unregistered, and the remoting object
            // stays published.
            this.mServerChannel = null;
        }

        /// <summary>
        /// エフェクトから送信したいコメント登録
        /// </summary>
        /// <param name="clMail">コメントメールアドレス</param>
        /// <param name="clComment">登録コメント</param>
        public void AddSendComment(String clMail, String clComment)
        {
            // A null mail or comment drops the pair, so the two lists stay in step; empty strings
            // are accepted.
            if (clMail == null)
            {
                return;
            }
            if (clComment == null)
            {
                return;
            }

            // This lock is shared with the admin queue, so adds and takes on either queue never
            // overlap.
            try
            {
                //--- 排他処理
                Monitor.Enter(this.mSyncObject_Comment);

                //--- コメント生成
                this.mMailList.Add(clMail);
                this.mCommentList.Add(clComment);
            }
            finally
            {
                //--- 排他解除
                Monitor.Exit(this.mSyncObject_Comment);
            }
        }

        /// <summary>
        /// エフェクトから送信したいコメント登録
        /// </summary>
        /// <param name="clMail">コメントメールアドレス</param>
        /// <param name="clComment">登録コメント</param>
        public void AddSendAdmComment(String clMail, String clComment)
        {
            // Same rules as AddSendComment, but for the admin lists that GetSendAdmComment reads.
            if (clMail == null)
            {
                return;
            }
            if (clComment == null)
            {
                return;
            }

            try
            {
                //--- 排他処理
                Monitor.Enter(this.mSyncObject_Comment);

                //--- コメント生成
                this.mAdmMailList.Add(clMail);
                this.mAdmCommentList.Add(clComment);
            }
            finally
            {
                //--- 排他解除
                Monitor.Exit(this.mSyncObject_Comment);
            }
        }

        /// <summary>
        /// コメント送信要求を取得する
        /// (一定時間ずっと問い合わせたいので、メールアドレスもない空の場合も受け付ける)
        /// </summary>
        /// <param name="clMail">取得コメントメールアドレス</param>
        /// <param name="clComment">取得保持コメント</param>
        /// <returns>true:コメント要求有り, false:コメント要求無し</returns>
        public bool GetSendComment(out String clMail, out String clComment)
        {
            // The outputs are set to null first so they are defined when false is returned. A
            // return inside try still runs finally, which releases the lock.
            clMail = null;
            clComment = null;

            try
            {
                //--- 排他処理
                Monitor.Enter(this.mSyncObject_Comment);

                // The counts are read under the same lock as the dequeue, so two polls never
                // take one comment.
                if (this.mMailList.Count <= 0)
                {
                    return false;
                }
                if (this.mCommentList.Count <= 0)
                {
                    return false;
                }

                //--- コメント生成
                clMail = this.mMailList[0] as String;
                clComment = this.mCommentList[0] as String;
                // The oldest pair is taken: index 0 is read, then removed. For example, after
                // adding A then B, the first call gets A and the second gets B.
                this.mMailList.RemoveAt(0);
                this.mCommentList.RemoveAt(0);
            }
            finally
            {
                //--- 排他解除
                Monitor.Exit(this.mSyncObject_Comment);
            }

            // true comes back only after a pair was removed; a poll with nothing queued gets false
            // and two nulls.
            return true;
        }

        /// <summary>
        /// 管理者コメント送信要求を取得する
        /// (一定時間ずっと問い合わせたいので、メールアドレスもない空の場合も受け付ける)
        /// </summary>
        /// <param name="clMail">取得コメントメールアドレス</param>
        /// <param name="clComment">取得保持コメント</param>
        /// <returns>true:コメント要求有り, false:コメント要求無し</returns>
        public bool GetSendAdmComment(out String clMail, out String clComment)
        {
            // Same first-in, first-out take as GetSendComment, on the admin lists and under the
            // same lock.
            clMail = null;
            clComment = null;

            try
            {
                //--- 排他処理
                Monitor.Enter(this.mSyncObject_Comment);

                if (this.mAdmMailList.Count <= 0)
                {
                    return false;
                }
                if (this.mAdmCommentList.Count <= 0)
                {
                    return false;
                }

                //--- コメント生成
                clMail = this.mAdmMailList[0] as String;
                clComment = this.mAdmCommentList[0] as String;
                this.mAdmMailList.RemoveAt(0);
                this.mAdmCommentList.RemoveAt(0);
            }
            finally
            {
                //--- 排他解除
                Monitor.Exit(this.mSyncObject_Comment);
            }

            return true;
        }

        /// <summary>
        /// エクステンション出力切替名登録
        /// </summary>
        /// <param name="clOKTabName">正常時タブ名</param>
        /// <param name="clOKBtnName">正常時ボタン名</param>
        /// <param name="clNGTabName">異常タブ名</param>
        /// <param name="clNGBtnName">異常時ボタン名</param>
        public void SetExtension(String clOKTabName,
                                 String clOKBtnName,
                                 String clNGTabName,
                                 String clNGBtnName)
        {
            try
            {
                //--- 排他処理
                Monitor.Enter(this.mSyncObject_Extension);

                // mExtension is set to "0" as the pending value that GetExtension hands out. A
                // second SetExtension before it is taken overwrites the names and still leaves one
                // request pending.
                this.mExtension = "0";
                this.mOKTabName = clOKTabName;
                this.mOKBtnName = clOKBtnName;
                this.mNGTabName = clNGTabName;
                this.mNGBtnName = clNGBtnName;
            }
            finally
            {
                //--- 排他解除
                Monitor.Exit(this.mSyncObject_Extension);
            }
        }

        /// <summary>
        /// エクステンション出力切替名取得
        /// </summary>
        /// <returns>取得エクステンション出力切替名(nullの場合取得できない)</returns>
        public String GetExtension()
        {
            String value;

            try
            {
                //--- 排他処理
                Monitor.Enter(this.mSyncObject_Extension);

                value = this.mExtension;
                // Reading the value clears it, so only the first poll after SetExtension gets
                // non-null; later polls get null until SetExtension runs again.
                this.mExtension = null;
            }
            finally
            {
                //--- 排他解除
                Monitor.Exit(this.mSyncObject_Extension);
            }

            return value;
        }

        /// <summary>
        /// エクステンション出力正常切替名取得
        /// </summary>
        /// <param name="clTabName">取得タブ名</param>
        /// <param name="clBtnName">取得ボタン名</param>
        public void GetOKActName(out String clTabName,
                                 out String clBtnName)
        {
            // Read without taking mSyncObject_Extension. The names outlive the clearing in
            // GetExtension, so RecvExtension can still use them after the request was handed out.
            clTabName = this.mOKTabName;
            clBtnName = this.mOKBtnName;
        }

        /// <summary>
        /// エクステンション出力異常切替名取得
        /// </summary>
        /// <param name="clTabName">取得タブ名</param>
        /// <param name="clBtnName">取得ボタン名</param>
        public void GetNGActName(out String clTabName,
                                 out String clBtnName)
        {
            clTabName = this.mNGTabName;
            clBtnName = this.mNGBtnName;
        }

        //--- プライベート

        //--- 属性
        /// <summary>IPCサーバーチャンネル</summary>
        protected IpcServerChannel mServerChannel = null;
        /// <summary>リモーティング通信用クラス</summary>
        protected ClsElvinixEffectRemoting mElvinixEffectRemoting = null;

        /// <summary>コメント関連データ取得用ロックオブジェクト</summary>
        private Object mSyncObject_Comment = null;
        /// <summary>取得保持コメントメールアドレス</summary>
        private ArrayList mMailList = null;
        /// <summary>取得保持コメント</summary>
        private ArrayList mCommentList = null;
        /// <summary>管理者取得保持コメントメールアドレス</summary>
        private ArrayList mAdmMailList = null;
        /// <summary>管理者取得保持コメント</summary>
        private ArrayList mAdmCommentList = null;

        /// <summary>エクステンション関連データ取得用ロックオブジェクト</summary>
        private Object mSyncObject_Extension = null;
        /// <summary>エクステンション出力切替名</summary>
        private String mExtension = null;
        /// <summary>正常時タブ名</summary>
        private String mOKTabName = null;
        /// <summary>正常時ボタン名</summary>
        private String mOKBtnName = null;
        /// <summary>異常時タブ名</summary>
        private String mNGTabName = null;
        /// <summary>異常時ボタン名</summary>
        private String mNGBtnName = null;

        //--- メソッド

        /// <summary>
        /// コメント投稿イベント
        /// </summary>
        /// <param name="clMail">取得コメントメールアドレス</param>
        /// <param name="clComment">取得保持コメント</param>
        /// <returns>true:コメント要求有り, false:コメント要求無し</returns>
        private bool SendComment(out String clMail, out String clComment)
        {
            // These private handlers are attached to the remoting events in the constructor. Each
            // forwards to the public method of the same purpose, so remote polls and local calls
            // share the same queues and locks.
            return this.GetSendComment(out clMail, out clComment);
        }

        /// <summary>
        /// 管理者取得保持コメント投稿イベント
        /// </summary>
        /// <param name="clMail">取得コメントメールアドレス</param>
        /// <param name="clComment">取得保持コメント</param>
        /// <returns>true:コメント要求有り, false:コメント要求無し</returns>
        private bool SendAdmComment(out String clMail, out String clComment)
        {
            return this.GetSendAdmComment(out clMail, out clComment);
        }

        /// <summary>
        /// エクステンションアクション名問い合わせイベント
        /// </summary>
        /// <returns>取得アクション名</returns>
        private String SendExtension()
        {
            return this.GetExtension();
        }

        /// <summary>
        /// エクステンション切替名送信イベント
        /// </summary>
        /// <param name="inResult">処理結果</param>
        private void RecvExtension(int inResult)
        {
            String clTabName;
            String clBtnName;

            // A result of 0 runs the OK tab and button pair, and any other value the NG pair, both
            // from the last SetExtension. Before any SetExtension, both pairs are null.
            if (inResult == 0)
            {
                //--- 処理終了
                this.GetOKActName(out clTabName, out clBtnName);
                PrjElvinixEffect.FormEffect.ExecEffectComment(clTabName, clBtnName, null);
            }
            else
            {
                //--- 処理なし
                this.GetNGActName(out clTabName, out clBtnName);
                PrjElvinixEffect.FormEffect.ExecEffectComment(clTabName, clBtnName, null);
            }
        }

        /// <summary>
        /// 外部プログラム終了時刻通知イベント
        /// </summary>
        /// <param name="clStartTime">後発切替開始時刻</param>
        /// <param name="clEndTime">後発切替終了時刻</param>
        private void RecvTime(DateTime clStartTime, DateTime clEndTime)
        {
            // ts1 is the time already elapsed since the start and ts2 the time left until the end.
            // For example, a start 2 s ago and an end in 5 s give about 2000 and 5000 ms; either
            // value goes negative if the start lies ahead or the end has passed.
            TimeSpan ts1 = DateTime.Now - clStartTime;
            TimeSpan ts2 = clEndTime - DateTime.Now;
            
            PrjElvinixEffect.FormEffect.ExecActionTime(ts1.TotalMilliseconds, ts2.TotalMilliseconds);
        }

        /// <summary>
        /// 外部プログラムからコメント送信通知イベント
        /// </summary>
        /// <param name="clTable">コメントハッシュテーブル</param>
        private void RecvComment(Hashtable clTable)
        {
            // A null table, or one without a "no" entry, is ignored.
            if (clTable == null)
            {
                return;
            }
            if (clTable["no"] == null)
            {
                return;
            }

            PrjElvinixEffect.ClsCommentInfo data = new PrjElvinixEffect.ClsCommentInfo();

            data.no = (clTable["no"] != null) ? Convert.ToInt32(clTable["no"]) : 0;
            // A missing key gives "", but a value that is present and not a String becomes null
            // through as.
            data.chat = (clTable["chat"] != null) ? clTable["chat"] as String : "";
            data.vpos = (clTable["vpos"] != null) ? clTable["vpos"] as String : "";
            data.date = (clTable["date"] != null) ? clTable["date"] as String : "";
            data.mail = (clTable["mail"] != null) ? clTable["mail"] as String : "";
            data.user_id = (clTable["user_id"] != null) ? clTable["user_id"] as String : "";
            data.premium = (clTable["premium"] != null) ? clTable["premium"] as String : "";
            data.anonymity = (clTable["anonymity"] != null) ? clTable["anonymity"] as String : "";
            data.name = (clTable["name"] != null) ? clTable["name"] as String : "";
            // gno is passed alongside the list rather than stored on the comment.
            String gno = (clTable["gno"] != null) ? clTable["gno"] as String : "";

            // The single comment is wrapped in a list because this ExecEffectComment overload
            // takes a list.
            ArrayList list = new ArrayList();
            list.Add(data);

            PrjElvinixEffect.FormEffect.ExecEffectComment(list, gno);
        }
    }
}
