/*
 * Declares texture filter and wrap modes, and a loader contract that loads a page from a path and
 * unloads textures.
 */
namespace Spine {
	public enum TextureFilter {
		Nearest,
		Linear,
		MipMap,
		MipMapNearestNearest,
		MipMapLinearNearest,
		MipMapNearestLinear,
		MipMapLinearLinear
	}

	public enum TextureWrap {
		MirroredRepeat,
		ClampToEdge,
		Repeat
	}

	public interface TextureLoader {
		void Load (AtlasPage page, string path);
		void Unload (object texture);
	}
}
