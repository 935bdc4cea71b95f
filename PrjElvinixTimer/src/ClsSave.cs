namespace PrjElvinixTimer
{
	/// <summary>
	/// These are the layout defaults, so a new instance describes the stock window.
	/// </summary>
	public class ClsSave
	{
		// イメージパス
		public string mButtonPlayImage;					// ImageZ
		public string mButtonStopImage;					// ImageZ
		public string mButtonLapImage;					// ImageZ
		public string mButtonResetImage;				// ImageZ
		public string mButtonFixImage;					// ImageZ

		// フォームY
		public int mFormX;								// XYとウィンドウ端が一致しない。原因不明
		public int mFormY;								// XYとウィンドウ端が一致しない。原因不明

		// フォームZ
		public int mFormW = 358;						// PositionZ
		public int mFormH = 229;						// PositionZ
		/// <summary>
		/// Colours are kept as names, not values, and must be names the colour lookup accepts.
		/// </summary>
		public string mFormColor = "CornflowerBlue";	// ColorZ
		public bool mFormTopMost;						// ElementZ

		// タイトルFontButton背景Y
		public int mTitleX = 12;						// X
		public int mTitleY = 12;						// Y

		// タイトルFontButton背景Z
		public int mTitleW = 121;						// WH
		public int mTitleH = 20;						// WH
		public string mTitleFont = "ＭＳ ゴシック";		// FontNamePointColor
		public int mTitlePoint = 9;						// FontNamePointColor
		public string mTitleColor = "Black";			// FontNamePointColor
		public bool mTitleVisible = true;				// Visible

		// ListViewL 幅H 高さH
		// ListViewButton背景Y
		public int mListViewX = 12;						// X
		public int mListViewY = 28;						// Y

		// ListViewButton背景Z
		public int mListViewW = 332;					// WH
		/// <summary>
		/// The four column widths add to 127 + 60 × 3 = 307, which fits inside the list width of
		/// 332.
		/// </summary>
		public int mListViewW1 = 127;					// WH
		public int mListViewW2 = 60;					// WH
		public int mListViewW3 = 60;					// WH
		public int mListViewW4 = 60;					// WH

		public int mListViewH = 111;					// WH
		public string mListViewFont = "ＭＳ ゴシック";	// FontNamePointForeColorBackColor
		public int mListViewPoint = 12;					// FontNamePointForeColorBackColor
		public string mListViewForeColor = "Black";		// FontNamePointForeColorBackColor
		public string mListViewBackColor = "Window";	// FontNamePointForeColorBackColor
		public bool mListViewVisible = true;			// Visible

		// TimerY
		public int mTimerX = 12;						// X
		/// <summary>
		/// 142 sits just below the list, whose bottom edge is at 28 + 111 = 139.
		/// </summary>
		public int mTimerY = 142;						// Y

		// TimerZ
		public string mTimerFont = "ＭＳ ゴシック";		// FontNamePointColor
		public int mTimerPoint = 36;					// FontNamePointColor
		public string mTimerColor = "Black";			// FontNamePointColor
		public bool mTimerVisible = true;				// Visible

		// PlayButton PlayEnable H PlayDisable H PlayHoverX PlayHoverY
		// PlayButtonY
		public int mButtonPlayX = 12;					// X
		public int mButtonPlayY = 193;					// Y

		// PlayButtonZ
		public int mButtonPlayW = 23;					// WH
		public int mButtonPlayH = 23;					// WH
		public string mButtonPlayText = "P";			// ImageText
		public bool mButtonPlayVisible = true;			// Visible
		public string mButtonPlayKey = "p";				// Key

		// StopButton StopEnable H StopDisable H StopHoverX StopHoverY
		// StopButtonY
		public int mButtonStopX = 41;					// X
		public int mButtonStopY = 193;					// Y

		// StopButtonZ
		public int mButtonStopW = 23;					// WH
		public int mButtonStopH = 23;					// WH
		public string mButtonStopText = "S";			// ImageText
		public bool mButtonStopVisible = true;			// Visible
		public string mButtonStopKey = "s";				// Key

		// LapButton LapEnable H LapDisable H LapHoverX LapHoverY
		// LapButtonY
		public int mButtonLapX = 70;					// X
		public int mButtonLapY = 193;					// Y

		// LapButtonZ
		public int mButtonLapW = 23;					// WH
		public int mButtonLapH = 23;					// WH
		public string mButtonLapText = "L";				// ImageText
		public bool mButtonLapVisible = true;			// Visible
		public string mButtonLapKey = "l";				// Key

		// ResetButton ResetEnable H ResetDisable H ResetHoverX ResetHoverY
		// ResetButtonY
		public int mButtonResetX = 99;					// X
		public int mButtonResetY = 193;					// Y

		// ResetButtonZ
		public int mButtonResetW = 23;					// WH
		public int mButtonResetH = 23;					// WH
		public string mButtonResetText = "0";			// ImageText
		public bool mButtonResetVisible = true;			// Visible
		/// <summary>
		/// This key and the button text are the same character, "0".
		/// </summary>
		public string mButtonResetKey = "0";			// Key

		// FixButton FixEnable H FixDisable H FixHoverX FixHoverY
		// FixButtonY
		public int mButtonFixX = 128;					// X
		public int mButtonFixY = 193;					// Y

		// FixButtonZ
		public int mButtonFixW = 23;					// WH
		public int mButtonFixH = 23;					// WH
		public string mButtonFixText = "F";				// ImageText
		public bool mButtonFixVisible = true;			// Visible
		public string mButtonFixKey = "f";				// Key
	}
}
