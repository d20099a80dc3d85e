/*
 * Android image reference, identified either by a numeric drawable resource id or only by a name,
 * whose drawable is loaded lazily and cached. Image loads through the virtual GetDrawable on first
 * read, Preload forces that load, and ResetCache discards the cached drawable. Subclasses
 * identified only by name must override GetDrawable, because the base version reads Id, which
 * throws for them.
 */
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using AndroidX.Core.Content;
using AndroidX.Core.Graphics;
using NorvoNo.Presentation;
using Newtonsoft.Json;
using System;

namespace NorvoNo.Shared.Droid
{
	public class ImageResourceId : IImageResourceId
	{
		private int? id;
		private string name;
		private Drawable image;

		public ImageResourceId(int id)
		{
			this.id = id;
			// For numeric resources the name is the id written as text, as used by ToString.
			this.name = id.ToString();
		}

		public ImageResourceId(string name)
		{
			this.name = name;
		}

		public bool IsEmbeddedAndroidResource => id.HasValue;

		public int Id
		{
			get
			{
				if (!this.IsEmbeddedAndroidResource)
				{
					throw new InvalidOperationException("A numeric image resource id is only valid for embedded Android resources (and not SVGs for exmaple)");
				}

				return id.Value;
			}
		}

		public string Name => name;

		/// <summary>
		/// Excluded from JSON serialization.
		/// </summary>
		[JsonIgnore]
		public Drawable Image
		{
			get
			{
				// A null result from GetDrawable is not remembered, so the next read tries to load
				// again.
				if (image == null)
				{
					Preload();
				}
				return image;
			}
			set
			{
				image = value;
			}
		}

		public void Preload()
		{
			image = GetDrawable();
		}

		protected virtual Drawable GetDrawable()
		{
			return AndroidX.Core.Content.ContextCompat.GetDrawable(Application.Context, Id);
		}

		public void ResetCache()
		{
			image = null;
		}

		public override string ToString()
		{
			return $"ImageResourceId: '{Name}'";
		}

		/// <summary>
		/// Throws InvalidOperationException for instances identified only by name.
		/// </summary>
		public static implicit operator int(ImageResourceId image)
		{
			return image.Id;
}
	}
}
