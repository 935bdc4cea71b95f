/*
 * Four colour layouts with one byte per channel. Field order fixes channel order: alpha first in
 * swf_argb and last in swf_rgba, and swf_xrgb leads with a padding byte.
 */
namespace PrjElvinixConverter
{
	public struct swf_argb {
		public byte f_alpha;
		public byte f_red;
		public byte f_green;
		public byte f_blue;
	}
	public struct swf_rgb {
		public byte f_red;
		public byte f_green;
		public byte f_blue;
	}
	public struct swf_rgba {
		public byte f_red;
		public byte f_green;
		public byte f_blue;
		public byte f_alpha;
	}
	public struct swf_xrgb {
		public byte f_pad;
		public byte f_red;
		public byte f_green;
		public byte f_blue;
	}
}
