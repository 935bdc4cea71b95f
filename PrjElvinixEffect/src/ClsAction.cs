/*
 * Holds the settings of one action and the comment data tied to it, filled one key/value pair at a
 * time through SetMember. Plain keys set typed fields, whose defaults come from the constructor.
 * Any key containing "com" followed by a digit is stored as a command in two tables: the split
 * tokens go in mComTable and the raw line in mComLineTable, read back with GetCom and GetComLine.
 * SetValue, ChkValue and the GetValue methods pass straight through to ClsVariableTable, so all
 * instances see the same values. Clone gives each copy its own command tables, and Dispose empties
 * and drops them, after which both getters return null.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace PrjElvinixEffect
{
    /// <summary>
    /// アクション情報クラス
    /// </summary>
    public class ClsAction
    {
        /// <summary>時刻フラグ</summary>
        public bool mTimeFlg;
        /// <summary>画像名</summary>
        public string mName;
        /// <summary>幅</summary>
        public int mWidth;
        /// <summary>高さ</summary>
        public int mHeight;
        /// <summary>表示モード</summary>
        public EN_MODE mMode;
        /// <summary>キャラ被り禁止フラグ</summary>
        public bool mBlock;
        /// <summary>上書きフラグ</summary>
        public bool mForce;
        /// <summary>塗りつぶし色</summary>
        public string mBackColor;
        /// <summary>線色</summary>
        public string mForeColor;
        /// <summary>レイヤー</summary>
        public int mLayer;

        /// <summary>コメントパラメータ対応表。コメントにマッチするとデータ取得して置き換えに使用する</summary>
        public Hashtable mComTable;

        /// <summary>コメントライン対応表。表記テーブルを残しておく</summary>
        public Hashtable mComLineTable;

        /// <summary>コメントしたタイミング</summary>
        public string mComTime;

        /// <summary>コメント内容</summary>
        public string mComChat;
        /// <summary>コメントしたユーザーID</summary>
        public string mComUser_id;
        /// <summary>コメントのナンバー</summary>
        public string mComNo;
        /// <summary>コメントのメール属性</summary>
        public string mComMail;
        /// <summary>コメントの匿名属性</summary>
        public string mComName;
        /// <summary>コメントのグループ属性</summary>
        public string mComGroup;
        /// <summary>コメントのプレミアム属性</summary>
        public string mComPremium;

        /// <summary>マウスの位置に配置する文字</summary>
        public char mKeyChar;

        /// <summary>
        /// アタッチ予定のタグ
        /// </summary>
        public string mAttachTag;
        
        /// <summary>
        /// 初期化
        /// </summary>
        public ClsAction()
        {
            //--- 初期化
            this.mTimeFlg = false;
            // '\0' marks that no key character is set; SetMember replaces it with the first
            // character of a keychar value.
            this.mKeyChar = '\0';
            
            this.mName = null;
            this.mWidth = 75;
            this.mHeight = 44;
            this.mMode = EN_MODE.ADD;
            this.mBlock = false;
            this.mForce = false;
            this.mBackColor = null;
            this.mForeColor = null;
            // 3 is also the value SetMember uses for a null layer and the top of its 0 to 3 range.
            this.mLayer = 3;

            // Both tables start empty rather than null so SetMember can store commands right away;
            // only Dispose sets them to null.
            this.mComTable = new Hashtable();
            this.mComLineTable = new Hashtable();

            // The com fields start null, and SetMember turns an empty string into null, so an
            // empty value and an unset field look the same.
            this.mComTime = null;
            this.mComChat = null;
            this.mComUser_id = null;
            this.mComNo = null;
            this.mComMail = null;
            this.mComName = null;
            this.mComGroup = null;
            this.mComPremium = null;

            this.mAttachTag = null;
        }

        /// <summary>
        /// 廃棄処理
        /// </summary>
        public void Dispose()
        {
            // The null checks let Dispose run more than once; a second call finds both tables null
            // and does nothing.
            if (this.mComTable != null)
            {
                this.mComTable.Clear();
                this.mComTable = null;
            }

            if (this.mComLineTable != null)
            {
                this.mComLineTable.Clear();
                this.mComLineTable = null;
            }
        }

        /// <summary>
        /// メンバ情報設定
        /// </summary>
        /// <param name="clKey">メンバーキー</param>
        /// <param name="clVal">メンバ設定値</param>
        /// <returns>null:正常, not null:エラー文字列</returns>
        public string SetMember(string clKey, string clVal)
        {
            string[]    value;
            string[]    sendData;
            ArrayList   idxList;
            int         inCnt;

            //--- 処理開始
            try
            {
                //--- 専用コマンドの場合は先に除外してしまう
                if (Regex.IsMatch(clKey, "com\\d"))
                {
                    // idxList is filled by SplitSpace through ref, and the code below reads
                    // idxList[1] as a character position in clVal.
                    idxList = null;
                    value = ClsTool.SplitSpace(clVal, ref idxList);
                    // Only the first token is trimmed before it is compared with the command
                    // names.
                    value[0] = value[0].Trim();

                    // For /send and /admsend the third element is the rest of the raw line rather
                    // than a token. Without a second token, value[1] or idxList[1] throws, and the
                    // catch returns the message instead of storing anything.
                    if (value[0] == "/send" || value[0] == "/admsend")
                    {
                        sendData = new string[3];
                        sendData[0] = value[0];
                        //IP or ID
                        sendData[1] = value[1];
                        //コマンド
                        inCnt = (int)idxList[1];
                        // Substring starts one character past the position read from idxList[1],
                        // so that character is dropped and everything after it is kept, spaces
                        // included.
                        sendData[2] = clVal.Substring(inCnt + 1);

                        // The indexer replaces an earlier entry with the same key instead of
                        // throwing, as Hashtable.Add would.
                        this.mComTable[clKey] = sendData;
                    }
                    else
                    {
                        this.mComTable[clKey] = value;
                    }

                    // The raw line is kept for every command key, so GetComLine returns the full
                    // text while GetCom holds the split form.
                    this.mComLineTable[clKey] = clVal;
                    return null;
                }

                // Keys not listed below change nothing and still return null, so a misspelled key
                // is ignored without an error.
                switch (clKey)
                {
                    //--- 画像名
                    case "name":
                        mName = clVal;
                        break;

                    //--- 幅
                    case "width":
                        // Convert.ToInt32 throws on non-numeric text, the catch returns the
                        // message, and mWidth keeps its old value; a null value gives 0.
                        this.mWidth = Convert.ToInt32(clVal);
                        break;

                    //--- 高さ
                    case "height":
                        this.mHeight = Convert.ToInt32(clVal);
                        break;

                    //--- 表示モード
                    case "mode":
                        // Values other than add, strong and weak leave mMode unchanged and raise
                        // no error.
                        if (clVal == "add")
                        {
                            this.mMode = EN_MODE.ADD;
                        }
                        else if (clVal == "strong")
                        {
                            this.mMode = EN_MODE.STRONG;
                        }
                        else if (clVal == "weak")
                        {
                            this.mMode = EN_MODE.WEAK;
                        }
                        break;

                    //--- キャラ被り禁止
                    case "block":
                        // Only the exact string "1" gives true; "true", " 1" or null all give
                        // false.
                        this.mBlock = (clVal == "1");
                        break;

                    //--- 上書き登録
                    case "force":
                        this.mForce = (clVal == "1");
                        break;

                    //--- 塗りつぶし色
                    case "backcolor":
                        this.mBackColor = clVal;
                        break;

                    //--- 線色
                    case "forecolor":
                        this.mForeColor = clVal;
                        break;

                    //--- キーサポート
                    case "keychar":
                        // A null value leaves mKeyChar as it was, but an empty string makes
                        // clVal[0] throw, which comes back as the error message. Characters after
                        // the first are ignored.
                        if (clVal != null)
                        {
                            this.mKeyChar = clVal[0];
                        }
                        break;

                    //--- レイヤー
                    case "layer":
                        int inLayer = (clVal != null) ? Convert.ToInt32(clVal) : 3;
                        // The layer is clamped to 0..3, e.g. -2 becomes 0 and 7 becomes 3.
                        if (inLayer < 0)
                        {
                            inLayer = 0;
                        }
                        if (inLayer >= 4)
                        {
                            inLayer = 3;
                        }
                        this.mLayer = inLayer;
                        break;

                    //--- コメント時刻
                    case "comtime":
                        // An empty string is stored as null, and the other com fields below follow
                        // the same rule.
                        if (clVal == "")
                        {
                            clVal = null;
                        }
                        this.mComTime = clVal;
                        break;

                    //--- コメント
                    case "comchat":
                        if (clVal == "")
                        {
                            clVal = null;
                        }
                        this.mComChat = clVal;
                        break;

                    //--- ユーザーID
                    case "comuser_id":
                        if (clVal == "")
                        {
                            clVal = null;
                        }
                        this.mComUser_id = clVal;
                        break;

                    //--- コメントNO
                    case "comno":
                        if (clVal == "")
                        {
                            clVal = null;
                        }
                        this.mComNo = clVal;
                        break;

                    //--- メール属性
                    case "commail":
                        if (clVal == "")
                        {
                            clVal = null;
                        }
                        this.mComMail = clVal;
                        break;

                    //--- 匿名属性
                    case "comname":
                        if (clVal == "")
                        {
                            clVal = null;
                        }
                        this.mComName = clVal;
                        break;

                    //--- グループ属性
                    case "comgroup":
                        if (clVal == "")
                        {
                            clVal = null;
                        }
                        this.mComGroup = clVal;
                        break;

                    //--- プレミアム属性
                    case "compremium":
                        if (clVal == "")
                        {
                            clVal = null;
                        }
                        this.mComPremium = clVal;
                        break;
                }
            }
            catch (Exception exc)
            {
                // Every failure, including a null command table after Dispose, returns the
                // exception message instead of throwing. Fields already changed before the failure
                // stay changed.
                return exc.Message;
            }

            return null;
        }

        /// <summary>
        /// 専用コマンド取得
        /// </summary>
        /// <param name="clKey">キー名</param>
        /// <returns>専用コマンド(スペース区切りが除去された状態で格納されている)</returns>
        public string[] GetCom(string clKey)
        {
            // Null comes back after Dispose, and also for a key that was never set, because the
            // Hashtable indexer yields null.
            if (this.mComTable == null)
            {
                return null;
            }

            return this.mComTable[clKey] as string[];
        }

        /// <summary>
        /// 専用コマンドの表記取得
        /// </summary>
        /// <param name="clKey">キー名</param>
        /// <returns>取得専用コマンドの表記(コマンド本文が含まれる)</returns>
        public string GetComLine(string clKey)
        {
            if (this.mComLineTable == null)
            {
                return null;
            }

            return this.mComLineTable[clKey] as string;
        }

        //--- 読み込み専用変数アクセス関数ここから

        /// <summary>
        /// 設定値登録
        /// </summary>
        /// <param name="clKey">設定キー</param>
        /// <param name="clValue">設定値</param>
        public void SetValue(string clKey, string clValue)
        {
            // Values live in the shared ClsVariableTable, not in this instance, so a value set
            // through one action is visible through every other.
            ClsVariableTable.SetValue(clKey, clValue);
        }

        /// <summary>
        /// 値チェック
        /// </summary>
        /// <param name="clKey">設定キー</param>
        public bool ChkValue(string clKey)
        {
            return ClsVariableTable.ChkValue(clKey);
        }

        /// <summary>
        /// 設定値取得(数値)
        /// </summary>
        /// <param name="clKey">設定キー</param>
        /// <returns>取得値(数値)</returns>
        public double GetValueDouble(string clKey)
        {
            // A missing key gives 0 without reading the value.
            bool blFlg = ClsVariableTable.ChkValue(clKey);
            if (blFlg == false)
            {
                //--- 空
                return 0;
            }

            string clValue = ClsVariableTable.GetValue(clKey);
            // Only digits and dots pass, so "12.5" returns 12.5, while "-3", "+1" or "1e3" return
            // 0 instead of a parsed number.
            if (Regex.IsMatch(clValue, "^[0-9\\.]+$") == false)
            {
                return 0;
            }
            return Convert.ToDouble(clValue);
        }

        /// <summary>
        /// 設定値取得(文字列)
        /// </summary>
        /// <param name="clKey">設定キー</param>
        /// <returns>取得値(文字列)</returns>
        public string GetValueString(string clKey)
        {
            string clValue = ClsVariableTable.GetValue(clKey);
            // Null and empty both come back as "", so callers get a string in either case.
            if (String.IsNullOrEmpty(clValue))
            {
                clValue = "";
            }

            return clValue;
        }

        /// <summary>
        /// 複製作成処理
        /// </summary>
        /// <returns>作成情報</returns>
        public ClsAction Clone()
        {
            //--- クローン(コマンド表は複製ごとに持つ)
            ClsAction clAction = this.MemberwiseClone() as ClsAction;
            // MemberwiseClone copies only references, so without these lines the copy and the
            // original would share one table. Hashtable.Clone is shallow, so the string[] arrays
            // inside are still shared.
            clAction.mComTable = this.mComTable == null ? null : this.mComTable.Clone() as Hashtable;
            clAction.mComLineTable = this.mComLineTable == null ? null : this.mComLineTable.Clone() as Hashtable;
            return clAction;
        }
    }
}
