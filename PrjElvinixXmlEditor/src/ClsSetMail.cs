/*
 * Takes a whole line as a regular expression for a mail command, lets it be edited as a property
 * and returns it unchanged from GetLine. The constructor and setter run ChkEnable, which tries to
 * build a Regex and reports the outcome to FormBase.button_OK_CallBack.
 */
using System;
using System.Text.RegularExpressions;
using System.ComponentModel;

namespace PrjElvinixXmlEditor
{
    [TypeConverter(typeof(PropertyDisplayConverter))]
    class ClsSetMail:ClsBase
    {
        private string mDataMail="";

        public ClsSetMail(string clLine)
        {
            // A null line keeps the empty default and skips ChkEnable.
            if (clLine == null)
            {
                return;
            }

            mDataMail = clLine;

            ChkEnable();
        }

        public void ChkEnable()
        {
            bool blEnab;

            try
            {
                Regex clRegex;
                // The instance is built only as a test. An invalid pattern such as (1|2 throws and
                // reaches the catch, and so does a null assigned through mMail.
                clRegex = new Regex(mDataMail, RegexOptions.IgnoreCase | RegexOptions.Singleline);

                blEnab = true;
            }
            catch(System.Exception)
            {
                blEnab = false;
            }

            FormBase.button_OK_CallBack(blEnab);
        }

        public string GetLine()
        {
            return mMail;
        }


        [PropertyDisplayName("Mail (コマンド)")]
        [Description("反応させたいコマンドを入力してください（正規表現）")]
        public string mMail
        {
            get { return mDataMail; }
            set
            {
                mDataMail = value;

                ChkEnable();
            }
        }

    }
}
