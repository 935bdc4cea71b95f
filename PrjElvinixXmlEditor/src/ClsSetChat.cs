/*
 * Holds a chat-comment pattern that is used as a regular expression, and enables OK only while
 * that text compiles as one. GetLine returns the pattern unchanged as the output line.
 */
using System;
using System.ComponentModel;

using PrjElvinixEffect;

namespace PrjElvinixXmlEditor
{
    [TypeConverter(typeof(PropertyDisplayConverter))]
    class ClsSetChat : ClsBase
    {
        string mDataComment = "";

        public ClsSetChat(string clLine)
        {
            // A null line keeps the empty default and skips ChkEnable, leaving the OK state
            // unchanged.
            if (clLine == null)
                return;

            this.mDataComment = clLine;
            ChkEnable();
        }
        public void ChkEnable()
        {
            //正規表現チェック
            bool flag_ok;
            string cl_reg = this.mDataComment;
            System.Text.RegularExpressions.RegexOptions regopt = 
                    System.Text.RegularExpressions.RegexOptions.IgnoreCase |
                    System.Text.RegularExpressions.RegexOptions.Singleline;
            // The Regex is built only to test the pattern and is then dropped. "^わこつ" compiles;
            // "(" throws ArgumentException and a null pattern throws ArgumentNullException, and
            // both are caught here so OK is disabled.
            try
            {
                System.Text.RegularExpressions.Regex reg =
                                    new System.Text.RegularExpressions.Regex(cl_reg, regopt);
                flag_ok = true;
            }
            catch(Exception)
            {
                flag_ok = false;
            }


             FormBase.button_OK_CallBack(flag_ok);
        }

        public string GetLine()
        {
            return mComment;
        }

        [Description("反応させたいコメントを入力してください（正規表現）\r\n荒らし対策用に ^ と入力する事をオススメします\r\n例）^わこつ")]
        [PropertyDisplayName("Chat (コメント)")]
        public string mComment
        {
            get
            {
                return this.mDataComment;
            }
            set
            {
                this.mDataComment = value;
                ChkEnable();
            }
        }
    }
}
