/*
 * Keeps a regular expression for premium information, taken whole from the line, and makes it
 * editable as a property; GetLine returns it unchanged. The constructor and setter both run
 * ChkEnable, which reports to FormBase.button_OK_CallBack whether the pattern compiles.
 */
using System;
using System.Text.RegularExpressions;
using System.ComponentModel;

namespace PrjElvinixXmlEditor
{
    [TypeConverter(typeof(PropertyDisplayConverter))]
    class ClsSetPremium : ClsBase
    {
        private string mDataPremium = "";

        public ClsSetPremium(string clLine)
        {
            if (clLine == null)
            {
                // A null line leaves the empty pattern in place, and ChkEnable is not called.
                return;
            }

            mDataPremium = clLine;

            ChkEnable();
        }

        public void ChkEnable()
        {
            bool blEnab;

            try
            {
                Regex    clRegex;
                // Building the Regex is the validity test. Patterns such as 2 or (1|2) compile and
                // pass true, while an unclosed ( throws and passes false.
                clRegex = new Regex(mDataPremium, RegexOptions.IgnoreCase | RegexOptions.Singleline);

                blEnab=true;
            }
            catch (System.Exception)
            {
                blEnab=false;
            }

            FormBase.button_OK_CallBack(blEnab);
        }

        public string GetLine()
        {
            return this.mPremium;
        }

        [PropertyDisplayName("プレミアム情報")]
        [Description("反応させたいプレミアム情報を入力してください（正規表現）\r\n例）2\r\n例）(1|2)")]
        public string mPremium
        {
            get { return mDataPremium; }
            set
            {
                mDataPremium = value;
                ChkEnable();
            }
        }

    }
}
