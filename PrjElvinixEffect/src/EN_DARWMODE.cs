/*
 * Defines four drawing modes numbered zero to three in order, with GRAPHIC as the zero default.
 */
namespace PrjElvinixEffect {
	//--------------------------------------------------------------------//
	// 描画モード
	//--------------------------------------------------------------------//
	public enum EN_DARWMODE {
		GRAPHIC=0,							//---[0]  グラフィック
		DESKTOP,							//---[1]  デスクトップ
		CAMERA,								//---[2]  カメラ
		GRADATION,							//---[3]  グラデーション
	}
}
