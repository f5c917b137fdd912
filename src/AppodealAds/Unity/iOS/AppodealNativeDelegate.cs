/*
 * Declares a parameterless, void-returning delegate type that is visible only within this
 * assembly.
 */
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.iOS {
	internal delegate void AppodealNativeDelegate( );
}
