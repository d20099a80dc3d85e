/*
 * Tag entry field built on the entity autocomplete base; it passes tags, keys, separators, length
 * limit, placeholder and validation through to an inner TagsEditView. Tag edits and suggestion
 * selections both send the current tag list to the change handler given at construction. When the
 * input gains focus and the factory flags a refresh, suggestions are loaded on a worker thread and
 * installed through TagItemsSourceAdapter, whose filter narrows them by the typed text. Events are
 * subscribed on attach and removed on detach, and Cleanup drops the handlers.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using NorvoNo.Presentation;
using System.Threading.Tasks;
using NorvoNo.Glider;
using AndroidResource = Android.Resource;

namespace NorvoNo.Shared.Droid
{
	public class TagsAutoCompleteTextView : EntityAutoCompleteTextView, ICleanable
	{
		/// <summary>
		/// Receives the full tag list after any change; Cleanup sets it to null.
		/// </summary>
		Action<List<string>> changeHandler;
		ITagListDataSourceFactory tagListDataSourceFactory;

		protected override int LayoutResourceId
		{
			get { return Resource.Layout.tags_text_view; }
		}

		TagsEditView tagsEdit;
		public List<string> Tags
		{
			get { return tagsEdit.Tags; }
			set { tagsEdit.Tags = value; }
		}

		public List<string> TagKeys
		{
			get { return tagsEdit.TagKeys; }
			set { tagsEdit.TagKeys = value; }
		}

		public char[] TagSeparators
		{
			get { return tagsEdit.TagSeparators; }
			set { tagsEdit.TagSeparators = value; }
		}

		public int MaximumTagLength
		{
			get { return tagsEdit.MaximumTagLength; }
			set { tagsEdit.MaximumTagLength = value; }
		}

		public string Placeholder
		{
			get { return tagsEdit.Placeholder; }
			set { tagsEdit.Placeholder = value; }
		}

		public TextView ErrorTextView
		{
			// Unlike the other pass-throughs, this returns null instead of throwing when tagsEdit
			// is not yet set.
			get { return tagsEdit?.ErrorTextView; }
		}

		public Func<string, bool> ValidateTag
		{
			get { return tagsEdit.ValidateTag; }
			set { tagsEdit.ValidateTag = value; }
		}

		public TagsAutoCompleteTextView(Context context, List<string> tags, Action<List<string>> changeHandler, ITagListDataSourceFactory tagListDataSourceFactory,
			bool showFloatingLabel = false, bool enabled = true) :
			base(context, "", null, null, ResourceName.Tags.ToLocalized(), showFloatingLabel, enabled)
		{
			// Found in the layout that the base inflates from LayoutResourceId.
			tagsEdit = FindViewById<TagsEditView>(Resource.Id.ac_value);
			tagsEdit.Enabled = enabled;

			// Picking a suggestion reports the tag list the same way a tag edit does.
			onSelectionChanged = OnTextChange;
			this.changeHandler = changeHandler;
			this.tagListDataSourceFactory = tagListDataSourceFactory;

			if (tags != null)
				tagsEdit.Tags = tags;
		}

		public void Cleanup()
		{
			changeHandler = null;
			onSelectionChanged = null;
		}

		protected override AutoCompleteTextView FindInput()
		{
			// Gives the base the tag editor's inner text input as its autocomplete input.
			return FindViewById<TagsEditView>(Resource.Id.ac_value).Input;
		}

		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
			tagsEdit.TagsChanged += OnTagsChanged;
			tagsEdit.Input.FocusChange += OnTagsEditFocusChange;
		}

		async void OnTagsEditFocusChange(object sender, FocusChangeEventArgs e)
		{
			// The flag is cleared before loading so that later focus gains during the load do not
			// start another one. It is set again on failure so the next focus gain retries.
			if (e.HasFocus && tagListDataSourceFactory != null && tagListDataSourceFactory.NeedsRefresh)
			{
				tagListDataSourceFactory.NeedsRefresh = false;
				var dataSource = tagListDataSourceFactory.Create();
				var task = Task.Run(() => 
				{
					try
					{
						dataSource.Load();
						return true;
					}
					catch
					{
						return false;
					}
				});
				
				var success = await task;
				if (success)
				{
					// Each successful load replaces the adapter with one built on the new source.
					Adapter = new TagItemsSourceAdapter(Context, dataSource);
				}
				else
				{
					tagListDataSourceFactory.NeedsRefresh = true;
				}
			}
		}

		public FullObjectType FullObjectType { get; set; }

		protected override void OnDetachedFromWindow()
		{
			// Mirrors OnAttachedToWindow so that a re-attach does not subscribe twice.
			tagsEdit.TagsChanged -= OnTagsChanged;
			tagsEdit.Input.FocusChange -= OnTagsEditFocusChange;
			base.OnDetachedFromWindow();
		}

		void OnTagsChanged(object sender, EventArgs e)
		{
			NotifyTagsChanged();
		}

		void OnTextChange(string name, long? id)
		{
			NotifyTagsChanged();
		}

		void NotifyTagsChanged()
		{
			changeHandler?.Invoke(tagsEdit.Tags);
		}


		/// <summary>
		/// Lists only section 0 of the option source; its filter swaps which source is read.
		/// </summary>
		public class TagItemsSourceAdapter : BaseAdapter<Object>, IFilterable
		{
			private Context context;
			private IOptionListDataSource<string> optionListDataSource;
			private IOptionListDataSource<string> filteredOptionListDataSource;

			public TagItemsSourceAdapter(Context context, IOptionListDataSource<string> optionListDataSource)
			{
				this.context = context;
				// Starts unfiltered, with both fields pointing at the same source.
				this.filteredOptionListDataSource = this.optionListDataSource = optionListDataSource;
				Filter = new ItemsSourceAdapterFilter(this);
			}

			protected override void Dispose(bool disposing)
			{
				if (disposing)
				{
					context = null;
				}

				base.Dispose(disposing);
			}

			public override int Count
			{
				get
				{
					return filteredOptionListDataSource.GetItemCount(0);
				}
			}

			public override View GetView(int position, View convertView, ViewGroup parent)
			{
				View view = convertView ?? View.Inflate(context, Resource.Layout.tag_element_view, null);
				var item = this[position];
				view.FindViewById<TextView>(Resource.Id.text).Text = item.ToString();
				return view;
			}

			public override Object this[int position]
			{
				get
				{
					return filteredOptionListDataSource.Get(0, position);
				}
			}

			public override long GetItemId(int position)
			{
				// IDs are plain positions, so they are not stable across filtering.
				return position;
			}

			public Filter Filter { get; private set; }

			private class ItemsSourceAdapterFilter : Filter
			{
				private TagItemsSourceAdapter adapter;
				IOptionListDataSource<string> pendingOptionListDataSource;

				public ItemsSourceAdapterFilter(TagItemsSourceAdapter adapter)
				{
					this.adapter = adapter;
				}

				/// <summary>
				/// The filtered source is kept in a field instead of FilterResults, and
				/// PublishResults applies it. A null or empty constraint restores the full source;
				/// typing "ab" uses optionListDataSource.Filter("ab").
				/// </summary>
				protected override FilterResults PerformFiltering(Java.Lang.ICharSequence constraint)
				{
					var constraintString = constraint?.ToString();
					if (!string.IsNullOrEmpty(constraintString))
					{
						pendingOptionListDataSource = adapter.optionListDataSource.Filter(constraintString);
					}
					else
					{
						pendingOptionListDataSource = adapter.optionListDataSource;
					}
					return null;
				}

				protected override void PublishResults(Java.Lang.ICharSequence constraint, FilterResults results)
				{
					// Swaps in the pending source and redraws the list so Count and the indexer
					// read it.
					adapter.filteredOptionListDataSource = pendingOptionListDataSource;
					adapter.NotifyDataSetChanged();
				}
			}
		}
	}
}
