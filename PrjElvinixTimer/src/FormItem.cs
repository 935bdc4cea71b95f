/*
 * Dialog for editing one item's name and best time. The constructor keeps the passed values and
 * spreads the time string, read with ClsTime.String2DateTime, over hour, minute, second and
 * millisecond spinners. OK rebuilds the time through ClsTime.SetTime and formats it as text.
 * Callers read GetIndex and GetTime after the dialog closes; after a cancel they return the values
 * that were passed in.
 */
using System;
using System.Windows.Forms;

namespace PrjElvinixTimer {

    /// <summary>
    /// 項目の編集フォーム
    /// </summary>
    public partial class FormItem : Form {

        /// <summary>
        /// 項目名
        /// </summary>
        private string mIndex;

        /// <summary>
        /// 最速の時間
        /// </summary>
        private string mTime;

        public FormItem(string clIndex, string clTime) {

            InitializeComponent();

            // Cancel のときは渡された値のまま
            this.mIndex = clIndex;
            this.mTime = clTime;
            this.textBox_Index.Text = clIndex;

            // 一覧と同じ読み方をする（読めない時間（空など）は 0 から入力する）
            DateTime clTimeItem;
            ClsTime.String2DateTime(clTime, out clTimeItem);
            // The spinner maxima of 23, 59, 59 and 999 match the ranges of these DateTime parts,
            // so the assignments stay within each control's range.
            this.numericUpDown_Hour.Value = clTimeItem.Hour;
            this.numericUpDown_Minute.Value = clTimeItem.Minute;
            this.numericUpDown_Second.Value = clTimeItem.Second;
            this.numericUpDown_Mili.Value = clTimeItem.Millisecond;

        }

        /// <summary>
        /// 項目名を取得する
        /// </summary>
        public string GetIndex() {
            return this.mIndex;
        }

        /// <summary>
        /// 最速の時間を取得する（HH:MM:SS.mmm）
        /// </summary>
        public string GetTime() {
            return this.mTime;
        }

        /// <summary>
        /// 「OK」ボタンがクリックしたイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_OK_Click(object sender, System.EventArgs e) {

            ClsTime clTimeItem = new ClsTime();
            clTimeItem.SetTime(new TimeSpan(0, (int)this.numericUpDown_Hour.Value, (int)this.numericUpDown_Minute.Value,
                (int)this.numericUpDown_Second.Value, (int)this.numericUpDown_Mili.Value));

            this.mIndex = this.textBox_Index.Text;
            // Each field is zero-padded, so values 1, 2, 3 and 45 become "01:02:03.045".
            this.mTime = string.Format("{0:00}:{1:00}:{2:00}.{3:000}", clTimeItem.mHour, clTimeItem.mMinute, clTimeItem.mSecond, clTimeItem.mMili);

            // Only OK overwrites mIndex and mTime; Cancel gets its DialogResult from the designer
            // and leaves them at the constructor values.
            this.DialogResult = DialogResult.OK;
            this.Close();

        }

    }

}
