/*
 * Forwards amplitude levels, one at a time or in batches, to event subscribers on the main thread,
 * and requests a default 200 by 100 size.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace NorvoNo
{
	public class AudioAmplitudeView : ContentView
	{
		public event Action<int> LevelAdded;
		public event Action<IList<int>> LevelsAdded;

		public AudioAmplitudeView()
		{
			WidthRequest = 200d;
			HeightRequest = 100d;
		}

		public void AddLevel(int level)
		{
			Device.BeginInvokeOnMainThread(() =>
			{
				LevelAdded?.Invoke(level);
			});
		}

		public void AddLevel(IList<int> levels)
		{
			Device.BeginInvokeOnMainThread(() =>
			{
				LevelsAdded?.Invoke(levels);
			});
		}
	}
}
