/*
 * Full-screen overlay for picking a screen rectangle by dragging. The constructor copies the saved
 * area from FormEffect.mData into mX, mY, mW and mH and stretches the window over the whole
 * virtual screen, and Loaded draws that area. A left press, or a move with the button already
 * held, starts a drag and captures the mouse; each move redraws the frame from the start point.
 * Release converts both corners to screen pixels, stores the area with its minimum size applied
 * and closes. Esc closes with the fields unchanged, so callers can read mX to mH after either way
 * of closing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PrjElvinixEffect
{
	/// <summary>
	/// 画面全体に重ねて、ドラッグでエフェクト表示領域（デスクトップの取込み領域）を指定するウインドウ
	/// </summary>
	public partial class WPFDandDFullWindow : Window
	{
		public int mX;											// Ｘ座標（画面のピクセル）
		public int mY;											// Ｙ座標
		public int mW;											// 幅
		public int mH;											// 高さ
		
		private bool mDrag;										// ドラッグ中は true
		private Point mStart;									// ドラッグ開始位置（ウインドウ内）
		
		/// <summary>
		/// 保存されている領域から始めます。
		/// </summary>
		public WPFDandDFullWindow()
		{
			InitializeComponent();
			
			mX = FormEffect.mData.mEffectX;
			mY = FormEffect.mData.mEffectY;
			mW = FormEffect.mData.mEffectW;
			mH = FormEffect.mData.mEffectH;
			
			// 画面全体を覆う
			this.Left = SystemParameters.VirtualScreenLeft;
			this.Top = SystemParameters.VirtualScreenTop;
			this.Width = SystemParameters.VirtualScreenWidth;
			this.Height = SystemParameters.VirtualScreenHeight;
		}
		
		/// <summary>
		/// 今の領域を表示します。
		/// </summary>
		private void Window_Loaded( object sender , RoutedEventArgs e )
		{
			// The saved values are screen pixels, so they are mapped into window coordinates
			// before drawing.
			Point stP1 = PointFromScreen( new Point( mX , mY ) );
			Point stP2 = PointFromScreen( new Point( mX + mW , mY + mH ) );
			ShowRect( stP1 , stP2 );
		}
		
		/// <summary>
		/// Esc で今の領域のまま閉じます。
		/// </summary>
		private void Window_KeyUp( object sender , KeyEventArgs e )
		{
			if( e.Key == Key.Escape ) Close();
		}
		
		private void Window_MouseLeftButtonDown( object sender , MouseButtonEventArgs e )
		{
			StartDrag( e.GetPosition( canvas ) );
		}
		
		private void Window_MouseMove( object sender , MouseEventArgs e )
		{
			// ボタンを押したまま開いた時は、最初の移動からドラッグとする
			if( !mDrag )
			{
				// Without a held button a move is only hover and draws nothing.
				if( e.LeftButton != MouseButtonState.Pressed ) return;
				StartDrag( e.GetPosition( canvas ) );
			}
			
			ShowRect( mStart , e.GetPosition( canvas ) );
		}
		
		/// <summary>
		/// 離した位置で領域を決めて閉じます。最小サイズは 252 x 189（ClsData.Revision と同じ）。
		/// </summary>
		private void Window_MouseLeftButtonUp( object sender , MouseButtonEventArgs e )
		{
			if( !mDrag ) return;
			mDrag = false;
			// The capture taken in StartDrag keeps move and release events arriving even outside
			// the window; it is released before closing.
			ReleaseMouseCapture();
			
			// 画面のピクセルに変換
			Point stP1 = canvas.PointToScreen( mStart );
			Point stP2 = canvas.PointToScreen( e.GetPosition( canvas ) );
			
			// Taking the smaller corner lets the drag go in any direction: from (500,400) to
			// (300,300) gives X=300 and Y=300, W=200 which the minimum raises to 252, and H=100
			// raised to 189.
			mX = (int)Math.Min( stP1.X , stP2.X );
			mY = (int)Math.Min( stP1.Y , stP2.Y );
			mW = Math.Max( 252 , (int)Math.Abs( stP2.X - stP1.X ) );
			mH = Math.Max( 189 , (int)Math.Abs( stP2.Y - stP1.Y ) );
			
			Close();
		}
		
		private void StartDrag( Point stPos )
		{
			mDrag = true;
			mStart = stPos;
			CaptureMouse();
		}
		
		/// <summary>
		/// 2点を角とする枠と、そのサイズを表示します。
		/// </summary>
		private void ShowRect( Point stP1 , Point stP2 )
		{
			double dbX = Math.Min( stP1.X , stP2.X );
			double dbY = Math.Min( stP1.Y , stP2.Y );
			
			Canvas.SetLeft( rectangle , dbX );
			Canvas.SetTop( rectangle , dbY );
			rectangle.Width = Math.Abs( stP2.X - stP1.X );
			rectangle.Height = Math.Abs( stP2.Y - stP1.Y );
			
			Canvas.SetLeft( textBlock , dbX + 4 );
			Canvas.SetTop( textBlock , dbY + 4 );
			textBlock.Text = "" + (int)rectangle.Width + " x " + (int)rectangle.Height;
		}
	}
}
