using System;

namespace PrjElvinixEffect
{
	/// <summary>
	/// エフェクト命令の警告用例外
	/// </summary>
	public class ClsException : Exception
	{
		//コンストラクタ
		public ClsException(string clMessage)
			: base(clMessage)
		{
		}
	}
}
