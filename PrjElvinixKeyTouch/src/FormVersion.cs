/*
 * About dialog that reads the running assembly's version resource and shows its product name and
 * file version in two labels; OK only closes it.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace PrjElvinixKeyTouch
{
    /// <summary>
    /// バージョン情報フォーム
    /// </summary>
    public partial class FormVersion : Form
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FormVersion()
        {
            InitializeComponent();

            //プログラム名とファイルバージョンを表示
            FileVersionInfo clInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            label_Name.Text = clInfo.ProductName;
            label_Version.Text = "Version " + clInfo.FileVersion;
        }

        /// <summary>
        /// OKボタンを押したとき
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">情報</param>
        private void button_OK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
