/*
 * Lets the user pick a layout XML from the save folder at startup: the combo box lists a blank
 * entry for the standard layout, then each file's name, and GetPath maps the chosen entry back to
 * its full path.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace PrjElvinixTimer {

    /// <summary>
    /// 起動時の設定フォーム
    /// </summary>
    public partial class FormSetup : Form {

        /// <summary>
        /// 保存用のフォルダにあるレイアウト XML のパス
        /// </summary>
        private string[] mXmlPath;

        public FormSetup() {

            InitializeComponent();

            // 先頭の空の項目は標準のレイアウト
            this.mXmlPath = Directory.GetFiles(FormMain.GetSaveDirectory(), "*.xml");
            // This blank entry shifts every file down one place, so combo index i stands for
            // mXmlPath[i - 1].
            this.comboBox_Xml.Items.Add("");
            for (int i = 0; i < this.mXmlPath.Length; i++) {
                this.comboBox_Xml.Items.Add(Path.GetFileName(this.mXmlPath[i]));
            }
            this.comboBox_Xml.SelectedIndex = 0;

        }

        /// <summary>
        /// 選択したレイアウト XML のパスを取得する
        /// </summary>
        /// <returns>XML のパス（標準のときは空）</returns>
        public string GetPath() {

            int gnIndex = this.comboBox_Xml.SelectedIndex;
            // Index 0 is the standard entry and -1 means nothing is selected; both give "".
            if (gnIndex <= 0) {
                return "";
            }

            // Example: the third entry, index 2, returns mXmlPath[1].
            return this.mXmlPath[gnIndex - 1];

        }

    }

}
