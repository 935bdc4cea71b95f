/*
 * Evaluates arithmetic text by recursive descent: ParseAdd handles + and - by calling ParseMul for
 * * and /, which calls ParseUnary for signs, parentheses and numbers. As a result * and / bind
 * tighter than + and -, and operators of equal rank combine left to right, so 1-2-3 gives -4. All
 * three methods share mExp and move mPos forward through it.
 */
using System;
using System.Globalization;

namespace PrjElvinixEffect
{
	/// <summary>
	/// 数式評価クラス(数値と + - * / ( ) のみ)
	/// </summary>
	public class ClsEvaluator
	{
		private string mExp;								//式
		private int mPos;									//読み込み位置

		/// <summary>
		/// 式を評価して結果を文字列で返す(式が正しくない場合は例外)
		/// </summary>
		/// <param name="clExp">式</param>
		/// <returns>計算結果</returns>
		public string Eval(string clExp)
		{
			// Spaces are dropped first, so "1 2" reads as the number 12.
			mExp = clExp.Replace(" ", "");
			mPos = 0;
			double dbRet = ParseAdd();
			// Leftover text means parsing stopped at a character it does not recognise; for
			// example, "2x" stops after the 2 and throws here.
			if (mPos < mExp.Length)
			{
				throw new FormatException("式が正しくありません : " + clExp);
			}
			return dbRet.ToString(CultureInfo.InvariantCulture);
		}

		//--- 加算、減算
		private double ParseAdd()
		{
			double dbRet = ParseMul();
			while (mPos < mExp.Length && (mExp[mPos] == '+' || mExp[mPos] == '-'))
			{
				char chOp = mExp[mPos++];
				double dbVal = ParseMul();
				dbRet = (chOp == '+') ? dbRet + dbVal : dbRet - dbVal;
			}
			return dbRet;
		}

		//--- 乗算、除算
		private double ParseMul()
		{
			double dbRet = ParseUnary();
			while (mPos < mExp.Length && (mExp[mPos] == '*' || mExp[mPos] == '/'))
			{
				char chOp = mExp[mPos++];
				double dbVal = ParseUnary();
				// Division uses double arithmetic, so dividing by zero yields infinity or NaN
				// instead of throwing.
				dbRet = (chOp == '*') ? dbRet * dbVal : dbRet / dbVal;
			}
			return dbRet;
		}

		//--- 符号、括弧、数値
		private double ParseUnary()
		{
			if (mPos < mExp.Length && (mExp[mPos] == '+' || mExp[mPos] == '-'))
			{
				char chOp = mExp[mPos++];
				double dbVal = ParseUnary();
				return (chOp == '-') ? -dbVal : dbVal;
			}
			if (mPos < mExp.Length && mExp[mPos] == '(')
			{
				mPos++;
				double dbVal = ParseAdd();
				if (mPos >= mExp.Length || mExp[mPos] != ')')
				{
					throw new FormatException("括弧が閉じていません : " + mExp);
				}
				mPos++;
				return dbVal;
			}
			int inStart = mPos;
			while (mPos < mExp.Length && (Char.IsDigit(mExp[mPos]) || mExp[mPos] == '.'))
			{
				mPos++;
			}
			//--- 数値が無い、または解釈できない場合は例外
			return Double.Parse(mExp.Substring(inStart, mPos - inStart), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
		}
	}
}
