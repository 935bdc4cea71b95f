/*
 * Holds the effect program's settings as public fields, gives every field a default in the
 * constructor, and offers Revision to repair zero or too-small values afterwards. Default paths
 * are built from FormEffect's assembly and user paths, so constructing it depends on those static
 * methods being usable. The class is marked Serializable, so its fields are what a serializer
 * writes and reads, and renaming or retyping one changes that stored form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace PrjElvinixEffect
{
	//データ情報
	[Serializable]
	public class ClsData
	{
		public string mEffectXmlPath;
		public bool mEffectDrawMouse;
		public bool mEffectDrawDesktop;
		public bool mEffectNewBitmap;
		public bool mEffectTextAntiAlias;
		public bool mEffectDisableAero;
		public EN_DARWMODE mEffectDrawMode;
		public string mEffectBackCamera;
		public string mEffectBackGraphic;
		/// <summary>
		/// Stores a PictureBoxSizeMode as its int value; the default is Normal.
		/// </summary>
		public int mEffectBackSizeMode;
		public Color mEffectBackColor;
		public int mEffectFPS;
		public int mEffectEPSLimit;
		/// <summary>
		/// Stores a System.Drawing.Drawing2D.InterpolationMode as its int value; the default is
		/// Low.
		/// </summary>
		public int mEffectInterpolationMode;
		public int mEffectCameraWidth;
		public int mEffectCameraHeight;
		public Color mEffectGradationColor1;
		public Color mEffectGradationColor2;
		public bool mEffectTopMost;
		public bool mEffectTrance;
		public bool mEffectLayer;
		public int mEffectVolume;
		public string mEffectImagePath;
		public string mEffectPluginPath;
		public bool mEffectImageImpermissibility;
		public bool mEffectUseMemory;
		public int mEffectX;
		public int mEffectY;
		public int mEffectW;
		public int mEffectH;
		public int mTextInputWinX;
		public int mTextInputWinY;
		public bool mEffectWinV;
		public FormWindowState mEffectWinStt;
		public int mEffectWinX;
		public int mEffectWinY;
		public int mEffectWinW;
		public int mEffectWinH;
		public int mEffectOutputWidth;
		public int mEffectOutputHeight;
		public int mEffectOutputRatio;
		public bool mEnableCharging;
		public bool mDisableTips;
		public bool mDisableCommentOver;
		public bool mDisablePlugin;
		public bool mEnableAutoSizeRow;
		public bool mEnableAutoName;
		public bool mEnableAutoGetName;
		public bool mEnableAutoGetImage;
		public bool mEnableOverWrite;

		//コンストラクタ
		public ClsData()
		{
			mEffectXmlPath = FormEffect.GetAssemblyPath() + "\\ElvinixElvinix.xml";
			mEffectDrawMouse = true;
			mEffectDrawDesktop = true;
			mEffectNewBitmap = false;
			mEffectTextAntiAlias = false;
			mEffectDisableAero = false;
			mEffectDrawMode = EN_DARWMODE.DESKTOP;
			mEffectBackCamera = "";
			mEffectBackGraphic = FormEffect.GetAssemblyPath() + "\\back.png";
			mEffectBackSizeMode = (int)PictureBoxSizeMode.Normal;
			mEffectBackColor = Color.Black;
			mEffectFPS = 10;
			mEffectEPSLimit = 6;
			mEffectInterpolationMode = (int)System.Drawing.Drawing2D.InterpolationMode.Low;
			mEffectCameraWidth = 640;
			mEffectCameraHeight = 480;
			mEffectGradationColor1 = Color.Pink;
			mEffectGradationColor2 = Color.White;
			mEffectTopMost = false;
			mEffectTrance = false;
			mEffectLayer = false;
			mEffectVolume = 28;
			mEffectImagePath = FormEffect.GetIniUserPath();
			mEffectPluginPath = FormEffect.GetAssemblyPath() + "\\plugin\\";
			mEffectImageImpermissibility = false;
			mEffectUseMemory = false;
			mEffectX = 64;
			mEffectY = 64;
			mEffectW = 640;
			mEffectH = 480;
			mTextInputWinX = 0;
			mTextInputWinY = 0;
			mEffectWinV = true;
			mEffectWinStt = FormWindowState.Normal;
			mEffectWinX = 0;
			mEffectWinY = 0;
			mEffectWinW = 640;
			mEffectWinH = 480;
			mEffectOutputWidth = 640;
			mEffectOutputHeight = 480;
			mEffectOutputRatio = 60;
			mEnableCharging = false;
			mDisableTips = false;
			mDisableCommentOver = false;
			mDisablePlugin = false;
			mEnableAutoSizeRow = false;
			mEnableAutoName = false;
			mEnableAutoGetName = false;
			mEnableAutoGetImage = false;
			mEnableOverWrite = false;
		}

		//データを改訂
		public void Revision()
		{
			if (mEffectFPS <= 0)
			{
				mEffectFPS = 15;
			}
			if (mEffectEPSLimit <= 0)
			{
				mEffectEPSLimit = 6;
			}
			// A null or empty XML path falls back to ElvinixElvinix.xml beside the assembly, as in
			// the constructor.
			if ((mEffectXmlPath == null) || (mEffectXmlPath == ""))
			{
				mEffectXmlPath = FormEffect.GetAssemblyPath() + "\\ElvinixElvinix.xml";
			}
			// A zero in either dimension resets both, so a 0 x 480 camera size becomes 512 x 384
			// rather than keeping the 480.
			if ((mEffectCameraWidth == 0) || (mEffectCameraHeight == 0))
			{
				mEffectCameraWidth = 512;
				mEffectCameraHeight = 384;
			}
			if ((mEffectOutputWidth == 0) || (mEffectOutputHeight == 0))
			{
				mEffectOutputWidth = 640;
				mEffectOutputHeight = 480;
			}
			if (mEffectOutputRatio == 0)
			{
				mEffectOutputRatio = 60;
			}
			// Width and height are raised to at least 252 and 189 independently; a stored 100 x
			// 300 becomes 252 x 300.
			if (mEffectW <= 252)
			{
				mEffectW = 252;
			}
			if (mEffectH <= 189)
			{
				mEffectH = 189;
			}
		}
	}
}
