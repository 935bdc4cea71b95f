// Stand-in for the Shockwave Flash ActiveX control (AxShockwaveFlashObjects.AxShockwaveFlash),
// which cannot be had here. Only the members 003's WPFEffectSub calls (/swf): OcxState,
// LoadMovie, Play, Stop and the ISupportInitialize pair. It keeps the movie and its play state
// and paints its background colour; it cannot render a .swf.
using System.ComponentModel;
using System.Windows.Forms;

namespace AxShockwaveFlashObjects
{
	/// <summary>
	/// Flashプレイヤーの代用品(ムービーは描画しない)
	/// </summary>
	public class AxShockwaveFlash : Control, ISupportInitialize
	{
		/// <summary>読み込んだムービー</summary>
		public string mMovie;
		/// <summary>再生中ならtrue</summary>
		public bool mPlaying;

		/// <summary>コントロールの保存状態</summary>
		public AxHost.State OcxState { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		/// <summary>ムービーを読み込む</summary>
		public void LoadMovie(int inLayer, string clUrl)
		{
			mMovie = clUrl;
		}

		/// <summary>再生</summary>
		public void Play()
		{
			mPlaying = (mMovie != null);
		}

		/// <summary>停止</summary>
		public void Stop()
		{
			mPlaying = false;
		}
	}
}
