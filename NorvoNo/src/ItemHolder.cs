/*
 * Wraps an arbitrary item with a display label and a selection flag. The generic subclass gives
 * typed access to the same stored item.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

using NorvoNo.Presentation;

namespace NorvoNo
{
    public class ItemHolder : INotifyPropertyChanged
    {
        private bool isSelected;

        public string Label { get; set; }

        public object Item { get; set; }

        public bool IsSelected
        {
            get => isSelected;
            set
            {
                isSelected = value;
                // The setter always raises the notification, even if the value does not change, so
                // bound views such as a selected background refresh.
                this.NotifyPropertyChanged(PropertyChanged);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public override string ToString()
        {
            // Display text falls back in this order: Label, then the item's ToString, then an
            // empty string.
            return Label ?? Item?.ToString() ?? string.Empty;
        }
    }

    public sealed class ItemHolder<T>
        : ItemHolder
    {
        public new T Item
        {
            // The typed view shares base.Item. If a non-T object was stored through the base type,
            // this cast throws InvalidCastException.
            get => (T) base.Item;
            set => base.Item = value;
        }
    }
}
