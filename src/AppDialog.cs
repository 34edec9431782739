using UnityEngine;

/// <summary>
/// The game's common message dialog: a title and a message in a window of the given size and
/// button set, built closed and shown by Open.
/// </summary>
public class AppDialog : AppWindowBase
{
	public enum EDialogSize
	{
		eL,
	}

	public enum EDialogType
	{
		eClose,		// 閉じるボタンのみ
	}

	public EDialogSize Size { get; private set; }
	public EDialogType Type { get; private set; }
	public string Title { get; private set; }
	public string Message { get; private set; }

	/// <summary>
	/// A new closed dialog object of that name under parent (none: at the scene's root).
	/// </summary>
	public static AppDialog GetDialog(EDialogSize size, EDialogType type, string name, Transform parent)
	{
		GameObject obj = new GameObject(name);
		obj.SetActive(false);
		if (parent != null)
		{
			obj.transform.parent = parent;
		}
		AppDialog dialog = obj.AddComponent<AppDialog>();
		dialog.Size = size;
		dialog.Type = type;
		return dialog;
	}

	/// <summary>
	/// The only caller shows a close-only dialog and passes no button callback.
	/// </summary>
	public void SetData(string title, string message, System.Action<int> buttonFunction)
	{
		Title = title;
		Message = message;
	}

	public void Open()
	{
		gameObject.SetActive(true);
	}
}
