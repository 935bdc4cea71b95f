namespace PrjElvinixKeyTouch
{
    /// <summary>
    /// 保存データ (初期値はデザイナのウィンドウ)
    /// </summary>
    public class ClsSave
    {
        /// <summary>
        /// フォーム位置
        /// </summary>
        public int mFormX;
        public int mFormY;

        /// <summary>
        /// フォームサイズ
        /// </summary>
        public int mFormW = 349;
        public int mFormH = 106;

        /// <summary>
        /// 背景色 (色の名前)
        /// </summary>
        public string mFormColor = "CornflowerBlue";

        /// <summary>
        /// 最前面
        /// </summary>
        public bool mFormTopMost;
    }
}
