/*
 * Shows a borderless on-screen keyboard that lights up each key currently held down, and keeps the
 * window's position, size, background color and topmost setting between runs. A timer polls the
 * key state into mNowKey, compares it with mOldKey and repaints only when something changed. The
 * paint handler then draws the background keyboard picture and overlays a pressed-key sprite at a
 * fixed offset for each held key; the sprites are cut from one resource image in the constructor.
 * The window is moved by dragging with the mouse or nudged with the arrow keys. Settings are read
 * from an XML file in Load and written back in FormClosing, both through GetSaveDirectory, which
 * also creates the folder when it is missing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace PrjElvinixKeyTouch
{
    /// <summary>
    /// フォーム
    /// </summary>
    public partial class FormMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// 以前のキー情報
        /// </summary>
        private short[] mOldKey = new short[256];

        /// <summary>
        /// 現在のキー情報
        /// </summary>
        private short[] mNowKey = new short[256];

        /// <summary>
        /// キー画像
        /// </summary>
        private Bitmap[] mKey = new Bitmap[8];

        /// <summary>
        /// フォント
        /// </summary>
        private Font mFont = new Font("ＭＳ ゴシック", 16f);

        /// <summary>
        /// キーボード描画エリア X座標
        /// </summary>
        private int mKBX = 6;
        /// <summary>
        /// キーボード描画エリア Y座標
        /// </summary>
        private int mKBY = 6;

        /// <summary>
        /// 背景色
        /// </summary>
        private Color mBackColor = Color.FromName("CornflowerBlue");

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FormMain()
        {
            // Runs first so the designer controls and handlers exist; the enabled timer cannot
            // tick before the message loop starts, so filling the arrays and sprites afterwards is
            // in time.
            InitializeComponent();

            // Both 256-entry arrays cover every virtual-key code 0–255 and start at zero, meaning
            // not pressed, so the first poll counts any key already held as a change.
            for (int i = 0; i < 256; i++)
            {
                //キー情報初期化
                mOldKey[i] = 0;
                mNowKey[i] = 0;
            }

            // Each sprite is a 32-bit ARGB copy of one area of the push image, so transparency
            // survives; index 0 is the 16x16 ordinary key, and the paint switch picks the other
            // shapes by index.
            mKey[0] = Properties.Resources.push.Clone(new Rectangle(0, 0, 16, 16), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            // Index 1 (22x16) serves Tab, both Ctrl keys, both Alt keys, the two conversion keys
            // and VK_OEM_COPY.
            mKey[1] = Properties.Resources.push.Clone(new Rectangle(0, 16, 22, 16), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            // Index 2 (28x16) serves Caps Lock and right Shift.
            mKey[2] = Properties.Resources.push.Clone(new Rectangle(0, 32, 28, 16), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            // Index 3 (34x16) serves left Shift only.
            mKey[3] = Properties.Resources.push.Clone(new Rectangle(0, 48, 34, 16), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            // Index 4 (61x16) is the space bar.
            mKey[4] = Properties.Resources.push.Clone(new Rectangle(0, 64, 61, 16), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            // Index 5 (25x31) spans two rows and is the first piece drawn for Return.
            mKey[5] = Properties.Resources.push.Clone(new Rectangle(22, 0, 25, 31), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            // Index 6 (31x16) is the double-width keypad 0.
            mKey[6] = Properties.Resources.push.Clone(new Rectangle(28, 32, 31, 16), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            // Index 7 (16x31) spans two rows and is used for keypad Add and for the second piece
            // drawn for Return.
            mKey[7] = Properties.Resources.push.Clone(new Rectangle(47, 0, 16, 31), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        }

        /// <summary>
        /// 保存ディレクトリ名取得
        /// </summary>
        /// <returns>保存ディレクトリ名</returns>
        private string GetSaveDirectory()
        {
            string result = "";

            //ローカル　アプリケーションデータのパスを取得
            // ※XPは「C:\Documents and Settings\[ユーザー名]\Local Settings\Application Data」
            // ※Vistaは「C:\Users\[ユーザー名]\AppData\Local」
            result = Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            // The subfolder is appended to the per-user local application data folder, giving the
            // single place that loading, saving and the Open menu all use.
            result += "\\Galmeza\\PrjElvinixKeyTouch";

            //存在しなければ作成
            if (!Directory.Exists(result))
            {
                // CreateDirectory also builds any missing parent folders, so every caller gets
                // back a folder that exists, even when it only reads from it or opens it.
                Directory.CreateDirectory(result);
            }

            return result;
        }

        /// <summary>
        /// ロード時処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">情報</param>
        private void FormMain_Load(object sender, EventArgs e)
        {
            //設定ファイル名取得
            string fileName = "";
            // The path comes from GetSaveDirectory, which creates the folder as a side effect even
            // though the file is only being read here.
            fileName += GetSaveDirectory();
            fileName += "\\PrjElvinixKeyTouch.xml";

            // When no saved file exists, a relative path is tried instead; it resolves against the
            // current working directory, not necessarily the executable's folder.
            if (!File.Exists(fileName))
            {
                //存在しなければデフォルトのファイル名を使用
                fileName = ".\\PrjElvinixKeyTouch\\PrjElvinixKeyTouch.xml";
            }

            //読みこむ
            ClsSave data = null;
            // If neither file exists, data stays null and the form keeps its designer defaults.
            if (File.Exists(fileName))
            {
                //Xmlシリアライズインスタンスを作成
                FileStream fis = null;
                // Any failure while opening or deserializing, such as malformed XML, turns into
                // null, so a bad file only costs the saved settings and does not stop start-up.
                try
                {
                    // The serializer is built for ClsSave, so the XML must match that type's
                    // shape; a mismatch throws and is caught below.
                    XmlSerializer se = new XmlSerializer(typeof(ClsSave));
                    fis = new FileStream(fileName, FileMode.Open);
                    data = (ClsSave)se.Deserialize(fis);
                }
                catch (Exception)
                {
                    data = null;
                }
                finally
                {
                    // The stream is closed in finally whether or not deserialization succeeded, so
                    // the file is not left open.
                    if (fis != null)
                    {
                        fis.Close();
                        fis.Dispose();
                        fis = null;
                    }
                }
            }

            //データを反映
            if (data != null)
            {
                // Bounds are applied only when a file was read completely; StartPosition is
                // Manual, so Windows does not override these values.
                this.Left = data.mFormX;
                this.Top = data.mFormY;
                this.Width = data.mFormW;
                this.Height = data.mFormH;
                // The color is stored by name, the counterpart of the Name written in FormClosing,
                // so named colors round-trip.
                this.mBackColor = Color.FromName(data.mFormColor);
                this.TopMost = data.mFormTopMost;
                // The menu check is set together with TopMost, so the first toggle flips from the
                // loaded state.
                this.ToolStripMenuItem_TopMost.Checked = data.mFormTopMost;
            }

            //マウス情報初期設定
            mMouseX = System.Windows.Forms.Cursor.Position.X;
            // The cursor position is seeded in screen coordinates so the first MouseMove has a
            // reference point for the drag delta.
            mMouseY = System.Windows.Forms.Cursor.Position.Y;
        }

        /// <summary>
        /// Import
        /// </summary>
        /// <param name="inKey">仮想キーコード</param>
        /// <returns>結果</returns>
        [DllImport("user32.dll")]
        private static extern short GetAsyncKeyState(int inKey);

        /// <summary>
        /// Shift状態
        /// </summary>
        bool mShift = false;

        #region 描画まわり

        /// <summary>
        /// キー描画
        /// </summary>
        /// <param name="clGra">Graphics</param>
        /// <param name="inID">キーの種類</param>
        /// <param name="inX">描画座標</param>
        /// <param name="inY">描画座標</param>
        private void drawKeyImage(Graphics clGra, int inID, int inX, int inY)
        {
            int w = mKey[inID].Width;
            int h = mKey[inID].Height;

            // The sprite is drawn at its own size, shifted by the mKBX and mKBY margin; for
            // example, F1 at (30, 0) lands at (36, 6) in the picture box.
            clGra.DrawImage(mKey[inID], mKBX + inX, mKBY + inY, w, h);
        }

        /// <summary>
        /// 描画処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">情報</param>
        private void pictureBox_Paint(object sender, PaintEventArgs e)
        {
            // Each paint starts from a full clear with the saved background color, so keys
            // released since the last frame disappear.
            e.Graphics.Clear(mBackColor);

            // The keyboard picture sits at the 6-pixel margin and is scaled to 337x94, which
            // leaves exactly 6 pixels on each side of the designer's 349x106 client area.
            e.Graphics.DrawImage( PrjElvinixKeyTouch.Properties.Resources.back ,mKBX,mKBY,337,94);

            // Every code 0–255 is tested, not only the KEY values; codes without a case fall to
            // default and draw nothing.
            for (int i = 0; i < 256; i++)
            {
                // A negative value means the high bit of the polled state is set, that is, the key
                // was down at the last timer tick.
                if (mNowKey[i] < 0)
                {
                    //何か入力されている
                    switch((KEY)i)
                    {
                        //0x
                        case KEY.VK_ESCAPE: drawKeyImage(e.Graphics, 0, 0, 0); break;       //VK_ESCAPE

                        //1x
                        case KEY.VK_F1: drawKeyImage(e.Graphics, 0, 30, 0); break;          //VK_F1
                        // Offsets are in pixels relative to the keyboard picture; rows sit at y 0,
                        // 18, 33, 48, 63 and 78, and neighbouring ordinary keys are 15 pixels
                        // apart.
                        case KEY.VK_F2: drawKeyImage(e.Graphics, 0, 45, 0); break;          //VK_F2
                        case KEY.VK_F3: drawKeyImage(e.Graphics, 0, 60, 0); break;          //VK_F3
                        case KEY.VK_F4: drawKeyImage(e.Graphics, 0, 75, 0); break;          //VK_F4
                        case KEY.VK_F5: drawKeyImage(e.Graphics, 0, 98, 0); break;          //VK_F5
                        case KEY.VK_F6: drawKeyImage(e.Graphics, 0, 113, 0); break;         //VK_F6
                        case KEY.VK_F7: drawKeyImage(e.Graphics, 0, 128, 0); break;         //VK_F7
                        case KEY.VK_F8: drawKeyImage(e.Graphics, 0, 143, 0); break;         //VK_F8
                        case KEY.VK_F9: drawKeyImage(e.Graphics, 0, 165, 0); break;         //VK_F9
                        case KEY.VK_F10: drawKeyImage(e.Graphics, 0, 180, 0); break;        //VK_F10
                        case KEY.VK_F11: drawKeyImage(e.Graphics, 0, 195, 0); break;        //VK_F11
                        case KEY.VK_F12: drawKeyImage(e.Graphics, 0, 210, 0); break;        //VK_F12

                        //2x
                        case KEY.VK_OEM_AUTO: drawKeyImage(e.Graphics, 0, 0, 18); break;    //VK_OEM_AUTO
                        case KEY.VK_1: drawKeyImage(e.Graphics, 0, 15, 18); break;          //VK_1
                        case KEY.VK_2: drawKeyImage(e.Graphics, 0, 30, 18); break;          //VK_2
                        case KEY.VK_3: drawKeyImage(e.Graphics, 0, 45, 18); break;          //VK_3
                        case KEY.VK_4: drawKeyImage(e.Graphics, 0, 60, 18); break;          //VK_4
                        case KEY.VK_5: drawKeyImage(e.Graphics, 0, 75, 18); break;          //VK_5
                        case KEY.VK_6: drawKeyImage(e.Graphics, 0, 90, 18); break;          //VK_6
                        case KEY.VK_7: drawKeyImage(e.Graphics, 0, 105, 18); break;         //VK_7
                        case KEY.VK_8: drawKeyImage(e.Graphics, 0, 120, 18); break;         //VK_8
                        case KEY.VK_9: drawKeyImage(e.Graphics, 0, 135, 18); break;         //VK_9
                        case KEY.VK_0: drawKeyImage(e.Graphics, 0, 150, 18); break;         //VK_0
                        case KEY.VK_OEM_MINUS: drawKeyImage(e.Graphics, 0, 165, 18); break; //VK_OEM_MINUS
                        case KEY.VK_OEM_7: drawKeyImage(e.Graphics, 0, 180, 18); break;     //VK_OEM_7
                        case KEY.VK_OEM_5: drawKeyImage(e.Graphics, 0, 195, 18); break;     //VK_OEM_5
                        case KEY.VK_BACK: drawKeyImage(e.Graphics, 0, 210, 18); break;      //VK_BACK

                        //3x
                        case KEY.VK_TAB: drawKeyImage(e.Graphics, 1, 0, 33); break;         //VK_TAB
                        case KEY.VK_Q: drawKeyImage(e.Graphics, 0, 21, 33); break;          //VK_Q
                        case KEY.VK_W: drawKeyImage(e.Graphics, 0, 36, 33); break;          //VK_W 
                        case KEY.VK_E: drawKeyImage(e.Graphics, 0, 51, 33); break;          //VK_E 
                        case KEY.VK_R: drawKeyImage(e.Graphics, 0, 66, 33); break;          //VK_R 
                        case KEY.VK_T: drawKeyImage(e.Graphics, 0, 81, 33); break;          //VK_T 
                        case KEY.VK_Y: drawKeyImage(e.Graphics, 0, 96, 33); break;          //VK_Y 
                        case KEY.VK_U: drawKeyImage(e.Graphics, 0, 111, 33); break;         //VK_U 
                        case KEY.VK_I: drawKeyImage(e.Graphics, 0, 126, 33); break;         //VK_I 
                        case KEY.VK_O: drawKeyImage(e.Graphics, 0, 141, 33); break;         //VK_O 
                        case KEY.VK_P: drawKeyImage(e.Graphics, 0, 156, 33); break;         //VK_P 
                        case KEY.VK_OEM_3: drawKeyImage(e.Graphics, 0, 171, 33); break;     //VK_OEM_3 
                        case KEY.VK_OEM_4: drawKeyImage(e.Graphics, 0, 186, 33); break;     //VK_OEM_4 
                        // Return draws two sprites in one case, a tall piece at (201, 33) beside
                        // the letter rows and another at (321, 63) in the keypad area, so this one
                        // code lights both places.
                        case KEY.VK_RETURN: drawKeyImage(e.Graphics, 5, 201, 33); drawKeyImage(e.Graphics, 7, 321, 63); break;      //VK_RETURN 

                        //4x
                        case KEY.VK_CAPITAL: drawKeyImage(e.Graphics, 2, 0, 48); break;     //VK_CAPITAL 
                        case KEY.VK_A: drawKeyImage(e.Graphics, 0, 27, 48); break;          //VK_A
                        case KEY.VK_S: drawKeyImage(e.Graphics, 0, 42, 48); break;          //VK_S
                        case KEY.VK_D: drawKeyImage(e.Graphics, 0, 57, 48); break;          //VK_D
                        case KEY.VK_F: drawKeyImage(e.Graphics, 0, 72, 48); break;          //VK_F
                        case KEY.VK_G: drawKeyImage(e.Graphics, 0, 87, 48); break;          //VK_G
                        case KEY.VK_H: drawKeyImage(e.Graphics, 0, 102, 48); break;         //VK_H
                        case KEY.VK_J: drawKeyImage(e.Graphics, 0, 117, 48); break;         //VK_J
                        case KEY.VK_K: drawKeyImage(e.Graphics, 0, 132, 48); break;         //VK_K
                        case KEY.VK_L: drawKeyImage(e.Graphics, 0, 147, 48); break;         //VK_L
                        case KEY.VK_OEM_PLUS: drawKeyImage(e.Graphics, 0, 162, 48); break;  //VK_OEM_PLUS
                        case KEY.VK_OEM_1: drawKeyImage(e.Graphics, 0, 177, 48); break;     //VK_OEM_1
                        case KEY.VK_OEM_6: drawKeyImage(e.Graphics, 0, 192, 48); break;     //VK_OEM_6

                        //5x
                        case KEY.VK_LSHIFT: drawKeyImage(e.Graphics, 3, 0, 63); break;      //VK_LSHIFT
                        case KEY.VK_Z: drawKeyImage(e.Graphics, 0, 33, 63); break;          //VK_Z
                        case KEY.VK_X: drawKeyImage(e.Graphics, 0, 48, 63); break;          //VK_X
                        case KEY.VK_C: drawKeyImage(e.Graphics, 0, 63, 63); break;          //VK_C
                        case KEY.VK_V: drawKeyImage(e.Graphics, 0, 78, 63); break;          //VK_V 
                        case KEY.VK_B: drawKeyImage(e.Graphics, 0, 93, 63); break;          //VK_B 
                        case KEY.VK_N: drawKeyImage(e.Graphics, 0, 108, 63); break;         //VK_N 
                        case KEY.VK_M: drawKeyImage(e.Graphics, 0, 123, 63); break;         //VK_M 
                        case KEY.VK_OEM_COMMA: drawKeyImage(e.Graphics, 0, 138, 63); break; //VK_OEM_COMMA 
                        case KEY.VK_OEM_PERIOD: drawKeyImage(e.Graphics, 0, 153, 63); break;//VK_OEM_PERIOD
                        case KEY.VK_OEM_2: drawKeyImage(e.Graphics, 0, 168, 63); break;     //VK_OEM_2 
                        case KEY.VK_OEM_102: drawKeyImage(e.Graphics, 0, 183, 63); break;   //VK_OEM_102 
                        case KEY.VK_RSHIFT: drawKeyImage(e.Graphics, 2, 198, 63); break;    //VK_RSHIFT 

                        //6x
                        case KEY.VK_LCONTROL: drawKeyImage(e.Graphics, 1, 0, 78); break;    //VK_LCONTROL
                        case KEY.VK_LMENU: drawKeyImage(e.Graphics, 1, 33, 78); break;      //VK_LMENU
                        case KEY.VK_NONCONVERT: drawKeyImage(e.Graphics, 1, 54, 78); break; //VK_NONCONVERT
                        case KEY.VK_SPACE: drawKeyImage(e.Graphics, 4, 75, 78); break;      //VK_SPACE
                        case KEY.VK_CONVERT: drawKeyImage(e.Graphics, 1, 135, 78); break;   //VK_CONVERT
                        case KEY.VK_OEM_COPY: drawKeyImage(e.Graphics, 1, 156, 78); break;  //VK_OEM_COPY
                        case KEY.VK_RMENU: drawKeyImage(e.Graphics, 1, 177, 78); break;     //VK_RMENU
                        case KEY.VK_RCONTROL: drawKeyImage(e.Graphics, 1, 204, 78); break;  //VK_RCONTROL

                        //7x
                        case KEY.VK_SNAPSHOT: drawKeyImage(e.Graphics, 0, 228, 0); break;       //VK_SNAPSHOT
                        case KEY.VK_SCROLL: drawKeyImage(e.Graphics, 0, 243, 0); break;         //VK_SCROLL
                        case KEY.VK_PAUSE: drawKeyImage(e.Graphics, 0, 258, 0); break;          //VK_PAUSE
                        case KEY.VK_INSERT: drawKeyImage(e.Graphics, 0, 228, 18); break;        //VK_INSERT
                        case KEY.VK_DELETE: drawKeyImage(e.Graphics, 0, 228, 33); break;        //VK_DELETE 
                        case KEY.VK_HOME: drawKeyImage(e.Graphics, 0, 243, 18); break;          //VK_HOME
                        case KEY.VK_END: drawKeyImage(e.Graphics, 0, 243, 33); break;           //VK_END 
                        case KEY.VK_PRIOR: drawKeyImage(e.Graphics, 0, 258, 18); break;         //VK_PRIOR 
                        case KEY.VK_NEXT: drawKeyImage(e.Graphics, 0, 258, 33); break;          //VK_NEXT 
                        case KEY.VK_UP: drawKeyImage(e.Graphics, 0, 243, 63); break;            //VK_UP 
                        case KEY.VK_LEFT: drawKeyImage(e.Graphics, 0, 228, 78); break;          //VK_LEFT
                        case KEY.VK_DOWN: drawKeyImage(e.Graphics, 0, 243, 78); break;          //VK_DOWN
                        case KEY.VK_RIGHT: drawKeyImage(e.Graphics, 0, 258, 78); break;         //VK_RIGHT
                        case KEY.VK_NUMLOCK: drawKeyImage(e.Graphics, 0, 276, 18); break;       //VK_NUMLOCK 
                        case KEY.VK_DEVIDE: drawKeyImage(e.Graphics, 0, 291, 18); break;        //VK_DEVIDE 
                        case KEY.VK_MULTIPLY: drawKeyImage(e.Graphics, 0, 306, 18); break;      //VK_MULTIPLY 
                        case KEY.VK_SUBTRACT: drawKeyImage(e.Graphics, 0, 321, 18); break;      //VK_SUBTRACT 
                        case KEY.VK_NUMPAD7: drawKeyImage(e.Graphics, 0, 276, 33); break;       //VK_NUMPAD7 
                        case KEY.VK_NUMPAD8: drawKeyImage(e.Graphics, 0, 291, 33); break;       //VK_NUMPAD8 
                        case KEY.VK_NUMPAD9: drawKeyImage(e.Graphics, 0, 306, 33); break;       //VK_NUMPAD9
                        // Keypad Add uses the tall sprite 7 at (321, 33), the same column as the
                        // second Return piece two rows lower.
                        case KEY.VK_ADD: drawKeyImage(e.Graphics, 7, 321, 33); break;           //VK_ADD 
                        case KEY.VK_NUMPAD4: drawKeyImage(e.Graphics, 0, 276, 48); break;       //VK_NUMPAD4 
                        case KEY.VK_NUMPAD5: drawKeyImage(e.Graphics, 0, 291, 48); break;       //VK_NUMPAD5
                        case KEY.VK_NUMPAD6: drawKeyImage(e.Graphics, 0, 306, 48); break;       //VK_NUMPAD6 
                        case KEY.VK_NUMPAD1: drawKeyImage(e.Graphics, 0, 276, 63); break;       //VK_NUMPAD1 
                        case KEY.VK_NUMPAD2: drawKeyImage(e.Graphics, 0, 291, 63); break;       //VK_NUMPAD2 
                        case KEY.VK_NUMPAD3: drawKeyImage(e.Graphics, 0, 306, 63); break;       //VK_NUMPAD3 
                        case KEY.VK_NUMPAD0: drawKeyImage(e.Graphics, 6, 276, 78); break;       //VK_NUMPAD0 
                        case KEY.VK_DECIMAL: drawKeyImage(e.Graphics, 0, 306, 78); break;       //VK_DECIMAL 

                        default:
                            break;
                    }
                }
            }
        }

        #endregion

        #region 応答処理

        /// <summary>
        /// メインタイマー
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">情報</param>
        private void timerMain_Tick(object sender, EventArgs e)
        {
            int i;
            // bChange records whether any polled key differs from the last tick; repainting only
            // then avoids redrawing about 30 times a second while nothing changes.
            bool bChange = false;

            //左右のShiftキーでShift判定
            short shiftL = GetAsyncKeyState((int)KEY.VK_LSHIFT);
            // Both Shift keys are read on every tick into mShift, separately from the polling loop
            // below.
            short shiftR = GetAsyncKeyState((int)KEY.VK_RSHIFT);
            mShift = (shiftL < 0) || (shiftR < 0);

            // Only the KEY enum values are polled, and each one must lie in 0–255 because it
            // indexes the 256-entry arrays directly.
            foreach (KEY key in Enum.GetValues(typeof(KEY)))
            {
                i = (int)key;
                // GetAsyncKeyState reads the key's state at this moment whichever window has
                // focus, which lets the display follow typing in other programs.
                mNowKey[i] = GetAsyncKeyState(i);

                // The whole short is compared, so a change in any bit counts, although painting
                // looks only at the sign.
                if (mNowKey[i] != mOldKey[i])
                {
                    // mOldKey is updated as soon as a key differs, so after every tick it equals
                    // mNowKey for all polled keys.
                    mOldKey[i] = mNowKey[i];
                    bChange = true;
                }
            }

            if (bChange == true)
            {
                // Refresh invalidates the form and its child picture box and repaints them at
                // once, which runs pictureBox_Paint against the new mNowKey.
                this.Refresh();
            }
        }

        /// <summary>
        /// マウスを押した時
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">情報</param>
        private void pictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            // Any mouse button starts a drag, including the right button that also opens the
            // context menu.
            mMouseDown = true;

        }

        /// <summary>
        /// マウスを動かした時
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">情報</param>
        private void pictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            // Screen coordinates from Cursor.Position are used instead of e.X and e.Y because the
            // form moves under the pointer, so client coordinates would barely change; a pointer
            // going from (500, 300) to (510, 295) moves the window 10 right and 5 up.
            if (mMouseDown == true)
            {
                this.Left = this.Left + (System.Windows.Forms.Cursor.Position.X - mMouseX);
                this.Top = this.Top + (System.Windows.Forms.Cursor.Position.Y - mMouseY);
            }

            // The reference point is updated on every move, pressed or not, so each step applies
            // only the movement since the previous event.
            mMouseX = System.Windows.Forms.Cursor.Position.X;
            mMouseY = System.Windows.Forms.Cursor.Position.Y;
        }

        /// <summary>
        /// マウスを放した時
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">情報</param>
        private void pictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing ends the drag; later moves only update the reference point.
            mMouseDown = false;
        }

        /// <summary>
        /// 「最前面にする」メニューを押したとき
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">情報</param>
        private void ToolStripMenuItem_TopMost_Click(object sender, EventArgs e)
        {
            // The check mark is flipped first and TopMost is copied from it, so the menu and the
            // window state stay in step.
            ToolStripMenuItem_TopMost.Checked = !ToolStripMenuItem_TopMost.Checked;
            TopMost = ToolStripMenuItem_TopMost.Checked;
        }

        /// <summary>
        /// 「保存フォルダを開く」メニューを押したとき
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">情報</param>
        private void ToolStripMenuItem_Open_Click(object sender, EventArgs e)
        {
            // GetSaveDirectory makes sure the folder exists before it is handed to the shell.
            string dirName = GetSaveDirectory();
            // Passing a folder path to Process.Start opens that folder through the shell.
            Process.Start(dirName);
        }

        /// <summary>
        /// 「バージョン情報」メニューを押したとき
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">情報</param>
        private void ToolStripMenuItem_Version_Click(object sender, EventArgs e)
        {
            FormVersion clDlg = new FormVersion();
            // ShowDialog keeps input away from this form until the version dialog is closed.
            clDlg.ShowDialog();
        }

        /// <summary>
        /// 「終了」メニューを押したとき
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">情報</param>
        private void ToolStripMenuItem_Exit_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, so quitting from the menu also saves the settings.
            this.Close();
        }

        /// <summary>
        /// 終了ボタンを押した時
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">情報</param>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            //データを格納
            ClsSave data = new ClsSave();
            // Left, Top, Width and Height are the outer window bounds, the same properties Load
            // assigns back.
            data.mFormX = this.Left;
            data.mFormY = this.Top;
            data.mFormW = this.Width;
            data.mFormH = this.Height;
            // Color.Name is saved, the counterpart of Color.FromName in Load.
            data.mFormColor = this.mBackColor.Name;
            data.mFormTopMost = this.TopMost;

            FileStream fos = null;
            // Saving always targets the save directory, never the relative fallback path, so the
            // next Load finds this file first; FileMode.Create replaces any earlier file, and a
            // failed write does not stop the form from closing.
            try
            {
                string fileName = "";

                //ディレクトリ名取得
                fileName += GetSaveDirectory();
                fileName += "\\PrjElvinixKeyTouch.xml";

                //XmlSerializerをインスタンスを作成
                XmlSerializer se = new XmlSerializer(typeof(ClsSave));
                //書きこみ用ファイル生成
                fos = new FileStream(fileName, FileMode.Create);
                //シリアル化を実行
                se.Serialize(fos, data);
            }
            catch
                (Exception ex)
            {
            	//エラー無視
            }
            finally
            {
                // The stream is released in finally even when serialization failed partway.
                if (fos != null)
                {
                    fos.Close();
                    fos.Dispose();
                    fos = null;
                }
            }
        }

        /// <summary>
        /// フォームでキーを押した時
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">情報</param>
        private void FormMain_KeyDown(object sender, KeyEventArgs e)
        {
            // Arrow keys nudge the window one pixel at a time for fine placement; they reach this
            // handler only while the form has focus, and the polling still draws those presses.
            switch(e.KeyCode)
            {
                case Keys.Up:
                    this.Top = this.Top - 1;
                    break;
                case Keys.Down:
                    this.Top = this.Top + 1;
                    break;
                case Keys.Left:
                    this.Left = this.Left - 1;
                    break;
                case Keys.Right:
                    this.Left = this.Left + 1;
                    break;
                // Any other key leaves the window where it is.
                default:
                    break;
            }
        }

        #endregion

        #region 付属用

        /// <summary>
        /// マウス座標保存用
        /// </summary>
        private int mMouseX = 0;

        /// <summary>
        /// マウス座標保存用
        /// </summary>
        private int mMouseY = 0;

        /// <summary>
        /// マウス押してる用
        /// </summary>
        private bool mMouseDown = false;

        #endregion
    }
}
