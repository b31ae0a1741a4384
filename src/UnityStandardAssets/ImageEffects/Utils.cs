/*
 * Declares option enums for bloom HDR handling, bloom blending, lens flare style and tweak mode.
 */
using UnityEngine;
using UnityEngine.Rendering;

namespace UnityStandardAssets.ImageEffects
{
	public enum HDRBloomMode
	{
		Auto,
		On,
		Off,
	}

	public enum BloomScreenBlendMode
	{
		/// <summary>
		/// Explicit values 0 and 1 pin each blend mode's stored integer.
		/// </summary>
		Screen = 0,
		Add = 1,
	}

	public enum LensflareStyle34
	{
		Ghosting,
		Anamorphic,
		Combined
	}

	public enum TweakMode34
	{
		Basic,
		Complex
	}
}
