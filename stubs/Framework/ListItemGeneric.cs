// Stand-in for the framework's list row base: the list hands each row its data and tells it when it is shown, hidden or released.
namespace ElveVia
{
	public abstract class ListItemGeneric<T> : CMNBehaviour
	{
		int m_Index;

		/// <summary>The data the list last showed in this row.</summary>
		public T ItemData { get; private set; }

		public void Show(int index, T item)
		{
			m_Index = index;
			ItemData = item;
			OnItemShow(index, item);
		}

		public void Hide()
		{
			OnItemHide(m_Index, ItemData);
		}

		/// <summary>The row gives up its data.</summary>
		public void Release()
		{
			OnItemRelease(m_Index, ItemData);
			ItemData = default(T);
		}

		protected abstract void OnItemShow(int index, T item);
		protected abstract void OnItemHide(int index, T item);
		protected abstract void OnItemRelease(int index, T item);
	}
}
