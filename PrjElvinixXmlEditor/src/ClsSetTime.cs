/*
 * Edits a time condition that is kept in milliseconds and shown in seconds. An optional leading
 * "@" marks it as remaining time rather than elapsed time. The constructor parses the line and
 * GetLine writes it back, while the constructor and every setter enable OK unconditionally.
 */
using System;
using System.ComponentModel;
using PrjElvinixEffect;

namespace PrjElvinixXmlEditor
{
	/// <summary>
	/// ClsSetTime の概要の説明です。
	/// </summary>
	[TypeConverter( typeof( PropertyDisplayConverter ) )]
	class ClsSetTime:ClsBase
	{
		private bool mDataTimeLeft;
		/// <summary>
		/// The time defaults to 300000 ms, shown as 300 seconds, when the line is null or empty.
		/// </summary>
		private int mDataTime = 300000;
		public ClsSetTime( string clLine):base()
		{
			FormBase.button_OK_CallBack( true );
			if( clLine == null ) { return; }
			if( clLine.Length >= 1 )
			{
				if( clLine[0] == '@' )
				{
					this.mDataTimeLeft = true;
					clLine = clLine.Substring( 1 );
					// A non-numeric line, or "@" alone, makes Convert.ToInt32 throw out of the
					// constructor.
					this.mDataTime = Convert.ToInt32( clLine );
				}
				else
				{
					this.mDataTimeLeft = false;
					this.mDataTime = Convert.ToInt32( clLine );
				}
			}
		}
		public void ChkEnable()
		{
			FormBase.button_OK_CallBack( true );
		}
		public string GetLine()
		{
			string pcRes = "";
			if( this.mTimeLeft == true )
			{
				pcRes += "@";
			}
			// Writes the stored milliseconds as they are, e.g. 1.5 s is 1500.
			pcRes += this.mDataTime;
			return pcRes;
		}
		/// <value>残り時間</value>
        [Description("経過時間で反応させたい場合は false にしてください\r\n残り時間で反応させたい場合は true にしてください")]
		[PropertyDisplayName("残り時間")]
		public bool mTimeLeft{
			get{ return this.mDataTimeLeft; }
			set
			{
				this.mDataTimeLeft = value;
				ChkEnable();
			}
		}
		/// <value>秒</value>
		[PropertyDisplayName("秒")]
        [Description("反応させたい時間を入力してください")]
		public double mTime{
			get{ return (double)this.mDataTime/1000; }
			set
			{
				// The cast truncates toward zero, so 2.0004 seconds becomes 2000 ms and 1.5
				// becomes 1500.
				this.mDataTime = (int)(value * 1000);
				ChkEnable();
			}
		}
	}
}
