// Stand-in for the framework's list row base: the list hands each row its data and tells it when it is shown, hidden or released.
namespace ElveVia
{
	public abstract class ListItemGeneric<T> : CMNBehaviour
	{
		/// <summary>The data the list last showed in this row.</summary>
		public T ItemData { get; private set; }

		public void Show(int index, T item)
		{
			ItemData = item;
			OnItemShow(index, item);
		}

		protected abstract void OnItemShow(int index, T item);
		protected abstract void OnItemHide(int index, T item);
		protected abstract void OnItemRelease(int index, T item);
	}
}
