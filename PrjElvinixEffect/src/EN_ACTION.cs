/*
 * Defines three action values; NONE is zero, so an unset field of this type reads as NONE.
 */
namespace PrjElvinixEffect {
	//--------------------------------------------------------------------//
	// アクションコマンド
	//--------------------------------------------------------------------//
	public enum EN_ACTION {
		NONE=0,									//---[0]  なにもしない
		KEYCHAR,								//---[1]  キー型式のチャット
		COMCHAT,								//---[2]  コマンド型式のチャット
	}
}
