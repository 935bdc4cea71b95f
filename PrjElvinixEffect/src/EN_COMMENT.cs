/*
 * Defines three comment kinds with explicit values zero to two; NORMAL is the zero default.
 */
namespace PrjElvinixEffect {
	//--------------------------------------------------------------------//
	// コメント型式
	//--------------------------------------------------------------------//
	public enum EN_COMMENT {
		NORMAL=0,								//---[0]  通常
		ADMIN=1,								//---[1]  運営
		BSP=2,									//---[2]  BSP
	}
}
