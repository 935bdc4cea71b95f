/*
 * Validates and edits the fields of a "/swfne" command line and a regex name setting, for display
 * in a property grid. ChkDataX and ChkDataY swap each ${...} placeholder for a sample number,
 * accept only arithmetic text, evaluate it, and strip the number; anything left over, or any
 * exception, counts as invalid. Every ClsComSwfne setter calls ChkEnable, which passes the
 * combined verdict to FormBase.button_OK_CallBack. The constructor parses a command line and
 * GetLine writes one back. Setting a path to an existing file runs swfmill.exe to read the movie
 * size from its header.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using PrjElvinixEffect;

namespace PrjElvinixXmlEditor
{
		internal class ClsBase
		{
			/// <summary>
			/// Returns true when the X text is unusable. Example: "${center+10} * 2" loses its
			/// spaces, becomes "320*2", passes the character check, is evaluated because it has
			/// "*", and is then stripped of numbers; an empty remainder gives false. Plain "abc"
			/// fails the character check and is returned unchanged, so its length of 3 gives true.
			/// An empty input stays empty and is accepted.
			/// </summary>
			public static bool ChkDataX(string clData)
			{
				string strData = clData;
				try{
					strData = strData.Replace( " ", "" ) ;
					// The sample values stand in for placeholders only so the expression can be
					// test-evaluated: center offsets become 320, right offsets 640, named
					// variables 1, "${a-b}" ranges 100 and percentages 320.
					strData = System.Text.RegularExpressions.Regex.Replace( strData, @"\${center(\+|-)([0-9]+)}", "320", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline ) ;
					strData = System.Text.RegularExpressions.Regex.Replace( strData, @"\${right(\+|-)([0-9]+)}", "640", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline ) ;
					strData = System.Text.RegularExpressions.Regex.Replace( strData, @"\${[a-zA-Z][a-zA-Z0-9]*}", "1", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline ) ;
					strData = System.Text.RegularExpressions.Regex.Replace( strData, @"\${([0-9]+)-([0-9]+)}", "100", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline ) ;
					strData = System.Text.RegularExpressions.Regex.Replace( strData, @"\${[0-9\.]+%}", "320", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline ) ;
					
					// Anything other than digits, '.', parentheses and + - * / fails here and is
					// skipped, so the leftover text keeps the length check above zero.
					System.Text.RegularExpressions.Regex objRegex = new System.Text.RegularExpressions.Regex( @"^[0-9\.\(\)\-\+\*\/]*$", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline ) ;
					System.Text.RegularExpressions.Match objRet = objRegex.Match( strData );
					if( objRet.Success ){
						objRegex = new System.Text.RegularExpressions.Regex( @"[\-\+\*\/]", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline ) ;
						objRet = objRegex.Match( strData ) ;
						// Eval runs only when an operator exists, so a lone number goes straight
						// to stripping.
						if( objRet.Success ) {
							ClsEvaluator clEval = new PrjElvinixEffect.ClsEvaluator();
							strData = clEval.Eval( strData ) ;
						}
						// Removes every digit run with an optional leading minus. Text with
						// parentheses but no operator, such as "(5)", keeps the parentheses and is
						// reported as unusable.
						strData = System.Text.RegularExpressions.Regex.Replace( strData, @"(\-|)[0-9\.]+", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline ) ;
					}
				} catch( Exception ){
					// Any exception, including one from Eval, is reported as unusable.
					return true;
				}
				return ( strData.Length >= 1 ) ;
			}

			/// <summary>
			/// Same steps as ChkDataX, with the Y samples 240 for center and percentages and 480
			/// for bottom. There is no "${a-b}" substitution here, so such a range is left in place
			/// and rejected.
			/// </summary>
			public static bool ChkDataY(string clData)
			{
				string strData = clData;
				try{
					strData = strData.Replace( " ", "" ) ;
					strData = System.Text.RegularExpressions.Regex.Replace( strData, @"\${center(\+|-)([0-9]+)}", "240", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline ) ;
					strData = System.Text.RegularExpressions.Regex.Replace( strData, @"\${bottom(\+|-)([0-9]+)}", "480", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline ) ;
					strData = System.Text.RegularExpressions.Regex.Replace( strData, @"\${[a-zA-Z][a-zA-Z0-9]*}", "1", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline ) ;
					strData = System.Text.RegularExpressions.Regex.Replace( strData, @"\${[0-9\.]+%}", "240", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline ) ;
					
					System.Text.RegularExpressions.Regex objRegex = new System.Text.RegularExpressions.Regex( @"^[0-9\.\(\)\-\+\*\/]*$", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline ) ;
					System.Text.RegularExpressions.Match objRet = objRegex.Match( strData );
					if( objRet.Success ){
						objRegex = new System.Text.RegularExpressions.Regex( @"[\-\+\*\/]", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline ) ;
						objRet = objRegex.Match( strData ) ;
						if( objRet.Success ) {
							ClsEvaluator clEval = new PrjElvinixEffect.ClsEvaluator();
							strData = clEval.Eval( strData ) ;
						}
						strData = System.Text.RegularExpressions.Regex.Replace( strData, @"(\-|)[0-9\.]+", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline ) ;
					}
				} catch( Exception ){
					return true;
				}
				return ( strData.Length >= 1 ) ;
			}
		}

	/// <summary>
	/// swfne 命令のプロパティ
	/// </summary>
	[TypeConverter(typeof(PropertyDisplayConverter))]
	internal class ClsComSwfne : ClsBase{
		/// <summary>
		/// 更新
		/// </summary>
		public void ChkEnable(){
			// X is checked before Y, and the first failure ends the check with OK disabled. Colour
			// and size never affect the result, but their setters still call this to refresh the
			// button.
			if( ChkDataX( mDataX ) == true ) {
				FormBase.button_OK_CallBack( false );
				return ;
			}
			if( ChkDataY( mDataY ) == true ) {
				FormBase.button_OK_CallBack( false );
				return ;
			}
			FormBase.button_OK_CallBack( true );
		}

		public string GetLine()
		{
			string strLine = "";
			// Builds "/swfne X Y "path" "colour" W H", in the token order the constructor reads
			// back.
			strLine += "/swfne ";
			strLine += mX + " ";		// Ｘ座標
			strLine += mY + " ";		// Ｙ座標
			strLine += "\"" + mFilePath + "\" ";			// ファイルのパス
			strLine += "\"" + ClsTool.Color2String( mColor ) + "\" ";	// 背景色
			strLine += mSize.Width + " ";
			strLine += mSize.Height;
			return strLine ;
		}

		/// <summary>
		/// 左上のＸ座標
		/// </summary>
		[PropertyDisplayName( "Ｘ座標" ), Description( "アニメの左上のＸ座標を入力してください" )]
		public string mX{
			get{ return mDataX; }
			set{
				mDataX=value;
				ChkEnable();
			}
		}

		/// <summary>
		/// 左上のＹ座標
		/// </summary>
		[PropertyDisplayName( "Ｙ座標" ), Description( "アニメの左上のＹ座標を入力してください" )]
		public string mY{
			get{ return mDataY; }
			set{
				mDataY=value;
				ChkEnable();
			}
		}

		/// <summary>
		/// swf ファイルのパス
		/// </summary>
		[PropertyDisplayName( "swf ファイルパス" ), Description( "swf ファイルのパスを入力してください" ), Editor( typeof( System.Windows.Forms.Design.FileNameEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public string mFilePath{
			get{
				return mDataFilePath;
			}
			set{
				mDataFilePath = value ;

				try{
					// The size lookup runs only for an existing file; otherwise mSize keeps its
					// value.
					if( ClsTool.FileExists(value) == true ) {
						// ファイルがあるのでサイズを取得する
						System.Diagnostics.ProcessStartInfo objPSI = new System.Diagnostics.ProcessStartInfo( "swfmill.exe" );
						objPSI.Arguments = "swf2xml \"" + value + "\"" ;
						objPSI.RedirectStandardOutput = true;
						objPSI.CreateNoWindow = true;
						objPSI.UseShellExecute = false;
						System.Diagnostics.Process objProcess = System.Diagnostics.Process.Start( objPSI );
						// All output is read before WaitForExit, so a full redirected pipe cannot
						// block the child process.
						string strLine = objProcess.StandardOutput.ReadToEnd();
						objProcess.WaitForExit();
						objProcess.Dispose();
						System.Xml.XmlDocument objXD = new System.Xml.XmlDocument();
						// A null resolver keeps LoadXml from fetching external resources that
						// swfmill's output refers to.
						objXD.XmlResolver = null;
						objXD.LoadXml( strLine );
						System.Xml.XmlNode objXN = objXD.SelectSingleNode( "/swf/Header/size/Rectangle" );
						if( objXN == null ) {
							throw( new Exception( "/swf/Header/size/Rectangle タグが存在しません" ));
						}
						// Header rectangle values are in twips, 20 to a pixel: right=12800 and
						// bottom=9600 give a 640x480 size.
						int iWidth = Convert.ToInt32( objXN.Attributes["right"].Value )/20;
						int iHeight = Convert.ToInt32( objXN.Attributes["bottom"].Value )/20;
						mSize = new Size( iWidth , iHeight );
					}
				}catch( Exception ){
				}
				// Runs whether or not the lookup succeeded; any failure above is swallowed and
				// leaves mSize as it was.
				ChkEnable();
			}
		}

		/// <summary>
		/// 背景色
		/// </summary>
		[PropertyDisplayName( "背景色" ), Description( "背景色を入力してください" )]
		public Color mColor{
			get
			{
				return mDataColor;
			}
			set
			{
				mDataColor = value ;
				ChkEnable();
			}
		}

		/// <summary>
		/// サイズ
		/// </summary>
		[PropertyDisplayName( "サイズ" ), Description( "画像のサイズを入力してください" )]
		public Size mSize{
			get
			{
				return mDataSize;
			}
			set
			{
				mDataSize = value ;
				ChkEnable();
			}
		}

		// ローカルデータ

		private string mDataFilePath;
		private string mDataX;
		private string mDataY;
		private Color mDataColor;
		private Size mDataSize;

		public ClsComSwfne(string clLine)
		{
			/// データの初期化
			mDataFilePath = "";
			// Defaults that stay in place when the line is null, has the wrong token count, or is
			// not a swfne command.
			mDataX = "0";
			mDataY = "0";
			mDataColor = Color.White;
			mDataSize = new Size( 256, 256 );

			if (clLine == null){
				return ;
			}

			System.Collections.ArrayList objList = null;
			string[] strSplitCell = ClsTool.SplitSpace( clLine, ref objList );

			// A valid line needs the command, X, Y, path and colour (5 tokens), plus an optional
			// width and height (up to 7).
			if( ( strSplitCell.Length < 5 ) || ( strSplitCell.Length > 7 ) ) {
				return ;
			}
			// Lower-casing makes the command match regardless of case.
			strSplitCell[ 0 ] = strSplitCell[0].ToLower() ;
			if( strSplitCell[0] != "/swfne" ){
				return ;
			}
			mDataX = strSplitCell[1];	// Ｘ座標
			mDataY = strSplitCell[2];	// Ｙ座標
			mDataFilePath = strSplitCell[3];	// swf ファイルのパス
			// Read back as ClsTool.Color2String writes it in GetLine.
			mDataColor = ClsTool.String2Color( strSplitCell[4] );	// 背景色
			// Width and height are optional, and each replaces its 256 default only when present.
			if( strSplitCell.Length >= 6 ){
				mDataSize.Width = System.Convert.ToInt32( strSplitCell[5] );
			}
			if( strSplitCell.Length >= 7 ){
				mDataSize.Height = System.Convert.ToInt32( strSplitCell[6] );
			}

			// Reached only after a successful parse, so the OK state reflects the loaded values.
			ChkEnable();
		}

	}

	/// <summary>
	/// 名前設定のプロパティ
	/// </summary>
	[TypeConverter(typeof(PropertyDisplayConverter))]
	internal class ClsSetName : ClsBase{

		// ローカルデータ
		private string mDataName = "";

		public ClsSetName(string clLine)
		{
			// A null line leaves the name empty and skips ChkEnable.
			if (clLine == null){
				return ;
			}
			mDataName = clLine ;
			ChkEnable();
		}


		/// <summary>
		/// 更新
		/// </summary>
		public void ChkEnable(){
			bool bRet;
			try{
				System.Text.RegularExpressions.Regex objReg;
				// The name counts as valid exactly when it compiles as a .NET regular expression;
				// "abc(" throws and disables OK.
				objReg = new System.Text.RegularExpressions.Regex( @mDataName, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline ) ;
				bRet = true;
			} catch(Exception ) {
				bRet = false;
			}

			FormBase.button_OK_CallBack( bRet );
		}

		public string GetLine()
		{
			return mName ;
		}

		/// <summary>
		/// 名前
		/// </summary>
		[PropertyDisplayName( "Name (名前)" ), Description( "反応させたい名前を入力してください（正規表現）" )]
		public string mName{
			get
			{
				return mDataName;
			}
			set
			{
				mDataName = value ;
				ChkEnable();
			}
		}
	}
}
