/*
 * Lists pixel formats, from single-channel alpha up to eight-bit-per-channel RGBA.
 */
namespace Spine {
	public enum Format {
		Alpha,
		Intensity,
		LuminanceAlpha,
		RGB565,
		RGBA4444,
		RGB888,
		RGBA8888
	}
}
