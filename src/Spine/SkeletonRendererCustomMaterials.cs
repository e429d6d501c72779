/*
 * Declares the Spine blend modes and attachment kinds as enums.
 */
using UnityEngine;

namespace Spine {
	public enum BlendMode {
		normal,
		additive,
		multiply,
		screen
	}

	public enum AttachmentType {
		region = 0,
		boundingbox = 1,
		mesh = 2,
		skinnedmesh = 3
	}
}
