namespace NorvoNo
{
	/// <summary>
	/// Fixed-capacity ring buffer: once full, each Put overwrites the oldest item.
	/// </summary>
	public class CircularBuffer<T>
	{
		readonly T[] items;
		int start;
		int count;

		public CircularBuffer(int capacity)
		{
			items = new T[capacity];
		}

		public void Put(T item)
		{
			lock (items)
			{
				items[(start + count) % items.Length] = item;
				if (count < items.Length)
				{
					count++;
				}
				else
				{
					start = (start + 1) % items.Length;
				}
			}
		}

		/// <summary>
		/// The retained items, oldest first.
		/// </summary>
		public T[] ToArray()
		{
			lock (items)
			{
				var result = new T[count];
				for (int i = 0; i < count; i++)
				{
					result[i] = items[(start + i) % items.Length];
				}
				return result;
			}
		}
	}
}
