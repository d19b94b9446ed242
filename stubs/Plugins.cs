// Stand-ins for two plug-ins that the game uses and that can't be had here:
// the Unity Ads service (UnityEngine.Advertisements), which is not rebuilt, and the CN Controls on-screen joystick asset.
using System;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static bool isInitialized { get; private set; }
		public static void Initialize(string gameId) => isInitialized = true;
		// nothing is ready before Initialize
		public static bool IsReady(string placementId) => isInitialized;
		public static void Show(string placementId) => Debug.Log("Ad shown: " + placementId);
	}
}

namespace CnControls {
	public static class CnInputManager {
		// no touch joystick exists here: the keyboard's axis, as the asset gives when no joystick is moved
		public static float GetAxis(string axisName) => UnityEngine.Input.GetAxis(axisName);
	}
}
