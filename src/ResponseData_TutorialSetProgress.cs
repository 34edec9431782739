using System;

/// <summary>
/// Response to recording the tutorial step.
/// </summary>
[System.Serializable]
public class ResponseData_TutorialSetProgress : ResponseData_Base
{
}
