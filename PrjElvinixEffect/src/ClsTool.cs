/*
 * Static helpers for the effect program: binary persistence of object graphs, an HTTP text fetch,
 * expansion of ${...} placeholders in command strings, a reader for length-prefixed records, modal
 * error and warning dialogs, and GDI+ routines that fill or filter bitmap regions. Placeholder
 * expansion runs in stages: ReplaceChatInfo fills in comment fields, random ranges and custom
 * values from a ClsAction, while ReplacePositionXY and ReplacePositionWH resolve layout keywords
 * against the output size and pass pure arithmetic to ClsEvaluator. The methods share static
 * state: a random generator, the open Nya stream, cached band bitmaps for the nejire filter, a
 * base path and stopwatch counters. OpenNyaFile must be called before ReadNyaString or
 * ReadNyaBytes, and CloseNyaFile releases the stream.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.Net;

using System.Collections.Generic;

using System.Runtime.Serialization.Formatters.Binary;//シリアライズ、逆シリアライズ

using System.Text.RegularExpressions;
using System.Collections.Specialized;

namespace PrjElvinixEffect
{
	/// <summary>
	/// 汎用ツール集
	/// </summary>
	public class ClsTool
	{
		/// <summary>
		/// Seeded from the current second (0 to 59), so runs started in the same second of any
		/// minute produce the same random sequence.
		/// </summary>
		static private Random mRand = new System.Random(DateTime.Now.Second);

		//瞬き、波打ち
		static private int NEJIRE_SPAN = 12;
		/// <summary>
		/// The one stream shared by OpenNyaFile, the ReadNya methods and CloseNyaFile; only one Nya
		/// file can be open at a time.
		/// </summary>
		static private FileStream		mStream = null;
		/// <summary>
		/// Frame history for the nejire filter, index 0 newest; its length is the bitmap height
		/// divided by NEJIRE_SPAN, and it is rebuilt when the height changes.
		/// </summary>
		static private Bitmap[] GpclNejireBmp = null;

		/// <summary>
		/// 念のためエラー値補正
		/// </summary>
		/// <param name="inX">WORK X座標</param>
		/// <param name="inY">WORK Y座標</param>
		/// <param name="inW">WORK WIDTH</param>
		/// <param name="inH">WORK HEIGHT</param>
		static public void ReMoveWindow(ref int inX, ref int inY, ref int inW, ref int inH)
		{
			//マイナス方向にはみ出る場合どうしようもないので16ピクセル残して座標補正
			if(inX < -(inW - 16)) {
				// Keeps at least 16 pixels on screen when the window sits off the negative edge:
				// with inW=200 and inX=-300, the limit is -184, so the right edge ends at 16.
				// Width, height and overflow past the positive edges are left unchanged.
				inX = -(inW - 16);
			}
			if(inY < -(inH - 16)) {
				inY = -(inH - 16);
			}
		}


		/// <summary>
		/// シリアライズ
		/// </summary>
		/// <param name="clPath"></param>
		/// <param name="clGraph"></param>
		/// <returns></returns>
		static public bool Serialize(string clPath, object clGraph)
		{
			// Any failure (bad path, no access, a graph that cannot be serialized) is reported
			// through the Error dialog and becomes false; FileMode.Create truncates an existing
			// file.
			try {
				System.Runtime.Serialization.IFormatter formatter = new BinaryFormatter();

				//ファイルストリーム作成
				using(var stream = new FileStream(clPath, FileMode.Create, FileAccess.Write, FileShare.None)) {
					//シリアライズして書き込み
					formatter.Serialize(stream, clGraph);
					//クローズ
					stream.Close();
				}

				return true;
			} catch(Exception e) {
				Error("ClsTool", "Serialize", e.Message);

			}
			return false;

		}

		/// <summary>
		/// 逆シリアライズ
		/// </summary>
		/// <param name="clPath"></param>
		/// <returns></returns>
		static public object Deserialize(string clPath)
		{
			// A missing file returns null without a dialog; a read or format failure shows the
			// Error dialog and also returns null, so callers must check for null before casting.
			if(File.Exists(clPath)) {
				try {
					System.Runtime.Serialization.IFormatter formatter = new BinaryFormatter();

					//ファイルストリーム作成
					using(var stream = new FileStream(clPath, FileMode.Open, FileAccess.Read, FileShare.Read)) {
						//逆シリアライズして読み込み 
						return formatter.Deserialize(stream);
					}
				} catch(Exception e) {
					Error("ClsTool", "Serialize", e.Message);
				}
			}

			return null;

		}

		static public string GetResponseText(string url, CookieContainer cookies, int defaultTimeout)
		{
			HttpWebResponse response = null;
			StreamReader reader = null;

			// There is no catch here, so an invalid URL from WebRequest.Create propagates to the
			// caller; the finally block only releases the response and reader.
			try {
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);

				request.Timeout = defaultTimeout;

				request.CookieContainer = cookies;

				try {
					// HTTP error statuses throw WebException, but its Response still carries the
					// server body, so error pages are returned as text too.
					response = (HttpWebResponse)request.GetResponse();
				}
				catch(WebException we) {
					response = we.Response as HttpWebResponse;
				}

				// Timeouts and connection failures leave no response at all, which is reported as
				// null rather than as an exception.
				if(response == null) {
					return null;
				}

				reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8);			
				return reader.ReadToEnd();

			}
			finally {
				if(response != null) {
					response.Close();
				}
				if(reader != null) {
					reader.Close();
				}
			}
		}


		/// <summary>
		/// コメント
		/// </summary>
		/// <param name="clChat"></param>
		/// <param name="inChatLine"></param>
		/// <returns></returns>
		static public string GetLine(string clChat, int inChatLine)
		{

			// Converts CRLF first, then lone CR, so all three line-ending styles split on LF
			// alike; reversing the order would turn CRLF into two breaks.
			clChat = clChat.Replace("\r\n", "\n");
			clChat = clChat.Replace("\r", "\n");

			string[] gpclStringAry = clChat.Split('\n');

			string clRet = "";
			// Takes the first inChatLine lines, capped at the line count, and joins them with
			// Environment.NewLine without a trailing break: "a\nb\nc" with 2 gives "a", NewLine,
			// "b". Zero or a negative count gives an empty string.
			int inLine = gpclStringAry.Length < inChatLine ? gpclStringAry.Length : inChatLine;

			for(int i = 0;i < inLine;i++) {
				clRet += gpclStringAry[i];
				if(i < inLine - 1) {
					clRet += System.Environment.NewLine;
				}
			}

			return clRet;

		}


		/// <summary>
		/// 値をカンマで区切って、ハッシュテーブルを返す
		/// </summary>
		/// <param name="clLine"></param>
		static public void SplitValue(string clLine, out Hashtable clTable)
		{
			// "line:2,cnt:10" becomes {line:"2", cnt:"10"}. Items without exactly one colon are
			// dropped, a repeated key keeps its last value, values stay strings, and only the
			// whole line is trimmed, not each key or value.
			clTable = new Hashtable();

			clLine = clLine.Trim();
			string[] gpclStringAry = clLine.Split(',');

			foreach(string item in gpclStringAry) {

				string[] gpclKeyAry = item.Split(':');

				if(gpclKeyAry.Length == 2) {
					clTable[gpclKeyAry[0]] = gpclKeyAry[1];
				}
			}

		}

		/// <summary>
		/// 静的情報差し換え
		/// </summary>
		/// <param name="clCom"></param>
		/// <returns></returns>
		static public string ReplaceStaticInfo(string clCom)
		{
			// Each string value in FormEffect.mTable replaces its ${key}; a non-string value
			// yields null, and String.Replace with null removes the placeholder.
			if(FormEffect.mTable != null) {
				foreach(string clKey in FormEffect.mTable.Keys) {
					string clVal = FormEffect.mTable[clKey] as string;
					clCom = clCom.Replace("${" + clKey + "}", clVal);
				}
			}
			return clCom;
		}

		/// <summary>
		/// コメント情報差し換え
		/// </summary>
		/// <param name="clCom"></param>
		/// <returns></returns>
		static public string ReplaceChatInfo(ClsAction clAction, string clCom, ClsCommentInfo clChatInfo)
		{
			Regex gpclRegex;
			Match gpclMatch;

			//コメント情報がnullの場合は置換だけしてもどろう
			if(clChatInfo != null) {
				clCom = clCom.Replace("${no}", "" + clChatInfo.no);
				clCom = clCom.Replace("${vpos}", clChatInfo.vpos);
				clCom = clCom.Replace("${date}", clChatInfo.date);
				clCom = clCom.Replace("${mail}", clChatInfo.mail);
				clCom = clCom.Replace("${user_id}", clChatInfo.user_id);
				clCom = clCom.Replace("${premium}", clChatInfo.premium);
				clCom = clCom.Replace("${anonymity}", clChatInfo.anonymity);
				clCom = clCom.Replace("${name}", clChatInfo.name);


				//${chat,xx onをフィルタタグに対応
				//${chat,line:0,cnt:0}
				gpclRegex = new Regex(@"\${chat,(.*?)\}", RegexOptions.Singleline | RegexOptions.IgnoreCase);
				gpclMatch = gpclRegex.Match(clCom);

				if(gpclMatch.Success) {
					// Defaults are the whole text: one line plus one per LF, so "a\nb" counts 2
					// lines, and cnt is the full length. A lone CR is not counted here.
					int inChatLine = 1;
					int inChatCnt = clChatInfo.chat.Length;
					int nPointer = clChatInfo.chat.IndexOf("\n", 0);

					while(nPointer >= 0){
						inChatLine++;
						if(nPointer >= clChatInfo.chat.Length){
							break;}
						nPointer = clChatInfo.chat.IndexOf("\n", nPointer+1);
					}
					Hashtable clTable;
					//まずはファイルコメント幅、行数を確認
					SplitValue(gpclMatch.Groups[1].Value, out clTable);

					if(clTable["line"] != null) {
						inChatLine = Convert.ToInt32(clTable["line"]);
					}
					if(clTable["cnt"] != null) {
						inChatCnt = Convert.ToInt32(clTable["cnt"]);
					}

					// The character cut is applied after GetLine, so any NewLine inserted between
					// lines counts toward cnt.
					string clStr = GetLine(clChatInfo.chat, inChatLine);
					if(inChatCnt < clStr.Length) {
						clStr = clStr.Substring(0, inChatCnt);
					}
					// Replace swaps every ${chat,...} occurrence for the text computed from the
					// first match's options.
					clCom = gpclRegex.Replace(clCom, clStr);
				}
				//${chat-99
				else {
					// Only reached without the comma form; ${chat-N} inserts the first N lines,
					// and plain ${chat} inserts the whole text only when neither other form is
					// present.
					gpclRegex = new Regex(@"\${chat-([0-9]+)\}", RegexOptions.Singleline | RegexOptions.IgnoreCase);
					gpclMatch = gpclRegex.Match(clCom);

					if(gpclMatch.Success) {
						int iLine = Convert.ToInt32(gpclMatch.Groups[1].Value);
						string clStr = GetLine(clChatInfo.chat, iLine);
						clCom = gpclRegex.Replace(clCom, clStr);
					}
					else {
						clCom = clCom.Replace("${chat}", clChatInfo.chat);
					}

				}
			}

			//rnd

			gpclRegex = new Regex(@"\${([0-9]+)-([0-9]+)\}", RegexOptions.Singleline | RegexOptions.IgnoreCase);
			gpclMatch = gpclRegex.Match(clCom);

			// Each ${a-b} is replaced one at a time so every occurrence draws its own number.
			// Random.Next excludes its upper bound, so ${1-6} yields 1 to 5, ${5-5} yields 5, and
			// the bounds may be given in either order. Numbers beyond Int32 range make Convert
			// throw OverflowException.
			while(gpclMatch.Success) {
				int rndBegin = Convert.ToInt32(gpclMatch.Groups[1].Value);
				int rndEnd = Convert.ToInt32(gpclMatch.Groups[2].Value);
				clCom = gpclRegex.Replace(clCom, "" + mRand.Next(Math.Min(rndBegin, rndEnd), Math.Max(rndBegin, rndEnd)), 1);
				gpclMatch = gpclRegex.Match(clCom);
			}


			// Custum Tag
			int iReplaceCount = 0;

			// Custom tags are ${name} beginning with a letter, looked up through
			// clAction.GetValueString; clAction must be non-null if such a tag remains. Replacing
			// Groups[0] clears every identical tag at once.
			gpclRegex = new Regex(@"\$\{([a-zA-Z][a-zA-Z0-9]*)\}", RegexOptions.Singleline | RegexOptions.IgnoreCase);
			gpclMatch = gpclRegex.Match(clCom);

			while(gpclMatch.Success) {
				string clNum = clAction.GetValueString(gpclMatch.Groups[1].Value);

				clCom = clCom.Replace(gpclMatch.Groups[0].Value, clNum);

				iReplaceCount++;
				// Caps expansion at 32 rounds, so a value that itself expands to a tag cannot loop
				// forever.
				if(iReplaceCount >= 32) {
					break;
				}

				gpclRegex = new Regex(@"\$\{([a-zA-Z][a-zA-Z0-9]*)\}", RegexOptions.Singleline | RegexOptions.IgnoreCase);
				gpclMatch = gpclRegex.Match(clCom);

			}

			return clCom;
		}


		/// <summary>
		/// Resolves a coordinate expression on one axis: boHorizontal selects width-based keywords,
		/// otherwise height-based ones.
		/// </summary>
		static public string ReplacePositionXY(ClsAction clAction, string clCom, bool boHorizontal)
		{
			// Spaces are stripped first so "${center} + 10" is read the same as "${center}+10"; a
			// plain digit string is returned at once.
			clCom = clCom.Replace(" ", "");

			if(Regex.IsMatch(clCom, @"^[0-9]+$", RegexOptions.Singleline | RegexOptions.IgnoreCase)) {
				return clCom;
			}

			// 640x480 is the layout base unless the draw mode is one of the four listed, in which
			// case the configured output size is used.
			int inBaseXX = 640;
			int inBaseYY = 480;
			if(FormEffect.mData.mEffectDrawMode == EN_DARWMODE.GRADATION ||
				FormEffect.mData.mEffectDrawMode == EN_DARWMODE.GRAPHIC ||
				FormEffect.mData.mEffectDrawMode == EN_DARWMODE.DESKTOP ||
				FormEffect.mData.mEffectDrawMode == EN_DARWMODE.CAMERA) {

				inBaseXX = FormEffect.mData.mEffectOutputWidth;
				inBaseYY = FormEffect.mData.mEffectOutputHeight;
			}

			Regex gpclRegex;
			Match gpclMatch;

			//rnd
			gpclRegex = new Regex(@"\$\{([0-9]+)-([0-9]+)\}", RegexOptions.Singleline | RegexOptions.IgnoreCase);
			gpclMatch = gpclRegex.Match(clCom);

			while(gpclMatch.Success) {
				int rndBegin = Convert.ToInt32(gpclMatch.Groups[1].Value);
				int rndEnd = Convert.ToInt32(gpclMatch.Groups[2].Value);
				clCom = gpclRegex.Replace(clCom, "" + mRand.Next(Math.Min(rndBegin, rndEnd), Math.Max(rndBegin, rndEnd)), 1);
				gpclMatch = gpclRegex.Match(clCom);
			}


			if(boHorizontal) {
				// ${center+N} is rewritten as "(${center}+N)" so the loop below substitutes the
				// keyword and the final evaluation adds the offset: with width 640, ${center+20}
				// becomes (320+20), then 340.
				gpclRegex = new Regex(@"\$\{center(\+|-)([0-9]+)\}", RegexOptions.Singleline | RegexOptions.IgnoreCase);
				gpclMatch = gpclRegex.Match(clCom);

				if(gpclMatch.Success) {
					string clAddNum = string.Format("{0}{1}", gpclMatch.Groups[1].Value, gpclMatch.Groups[2].Value);
					clCom = gpclRegex.Replace(clCom, "(${center}" + clAddNum + ")");
				}

				// Only the horizontal axis rewrites ${right+N}, and only the vertical axis
				// rewrites ${bottom+N}.
				gpclRegex = new Regex(@"\$\{right(\+|-)([0-9]+)\}", RegexOptions.Singleline | RegexOptions.IgnoreCase);
				gpclMatch = gpclRegex.Match(clCom);

				if(gpclMatch.Success) {
					string clAddNum = string.Format("{0}{1}", gpclMatch.Groups[1].Value, gpclMatch.Groups[2].Value);
					clCom = gpclRegex.Replace(clCom, "(${right}" + clAddNum + ")");
				}
			}
			else {
				gpclRegex = new Regex(@"\$\{center(\+|-)([0-9]+)\}", RegexOptions.Singleline | RegexOptions.IgnoreCase);
				gpclMatch = gpclRegex.Match(clCom);

				if(gpclMatch.Success) {
					string clAddNum = string.Format("{0}{1}", gpclMatch.Groups[1].Value, gpclMatch.Groups[2].Value);
					clCom = gpclRegex.Replace(clCom, "(${center}" + clAddNum + ")");
				}

				gpclRegex = new Regex(@"\$\{bottom(\+|-)([0-9]+)\}", RegexOptions.Singleline | RegexOptions.IgnoreCase);
				gpclMatch = gpclRegex.Match(clCom);

				if(gpclMatch.Success) {
					string clAddNum = string.Format("{0}{1}", gpclMatch.Groups[1].Value, gpclMatch.Groups[2].Value);
					clCom = gpclRegex.Replace(clCom, "(${bottom}" + clAddNum + ")");
				}
			}

			bool boLoop = false;
			// Each pass tries every keyword and repeats until a pass changes nothing, so values
			// that expand into further tags are resolved too.
			do {
				boLoop = false;

				if(boHorizontal) {
					gpclRegex = new Regex(@"\$\{center\}", RegexOptions.Singleline | RegexOptions.IgnoreCase);
					gpclMatch = gpclRegex.Match(clCom);

					if(gpclMatch.Success) {
						clCom = gpclRegex.Replace(clCom, "" + (inBaseXX / 2));
						boLoop = true;
					}

					gpclRegex = new Regex(@"\$\{([0-9\.]+)%\}", RegexOptions.Singleline | RegexOptions.IgnoreCase);
					gpclMatch = gpclRegex.Match(clCom);

					if(gpclMatch.Success) {
						// Percentages scale the axis size and truncate: with width 640, ${25%}
						// gives 160 and ${33.3%} gives 213. Each one is replaced singly so
						// different percentages get their own values.
						int inBase = (int)(inBaseXX * Convert.ToDouble(gpclMatch.Groups[1].Value) / 100.0);
						clCom = gpclRegex.Replace(clCom, "" + inBase, 1);
						boLoop = true;
					}
				}
				else {
					gpclRegex = new Regex(@"\$\{center\}", RegexOptions.Singleline | RegexOptions.IgnoreCase);
					gpclMatch = gpclRegex.Match(clCom);

					if(gpclMatch.Success) {
						clCom = gpclRegex.Replace(clCom, "" + (inBaseYY / 2));
						boLoop = true;
					}

					gpclRegex = new Regex(@"\$\{([0-9\.]+)%\}", RegexOptions.Singleline | RegexOptions.IgnoreCase);
					gpclMatch = gpclRegex.Match(clCom);

					if(gpclMatch.Success) {
						int inBase = (int)(inBaseYY * Convert.ToDouble(gpclMatch.Groups[1].Value) / 100.0);
						clCom = gpclRegex.Replace(clCom, "" + inBase, 1);
						boLoop = true;
					}
				}

				// ${right} is always the width and ${bottom} always the height, whichever axis is
				// being resolved.
				gpclRegex = new Regex(@"\$\{right\}", RegexOptions.Singleline | RegexOptions.IgnoreCase);
				gpclMatch = gpclRegex.Match(clCom);

				if(gpclMatch.Success) {
					clCom = gpclRegex.Replace(clCom, "" + inBaseXX);
					boLoop = true;
				}

				gpclRegex = new Regex(@"\$\{bottom\}", RegexOptions.Singleline | RegexOptions.IgnoreCase);
				gpclMatch = gpclRegex.Match(clCom);

				if(gpclMatch.Success) {
					clCom = gpclRegex.Replace(clCom, "" + inBaseYY);
					boLoop = true;
				}

				gpclRegex = new Regex(@"\$\{([a-zA-Z][a-zA-Z0-9]*)\}", RegexOptions.Singleline | RegexOptions.IgnoreCase);
				gpclMatch = gpclRegex.Match(clCom);

				// Any remaining letter tag becomes the action's numeric value with two decimals,
				// so 3 is written as "3.00".
				if(gpclMatch.Success) {
					double inValue = clAction.GetValueDouble(gpclMatch.Groups[1].Value);
					clCom = gpclRegex.Replace(clCom, inValue.ToString("f2"), 1);
					boLoop = true;
				}

				//ループ
				gpclRegex = new Regex(@"\$\{(.*?),(.*?)\}", RegexOptions.Singleline | RegexOptions.IgnoreCase);
				gpclMatch = gpclRegex.Match(clCom);

				if(gpclMatch.Success) {
					string clVariable = gpclMatch.Groups[1].Value;
					Hashtable clofTable;
					SplitValue(gpclMatch.Groups[2].Value, out clofTable);

					int inStart = 0;
					int inAdd = 0;
					int inEnd = 0;
					int inLoop = 0;

					if(clofTable["start"] != null) {
						inStart = Convert.ToInt32(clofTable["start"]);
					}
					if(clofTable["add"] != null) {
						inAdd = Convert.ToInt32(clofTable["add"]);
					}
					if(clofTable["end"] != null) {
						inEnd = Convert.ToInt32(clofTable["end"]);
					}
					if(clofTable["loop"] != null) {
						inLoop = Convert.ToInt32(clofTable["loop"]);
					}


					int inRet;

					bool boCheck = clAction.ChkValue(clVariable);
					if(boCheck) {
						inRet = (int)clAction.GetValueDouble(clVariable);
						inRet = inRet + inAdd;
						if(inRet >= inEnd) {
							inRet = inLoop == 0 ? inEnd : inStart;
						}
					}
					else {
						inRet = inStart;
					}

					// Stored back through SetValue, so the counter advances across calls, not just
					// within this string.
					clAction.SetValue(clVariable, "" + inRet);

					clCom = gpclRegex.Replace(clCom, "" + inRet, 1);
					boLoop = true;
				}
			} while(boLoop);

			//計算
			//さらに数値化できる場合はここで演算してあげる
			gpclRegex = new Regex(@"^[0-9\.\(\)\-\+\*\/]*$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
			gpclMatch = gpclRegex.Match(clCom);

			if(gpclMatch.Success) {//数字と演算子だけだった場合
				gpclRegex = new Regex(@"[\-\+\*\/]", RegexOptions.Singleline | RegexOptions.IgnoreCase);
				gpclMatch = gpclRegex.Match(clCom);

				if(gpclMatch.Success) {//演算子のみ含んでいた場合
					ClsEvaluator cls = new ClsEvaluator();
					clCom = cls.Eval(clCom);
				}
			}

			return clCom;

		}

		/// <summary>
		/// Same pipeline as ReplacePositionXY without layout keywords or counters: random ranges,
		/// then letter tags as two-decimal values, then arithmetic.
		/// </summary>
		static public string ReplacePositionWH(ClsAction clAction, string clCom)
		{
			clCom = clCom.Replace(" ", "");

			if(Regex.IsMatch(clCom, @"^[0-9]+$", RegexOptions.Singleline | RegexOptions.IgnoreCase)) {
				return clCom;
			}

			Regex gpclRegex;
			Match gpclMatch;

			//rnd
			gpclRegex = new Regex(@"\$\{([0-9]+)-([0-9]+)\}", RegexOptions.Singleline | RegexOptions.IgnoreCase);
			gpclMatch = gpclRegex.Match(clCom);

			while(gpclMatch.Success) {
				int rndBegin = Convert.ToInt32(gpclMatch.Groups[1].Value);
				int rndEnd = Convert.ToInt32(gpclMatch.Groups[2].Value);

				clCom = gpclRegex.Replace(clCom, "" + mRand.Next(Math.Min(rndBegin, rndEnd), Math.Max(rndBegin, rndEnd)), 1);
				gpclMatch = gpclRegex.Match(clCom);
			}

			bool boLoop = false;
			do {
				boLoop = false;

				gpclRegex = new Regex(@"\$\{([a-zA-Z][a-zA-Z0-9]*)\}", RegexOptions.Singleline | RegexOptions.IgnoreCase);
				gpclMatch = gpclRegex.Match(clCom);

				if(gpclMatch.Success) {
					double inValue = clAction.GetValueDouble(gpclMatch.Groups[1].Value);
					clCom = gpclRegex.Replace(clCom, inValue.ToString("f2"), 1);
					boLoop = true;
				}
			} while(boLoop);


			//計算
			//最後に演算記号を含んでいたら演算する
			gpclRegex = new Regex(@"^[0-9\.\(\)\-\+\*\/]*$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
			gpclMatch = gpclRegex.Match(clCom);

			if(gpclMatch.Success) {//数字と演算子だけだった場合
				gpclRegex = new Regex(@"[\-\+\*\/]", RegexOptions.Singleline | RegexOptions.IgnoreCase);
				gpclMatch = gpclRegex.Match(clCom);

				if(gpclMatch.Success) {//演算子のみ含んでいた場合
					ClsEvaluator cls = new ClsEvaluator();
					clCom = cls.Eval(clCom);
				}
			}

			return clCom;

		}


		/// <summary>
		/// コメント行を分解
		/// </summary>
		/// <param name="clCommand"></param>
		/// <param name="clPosList"></param>
		/// <returns></returns>
		static public string[] SplitSpace(string clCommand, ref ArrayList clPosList)
		{
			// Splits on spaces outside double quotes; quotes toggle the mode and are dropped. `a
			// "b c" d` gives ["a","b c","d"] and positions [1,7], the character index of each
			// splitting space.
			clPosList = new ArrayList();
			string[] clSplitArray = null;

			try {

				StringCollection lc = new StringCollection();
				bool dqflag = false;
				string sl = "";

				int nPos = 0;
				foreach(char chrChar in clCommand)
				{
					if(chrChar == '"'){//ダブルクオーテーションが見つかった場合
						dqflag = !dqflag;
					}
					else if(chrChar == ' ' && (!dqflag)){	//スペースが来て、且つダブルクオーテーション中ではない場合
						// Consecutive spaces or a leading space yield empty items, since the
						// current token is added even when empty.
						clPosList.Add(nPos);
						lc.Add(sl);
						sl = "";
					}
					else			//それ以外
					{
						sl = sl + chrChar;
					}

					nPos++;
				}

				// A trailing space adds no final empty item, because only a non-empty remainder is
				// added.
				if (sl != "")
				{
					lc.Add(sl);
					sl = "";
				}

				clSplitArray = new string[lc.Count];
				lc.CopyTo(clSplitArray, 0);
			}
			catch(Exception) {

			}

			// On any exception, including a null command, the result is null while clPosList holds
			// whatever was recorded so far.
			return clSplitArray;
		}

		/// <summary>
		/// 簡易ストップウォッチ
		/// </summary>
		static private long				mDebugTime1;
		/// <summary>
		/// Performance-counter ticks recorded by DebugStart and DebugEnd; DebugStart must run first
		/// or the start value is stale.
		/// </summary>
		static private long				mDebugTime2;
		static private long				mDebugFreq;

		static public void DebugStart()
		{
			if(!FormEffect.mDebug) {
				return;
			}

			ClsWin32API.QueryPerformanceCounter(ref mDebugTime1);
		}

		static public void DebugEnd(string clStr)
		{
			if(!FormEffect.mDebug) {
				return;
			}

			ClsWin32API.QueryPerformanceCounter(ref mDebugTime2);
			ClsWin32API.QueryPerformanceFrequency(ref mDebugFreq);

			// Prints elapsed microseconds: with frequency 10,000,000 and a difference of 25,000
			// ticks, 25,000,000,000 / 10,000,000 gives 2500.
			Console.WriteLine(clStr + " = " + ((1000000 * (mDebugTime2 - mDebugTime1)) / mDebugFreq));
		}

		static public void DebugLine(string clStr)
		{
			if(!FormEffect.mDebug) {
				return;
			}

			StreamWriter gpclDebugFile = null;

			try {
				// The relative name appends to debuglog.txt in the current working directory; an
				// exception while opening or writing propagates to the caller.
				gpclDebugFile = new StreamWriter("debuglog.txt", true);
				gpclDebugFile.WriteLine(clStr);

				if(gpclDebugFile != null) {
					gpclDebugFile.Close();
					gpclDebugFile.Dispose();
					gpclDebugFile = null;
				}

			}
			finally {
				if(gpclDebugFile != null) {
					gpclDebugFile.Close();
					gpclDebugFile.Dispose();
					gpclDebugFile = null;
				}

			}
		}

		/// <summary>
		/// エラーが起こった場合呼ばれる
		/// </summary>
		/// <param name="clClassName">クラス名</param>
		/// <param name="clMethodName">メソッド名</param>
		/// <param name="clErrMsg">エラーメッセージ</param>
		static public void Error(string clClassName,string clMethodName,string clErrMsg)
		{
			// Builds a block of version, class, method and message, then shows it in a modal
			// dialog, so the calling thread waits until it is closed.
			string clVersion = FormEffect.GetAssemblyVersion();
			StringBuilder clSb = new StringBuilder();
			clSb.Append(System.Environment.NewLine);
			clSb.AppendFormat("Version : {0}{1}", clVersion ,System.Environment.NewLine);
			clSb.AppendFormat("ClassName : {0}{1}", clClassName, System.Environment.NewLine);
			clSb.AppendFormat("MethodName : {0}{1}", clMethodName, System.Environment.NewLine);
			clSb.AppendFormat("ErrorMessage : {0}" , System.Environment.NewLine);
			clSb.AppendFormat("{0}", System.Environment.NewLine);
			clSb.AppendFormat("{0}{1}", clErrMsg, System.Environment.NewLine);

			FormSystemError gpclError = new FormSystemError(clSb.ToString());
			gpclError.ShowDialog();
			gpclError = null;

		}

		/// <summary>
		/// ワーニングが起こった場合呼ばれる
		/// </summary>
		/// <param name="clWarMsg">ワーニングメッセージ</param>
		static public void Warning(string clWarMsg)
		{
			// Same modal pattern as Error, with only the warning text.
			StringBuilder clSb = new StringBuilder();
			clSb.Append(System.Environment.NewLine);
			clSb.AppendFormat("WarningMessage : {0}",System.Environment.NewLine);
			clSb.AppendFormat("{0}", System.Environment.NewLine);
			clSb.AppendFormat("{0}", clWarMsg);

			FormSystemWarning gpclWarning = new FormSystemWarning(clSb.ToString());
			gpclWarning.ShowDialog();
			gpclWarning = null;
		}


		/// <summary>
		/// 画像パスから画像を取得します。
		/// </summary>
		/// <param name="clPath">画像のパス</param>
		/// <returns>取得した画像</returns>
		static public Bitmap BitmapFromPath(string clPath)
		{
			FileStream fs = null;

			Bitmap bmp = null;
			try {
				// The whole file is read into memory and decoded from bytes, so the returned
				// Bitmap does not keep the file open as loading by path would in GDI+. Any failure
				// returns null.
				fs = new FileStream(clPath, FileMode.Open, FileAccess.Read);
				Byte[] bs = new Byte[fs.Length];
				fs.Read(bs, 0, bs.Length);
				bmp = (Bitmap)ByteArrayToImage(bs);

				fs.Close();
				fs.Dispose();
				fs = null;
			}
			catch(Exception) {

			}
			finally {
				if(fs != null) {
					fs.Close();
					fs.Dispose();
					fs = null;
				}
			}

			return bmp;

		}

		/// <summary>
		/// Byte配列からImageに変換
		/// </summary>
		/// <param name="b">変換するbyte配列</param>
		/// <returns>変換後のImage型オブジェクト</returns>
		static public Image ByteArrayToImage(byte[] b)
		{
			ImageConverter gpclImageConvert = new ImageConverter();
			// ImageConverter decodes encoded image bytes such as PNG or JPEG into an Image.
			return (Image)gpclImageConvert.ConvertFrom(b);
		}

		/// <summary>
		/// ImageからByte配列に変換
		/// </summary>
		/// <param name="img">変換するImage型オブジェクト</param>
		/// <returns>変換後のbyte配列</returns>
		static public byte[] ImageToByteArray(Image img)
		{
			ImageConverter gpclSc = new ImageConverter();
			return (byte[])gpclSc.ConvertTo(img, typeof(byte[]));
		}

		/// <summary>
		/// Nyaファイルを開く
		/// </summary>
		/// <param name="clPath"></param>
		static public void OpenNyaFile(string clPath)
		{
			if(mStream != null) {
				mStream.Close();
				mStream.Dispose();
				mStream = null;
			}

			mStream = new FileStream(clPath, FileMode.Open, FileAccess.Read);
		}

		/// <summary>
		/// 文字列を読む
		/// </summary>
		/// <returns></returns>
		static public string ReadNyaString()
		{
			// Each record is a 4-byte Int32 length in BitConverter byte order followed by that
			// many bytes, decoded here as UTF-8. Returns null once the stream is at its end.
			if(mStream.Position >= mStream.Length) {
				return null;
			}

			byte[] clLenBuffer = new byte[4];
			mStream.Read(clLenBuffer, 0, 4);
			Int32 byLen = System.BitConverter.ToInt32(clLenBuffer, 0);

			clLenBuffer = new byte[byLen];
			mStream.Read(clLenBuffer, 0, byLen);


			return System.Text.Encoding.UTF8.GetString(clLenBuffer);
		}

		/// <summary>
		/// バイナリを読む
		/// </summary>
		/// <returns></returns>
		static public byte[] ReadNyaBytes()
		{
			// Same record layout as ReadNyaString but returns the raw bytes and has no
			// end-of-stream check.
			byte[] clLenBuffer = new byte[4];
			mStream.Read(clLenBuffer, 0, 4);
			Int32 byLen = System.BitConverter.ToInt32(clLenBuffer, 0);

			clLenBuffer = new byte[byLen];
			mStream.Read(clLenBuffer, 0, byLen);

			return clLenBuffer;
		}


		/// <summary>
		/// Nyaファイルを閉じる
		/// </summary>
		static public void CloseNyaFile()
		{
			if(mStream != null) {
				mStream.Close();
				mStream.Dispose();
				mStream = null;
			}
		}

		/// <summary>
		/// Key=Valueを分割
		/// </summary>
		/// <param name="clStr"></param>
		/// <param name="clKey"></param>
		/// <param name="clValue"></param>
		static public void GetKeyValue(string clStr, out string clKey, out string clValue)
		{
			clKey = "";
			clValue = "";

			// Splits at the first '=': "a=b=c" gives key "a" and value "b=c"; "a=" gives value "";
			// with no '=' both stay empty.
			int iToukyuIndex = clStr.IndexOf('=');

			if(iToukyuIndex < 0) {
				return;
			}

			clKey = clStr.Substring(0, iToukyuIndex);

			if(iToukyuIndex + 1 >= clStr.Length) {
				return;
			}

			clValue = clStr.Substring(iToukyuIndex + 1);
		}

		/// <summary>
		/// string値に対して区切り文字(カンマ)でスプリットする。
		/// </summary>
		/// <param name="clStr"></param>
		/// <returns></returns>
		static public string[] GetSplit(string clStr)
		{
			// No trimming is done, and an empty string yields one empty element.
			char[] gpclSplitChar = { ',' };

			//Splitメソッドで区切り文字列を配列で取得する
			return clStr.Split(gpclSplitChar);

		}


		static public Color String2Color(string clName)
		{
			Color clColor = SystemColors.Control;

			try {
				// FromHtml accepts forms such as "#RRGGBB" and named colors; anything it rejects
				// falls back to SystemColors.Control.
				clColor = System.Drawing.ColorTranslator.FromHtml(clName);
			}
			catch(Exception) {
				return SystemColors.Control;
			}

			return clColor;
		}

		/// <summary>
		/// Color型からstring型に変換する
		/// </summary>
		/// <param name="stColor">Colorオブジェクト</param>
		/// <returns>HTML形式の色文字列</returns>
		static public string Color2String(Color stColor)
		{
			// ToHtml returns a color name or "#RRGGBB"; the alpha channel is not kept.
			return ColorTranslator.ToHtml(stColor);
		}


		/// <summary>
		/// 描画
		/// </summary>
		/// <param name="clGraphic"></param>
		static public void DrawInit(Graphics clGraphic)
		{
			//0:　補間なし
			//1:　線形補間
			//2:　ベジェ曲線補間

			switch(FormEffect.mData.mEffectInterpolationMode) {
				// Setting 0 maps to nearest neighbour, 1 to low and 2 to high quality; any other
				// value leaves the Graphics' current mode.
				case 0:
					clGraphic.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
					break;

				case 1:
					clGraphic.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Low;
					break;

				case 2:
					clGraphic.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
					break;

			}

		}

		/// <summary>
		/// 指定色でクリアする
		/// </summary>
		/// <param name="clGraphic"></param>
		/// <param name="stColor"></param>
		static public void DrawClear(Graphics clGraphic, Color stColor)
		{
			clGraphic.Clear(stColor);
		}

		static public void DrawImage(Graphics clGraphic, Bitmap clSrc, Rectangle stRect)
		{
			clGraphic.DrawImage(clSrc, stRect);
		}


		/// <summary>
		/// 指定された範囲を指定色で塗りつぶす
		/// </summary>
		/// <param name="clDst"></param>
		/// <param name="stRect"></param>
		/// <param name="stColor"></param>
		static public unsafe void DrawRectangle(Bitmap clDst, Rectangle stRect, Color stColor)
		{
			// Rectangles entirely outside the bitmap return before LockBits is called.
			if(clDst.Width <= stRect.Left){
				return;
			}
			if(stRect.Right <= 0){
				return;
			}
			if(clDst.Height <= stRect.Top){
				return;
			}
			if(stRect.Bottom <= 0){
				return;
			}
			BitmapData Dst_bmp = null;
			Byte* Dst;

			try {

				int nLeft = stRect.Left;
				int nRight = stRect.Left + stRect.Width;
				int nTop = stRect.Top;
				int nBottom = stRect.Top + stRect.Height;
				// Clamps to the bitmap: with a 100x50 bitmap, rect (-10,40,30,20) becomes left 0,
				// right 20, top 40, bottom 50, so 20x10 pixels are filled.
				if(nLeft < 0) {nLeft = 0;}
				if(nTop < 0) {nTop = 0;}
				if(nRight > clDst.Width) {nRight = clDst.Width;}
				if(nBottom > clDst.Height) {nBottom = clDst.Height;}
				int inWidth = nRight - nLeft;
				int inHeight = nBottom - nTop;
				Rectangle gpclRect = new Rectangle(nLeft , nTop , inWidth, inHeight);

				// Only the clipped area is locked; Scan0 then points at its top-left pixel.
				Dst_bmp = clDst.LockBits(gpclRect, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);

				byte alpha = stColor.A;
				byte red = stColor.R;
				byte green = stColor.G;
				byte blue = stColor.B;

				Dst = (Byte*)(void*)Dst_bmp.Scan0;
				int nDstSpan = clDst.Width * 4 + 0;

				int nDstPos;
				for(int y = 0; y < inHeight; y ++){
					for(int x = 0 ; x < inWidth; x ++){
						nDstPos = x * 4;
						//bule
						Dst[nDstPos+0] = blue;
						Dst[nDstPos+1] = green;
						Dst[nDstPos+2] = red;
						Dst[nDstPos+3] = alpha;
					}
					Dst += nDstSpan;
				}
			}
			finally {

				if(Dst_bmp != null)
				{
					// Unlocking in finally keeps the bitmap usable even if a write fails.
					clDst.UnlockBits(Dst_bmp);
				}

			}


		}

		/// <summary>
		/// 指定された範囲にフィルタをかける
		/// </summary>
		/// <param name="clGraphic"></param>
		/// <param name="clDst"></param>
		/// <param name="clFilter"></param>
		/// <param name="stRect"></param>
		static public unsafe void DrawFilter(Graphics clGraphic, Bitmap clDst, string clFilter, Rectangle stRect)
		{
			// Same rejection and clamping as DrawRectangle; the clamped bounds are shared by every
			// filter below.
			if(clDst.Width <= stRect.Left){
				return;
			}
			if(stRect.Right <= 0){
				return;
			}
			if(clDst.Height <= stRect.Top){
				return;
			}
			if(stRect.Bottom <= 0){
				return;
			}
			BitmapData Dst_bmp = null;
			Byte* Dst;
			
			int nLeft = stRect.Left;
			int nRight = stRect.Left + stRect.Width;
			int nTop = stRect.Top;
			int nBottom = stRect.Top + stRect.Height;
			if(nLeft < 0) {nLeft = 0;}
			if(nTop < 0) {nTop = 0;}
			if(nRight > clDst.Width) {nRight = clDst.Width;}
			if(nBottom > clDst.Height) {nBottom = clDst.Height;}
			int inWidth = nRight - nLeft;
			int inHeight = nBottom - nTop;

			// nejire pushes the current frame into the history and redraws band i (NEJIRE_SPAN
			// pixels tall) from the frame i calls ago, so lower bands lag behind upper ones. The
			// clGraphic argument is not used.
			if(clFilter == "nejire") {
				//ずらす段が一つも取れない高さでは何もしない
				if(clDst.Height < NEJIRE_SPAN) {
					return;
				}

				//画像を作り置き
				if(GpclNejireBmp != null) {

					//配列の数が違ったらnullにして捨てる
					if(GpclNejireBmp.Length != clDst.Height / NEJIRE_SPAN) {
						int inLenNejire = GpclNejireBmp.Length;
						for(int i = 0; i < inLenNejire; i++) {
							if(GpclNejireBmp[i] != null) {
								GpclNejireBmp[i].Dispose();
								GpclNejireBmp[i] = null;
							}
						}
						GpclNejireBmp = null;
					}
				}

				if(GpclNejireBmp == null) {
					// A new history starts with copies of the current frame, so the first calls
					// show no lag.
					GpclNejireBmp = new Bitmap[clDst.Height / NEJIRE_SPAN];

					int inLenNejire = GpclNejireBmp.Length;
					for(int i = 0; i < inLenNejire; i++) {
						GpclNejireBmp[i] = new Bitmap(clDst);
					}
				}

				int inLenNejireBmp = GpclNejireBmp.Length;
				// Shifts frames back by one, disposing the oldest, so index i always holds the
				// frame from i calls ago.
				for(int i = inLenNejireBmp - 1;i > 0; i--) {
					GpclNejireBmp[i].Dispose();
					GpclNejireBmp[i] = GpclNejireBmp[i - 1].Clone() as Bitmap;
				}
				GpclNejireBmp[0].Dispose();
				GpclNejireBmp[0] = clDst.Clone() as Bitmap;

				using(Graphics g = Graphics.FromImage(clDst)){

					Rectangle rect = new Rectangle();

					inLenNejireBmp = GpclNejireBmp.Length;
					for(int i = 0; i < inLenNejireBmp; i++) {
						rect.X = nLeft;
						rect.Y = nTop + (i * NEJIRE_SPAN);
						rect.Width = inWidth;
						rect.Height = NEJIRE_SPAN;

						// Source rectangle and destination point coincide, so each band keeps its
						// position and only its content is delayed.
						g.DrawImage(GpclNejireBmp[i], nLeft, nTop + (i * NEJIRE_SPAN), rect, GraphicsUnit.Pixel);
					}
				}
				return;
			}


			try {
				Rectangle gpclRect = new Rectangle(0 , 0 , clDst.Width, clDst.Height);

				// Other filters lock the whole bitmap as 24bpp RGB and offset the pointer to the
				// clamped area.
				Dst_bmp = clDst.LockBits(gpclRect, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
				Dst = (Byte*)(void*)Dst_bmp.Scan0;
				int nDstSpan = clDst.Width * 3 + 0; 
				// Rows are padded to a 4-byte multiple; width*3 plus width%4 equals that padded
				// length: width 101 gives 303 + 1 = 304 bytes.
				nDstSpan += (clDst.Width % 4);	//４の倍数

				Dst = Dst + nLeft * 3;
				Dst = Dst + nTop * nDstSpan;


				int nDstPos;

				if(clFilter == "nega") {
					for(int y = 0; y < inHeight; y ++){
						for(int x = 0 ; x < inWidth; x ++){
							nDstPos = x * 3;

							//bule
							Dst[nDstPos+0] = (byte)(255 - Dst[nDstPos+0]);
							Dst[nDstPos+1] = (byte)(255 - Dst[nDstPos+1]);
							Dst[nDstPos+2] = (byte)(255 - Dst[nDstPos+2]);


						}
						Dst += nDstSpan;
					}
				}
				else if(clFilter == "mosaic") {
					// Each MOSAIC_WH square takes the color of its top-left pixel; squares at the
					// right and bottom edges are cut off at the clamped area.
					int mosaicSize = WPFEffect.MOSAIC_WH;

					for(int y = 0; y < inHeight; y += mosaicSize){
						for(int x = 0 ; x < inWidth; x += mosaicSize){
							nDstPos = y * nDstSpan + x * 3;
							byte b, g, r;

							b = Dst[nDstPos+0];
							g = Dst[nDstPos+1];
							r = Dst[nDstPos+2];

							for(int my = 0;my < mosaicSize; my++){
								if(y + my >= inHeight) { break;}
								for(int mx = 0; mx < mosaicSize; mx++){
									if(x + mx >= inWidth) { break;}
									nDstPos = (y + my) * nDstSpan + (x + mx) * 3;

									Dst[nDstPos+0] = b;
									Dst[nDstPos+1] = g;
									Dst[nDstPos+2] = r;
								}
							}

						}
					}
				}
			}
			finally {

				if(Dst_bmp != null)
				{
					// Filter names other than nega and mosaic only lock and unlock, leaving pixels
					// unchanged.
					clDst.UnlockBits(Dst_bmp);
				}

			}
		}


		/// <summary>
		/// 文字列から数値に変換する
		/// </summary>
		/// <param name="clStr"></param>
		/// <returns></returns>
		static public int ConvertToInt32(string clStr, int inDefault)
		{
			if(clStr == null) {
				return inDefault;
			}
			// Only unsigned ASCII digit strings convert; "-5", " 5" and "" return inDefault, while
			// digits past Int32 range make Convert throw OverflowException.
			bool boRet = Regex.IsMatch(clStr, @"^[0-9]+$");
			return boRet ? Convert.ToInt32(clStr) : inDefault;
		}

		/// <summary>
		/// 基準パス
		/// </summary>
		static private string mBasePath = "";
		static public void SetBasePath(string clPath)
		{
			// Keeps only the directory part: "dir\\file.txt" gives "dir". A root path yields null,
			// which FileExists treats as no base.
			mBasePath = Path.GetDirectoryName(clPath);
		}


		/// <summary>
		/// 基準パスを返す
		/// </summary>
		/// <returns></returns>
		static public string GetBasePath()
		{
			return mBasePath;
		}

		/// <summary>
		/// ファイルの存在確認
		/// </summary>
		/// <returns></returns>
		static public bool FileExists(string clPath)
		{
			// Without a base path every check is false; rooted paths make Path.Combine return
			// clPath unchanged.
			if(mBasePath == null || mBasePath == ""){
				return false;
			}
			string tempPath = Path.Combine(mBasePath, clPath); 
			return File.Exists(tempPath);

		}

		/// <summary>
		/// BasePathをプリペンドしたパスに変換する
		/// </summary>
		/// <param name="clPath"></param>
		/// <returns></returns>
		static public string ConvertFullPath(string clPath)
		{
			// Rooted paths are returned as given; relative ones are resolved against the base
			// path.
			if(!Path.IsPathRooted(clPath)) {
				clPath = Path.Combine(mBasePath, clPath);
			}
			return clPath;
		}

		/// <summary>
		/// 半角かどうかを切り分ける
		/// </summary>
		/// <returns></returns>
		static public bool isHankaku(string clStr)
		{
			bool boRet = false;
			// True when the Shift_JIS byte count equals the character count, that is, every
			// character takes one byte: "abc" is 3 bytes for 3 characters, while a full-width
			// character takes 2 bytes and makes it false. An empty string returns true.
			Encoding gpclEncodeDefault = Encoding.GetEncoding("Shift_JIS");
			int inByteStrLen = gpclEncodeDefault.GetByteCount(clStr);
			int inCharStrLen = clStr.Length;

			if(inByteStrLen==inCharStrLen) {
				boRet = true;
			}

			return boRet;

		}


	}

}
