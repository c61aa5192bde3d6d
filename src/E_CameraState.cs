/// <summary>
/// 摄影机状态
/// </summary>
public enum E_CameraState
{
	/// <summary>
	/// Implicit values 0 to 4 in listed order; inserting a member renumbers later ones.
	/// </summary>
	CameraInit,
	CameraReady,
	CameraStart,
	CamreaRun,
	CamreaEnd
}
