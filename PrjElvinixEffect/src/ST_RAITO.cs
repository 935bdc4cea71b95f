/*
 * Plain pair of int fields holding a width and height, with no behaviour of its own.
 */
namespace PrjElvinixEffect {
	//--------------------------------------------------------------------//
	// カメラの解像度
	//--------------------------------------------------------------------//
	public struct ST_RAITO {
		public int			inWidth;						//---幅
		public int			inHeight;						//---高さ
	}
}
