/*
 * Holds the tab name and button name of a /next command line so they can be edited as properties,
 * then turns them back into a line. The constructor and each property setter call ChkEnable, which
 * reports to FormBase.button_OK_CallBack, and GetLine rebuilds the text from the current fields.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms.Design;

namespace PrjElvinixXmlEditor
{
    [TypeConverter(typeof(PropertyDisplayConverter))]
    class ClsComNext:ClsBase
    {

        public ClsComNext(string clLine)
        {
            // Both names start empty, so after a null or unmatched line GetLine gives /next
            // followed by two empty quoted names.
            mDataTab = "";
            mDataBtn = "";

            if (clLine == null)
            {
                return;
            }

            ArrayList clParam = null;
            string[] clData = PrjElvinixEffect.ClsTool.SplitSpace(clLine, ref clParam);

            // Exactly three tokens are required: the command word, the tab name and the button
            // name.
            if (clData.Length != 3)
            {
                return;
            }

            // Lowercasing lets /NEXT or /Next match as well.
            clData[0] = clData[0].ToLower();

            if (clData[0] != "/next")
            {
                return;
            }

            mDataTab = clData[1];
            mDataBtn = clData[2];

            ChkEnable();
        }

        private string mDataTab;

        private string mDataBtn;


        /// <summary>
        /// Always passes true, so no tab or button value is refused.
        /// </summary>
        public void ChkEnable()
        {
            FormBase.button_OK_CallBack(true);
        }

        public string GetLine()
        {
            string clRet;

            clRet = "";

            clRet += "/next ";
            // For tab Main and button Go the result is /next "Main" "Go" with a trailing space.
            clRet += "\"" + this.mDataTab + "\" ";
            clRet += "\"" + this.mDataBtn + "\" ";

            return clRet;
        }

        [Description("タブ名を入力してください")]
        [PropertyDisplayName("タブ名")]
        public string mTab
        {
            get { return mDataTab; }
            set
            {
                mDataTab = value;

                ChkEnable();
            }
        }

        [Description("ボタン名を入力してください")]
        [PropertyDisplayName("ボタン名")]
        public string mBtn
        {
            get { return mDataBtn; }
            set
            {
                mDataBtn = value;

                ChkEnable();
            }
        }
    }
}
