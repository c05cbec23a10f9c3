// Plain stand-in of Unity's standard image effects: nothing renders here, so each effect is a Behaviour
// whose enabled flag is all there is.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class ColorCorrectionCurves : Behaviour { }
	public class Grayscale : Behaviour { }
	public class Fisheye : Behaviour { }
	public class Twirl : Behaviour { }
	public class VignetteAndChromaticAberration : Behaviour { }
	public class MotionBlur : Behaviour { }
	public class ScreenOverlay : Behaviour { }
}
