// Stand-in for the Windows Media Player ActiveX control (AxWMPLib.AxWindowsMediaPlayer),
// which cannot be had here. Only the members 003's WPFEffect calls (/snd): settings.setMode
// ("loop"), settings.volume, URL, Ctlcontrols.play()/stop(). It plays WAV files through
// System.Media.SoundPlayer; the volume is kept but SoundPlayer cannot apply it.
using System.Media;
using System.Windows.Forms;

namespace AxWMPLib
{
	/// <summary>
	/// メディアプレイヤーの代用品(WAVのみ再生)
	/// </summary>
	public class AxWindowsMediaPlayer : Control
	{
		private SoundPlayer mPlayer = new SoundPlayer();
		private WMPSettings mSettings = new WMPSettings();
		private WMPControls mControls;

		public AxWindowsMediaPlayer()
		{
			mControls = new WMPControls(this);
		}

		/// <summary>再生設定</summary>
		public WMPSettings settings { get { return mSettings; } }

		/// <summary>再生操作</summary>
		public WMPControls Ctlcontrols { get { return mControls; } }

		/// <summary>再生するファイル</summary>
		public string URL
		{
			get { return mPlayer.SoundLocation; }
			set { mPlayer.SoundLocation = value; }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				mPlayer.Stop();
				mPlayer.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// 再生設定
		/// </summary>
		public class WMPSettings
		{
			/// <summary>ループ再生</summary>
			public bool mLoop;
			/// <summary>音量(0～100)</summary>
			public int volume;

			public void setMode(string clMode, bool boValue)
			{
				if (clMode == "loop")
				{
					mLoop = boValue;
				}
			}
		}

		/// <summary>
		/// 再生操作
		/// </summary>
		public class WMPControls
		{
			private AxWindowsMediaPlayer mOwner;

			public WMPControls(AxWindowsMediaPlayer clOwner)
			{
				mOwner = clOwner;
			}

			public void play()
			{
				if (mOwner.mSettings.mLoop)
				{
					mOwner.mPlayer.PlayLooping();
				}
				else
				{
					mOwner.mPlayer.Play();
				}
			}

			public void stop()
			{
				mOwner.mPlayer.Stop();
			}
		}
	}
}
