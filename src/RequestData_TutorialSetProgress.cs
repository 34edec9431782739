using System;

/// <summary>
/// Request that records the tutorial step the player reached.
/// </summary>
[System.Serializable]
public class RequestData_TutorialSetProgress : RequestData_Base
{
	// チュートリアルの進行段階
	public int step;

	public RequestData_TutorialSetProgress(int nStep)
	{
		step = nStep;
	}
}
