/*
 * Defines three blend modes numbered zero to two; ADD is the zero default.
 */
namespace PrjElvinixEffect {
	//--------------------------------------------------------------------//
	// 合成モード
	//--------------------------------------------------------------------//
	public enum EN_MODE {
		ADD=0,					//---[0]  加算
		STRONG,					//---[1]  乗算強調
		WEAK,					//---[2]  乗算抑制
	}
}
