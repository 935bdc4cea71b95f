/*
 * Keeps a name and an ordered list of ClsAction objects, addressed by their position in the list.
 * The tab disposes the actions it holds when one is replaced, deleted or when the tab itself is
 * disposed. A caller that hands an action over should therefore not keep using it after that
 * point.
 */
using System.Collections;

namespace PrjElvinixEffect
{
    /// <summary>
    /// TAB情報クラス
    /// </summary>
    public class ClsTab
    {
        ////////////////////////////////////////////////////////////////
        //↓メンバ-開始↓
        ////////////////////////////////////////////////////////////////

        /// <summary>タブ名</summary>
        private string mName = null;

        /// <summary>アクションリスト</summary>
        private ArrayList mList = null;

        /// <summary>
        /// 初期化
        /// </summary>
        public ClsTab()
        {
            //--- 初期化
            this.mName = "";
            // The list starts empty; AddAction returns each new action's index, e.g. 0 for the
            // first and 1 for the second.
            this.mList = new ArrayList();
        }

        /// <summary>
        /// 廃棄処理
        /// </summary>
        public void Dispose()
        {
            ClsAction clAction;
            int inCnt = this.mList.Count;

            // Each action is disposed and its slot cleared before the list is emptied; mList stays
            // non-null, so the tab can take new actions afterwards.
            for (int i = 0; i < inCnt; i++)
            {
                clAction = this.mList[i] as ClsAction;
                clAction.Dispose();
                this.mList[i] = null;
            }

            this.mList.Clear();
        }

        /// <summary>
        /// 名前登録
        /// </summary>
        /// <param name="clName">登録名前</param>
        public void SetName(string clName)
        {
            this.mName = clName;
        }

        /// <summary>
        /// 名前取得
        /// </summary>
        /// <returns>取得名前</returns>
        public string GetName()
        {
            return this.mName;
        }

        /// <summary>
        /// アクション情報を関連付ける
        /// </summary>
        /// <param name="clAct">登録アクション情報</param>
        /// <returns>指定インデックス</returns>
        public int AddAction(ClsAction clAct)
        {
            this.mList.Add(clAct);
            return (this.mList.Count - 1);
        }

        /// <summary>
        /// 指定位置に指定アクションを上書きで登録
        /// </summary>
        /// <param name="inIdx">指定インデックス</param>
        /// <param name="clSrcAction">登録アクション情報</param>
        public void SetAction(int inIdx, ClsAction clSrcAction)
        {
            // The old action is disposed only when it is a different instance, so storing the same
            // action again keeps its command tables. The index must already exist, because the
            // ArrayList indexer throws for one out of range.
            if( this.mList[inIdx] != null )
            {
                ClsAction clOldAction = this.mList[inIdx] as ClsAction;
                if( clOldAction != clSrcAction )
                {
                    clOldAction.Dispose();
                }
            }
            this.mList[inIdx] = clSrcAction;
        }

        /// <summary>
        /// アクションを取得する
        /// </summary>
        /// <param name="inIdx">指定インデックス</param>
        /// <returns>取得アクション情報</returns>
        public ClsAction GetAction(int inIdx)
        {
            return this.mList[inIdx] as ClsAction;
        }

        /// <summary>
        /// 　　指定アクションを削除する
        /// </summary>
        /// <param name="inIdx">指定インデックス</param>
        public void DelAction(int inIdx)
        {
            ClsAction clAction = this.mList[inIdx] as ClsAction;
            clAction.Dispose();
            // RemoveAt shifts later actions down by one, so indices returned earlier by AddAction
            // for them no longer match.
            this.mList.RemoveAt(inIdx);
        }

        /// <summary>
        /// アクション数を取得する
        /// </summary>
        /// <returns>取得アクション数</returns>
        public int GetActCnt()
        {
            return this.mList.Count;
        }

        /// <summary>
        /// アクション情報リストを取得する
        /// </summary>
        /// <returns>取得アクション情報リスト</returns>
        public ArrayList GetActAll()
        {
            // This is the live list, not a copy; changes made through it skip the Dispose calls
            // that SetAction and DelAction perform.
            return this.mList;
        }
    }
}
