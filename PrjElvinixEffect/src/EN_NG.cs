/*
 * Defines three background modes numbered zero to two; GREEN is the zero default.
 */
namespace PrjElvinixEffect {
	//--------------------------------------------------------------------//
	// 処理モード
	//--------------------------------------------------------------------//
	public enum EN_NG {
		GREEN=0,						//---[0]  グリーンバック
		YELLOW,							//---[1]  イエローバック
		RED,							//---[2]  レッドバック
	}
}
