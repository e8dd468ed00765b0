// Stand-in for the two image effects of the Camera Filter Pack asset that the game puts on its camera:
// nothing is drawn, only whether each is enabled is kept.
using UnityEngine;

public class CameraFilterPack_Color_Chromatic_Aberration : Behaviour { }

public class CameraFilterPack_Blur_Steam : Behaviour { }
