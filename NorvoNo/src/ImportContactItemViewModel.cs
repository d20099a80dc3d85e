/*
 * Holds one contact offered for import, with its id, name, organisation and raw avatar bytes, plus
 * a Selected flag that raises PropertyChanged each time it is set.
 */
using NorvoNo.BL;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace NorvoNo
{
    public class ImportContactItemViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public string Id { get; set; }
        public string Name { get; set; }
        public string Organisation { get; set; }
        public byte[] RawAvatarBytes { get; set; }

        bool selected;
        public bool Selected { get { return selected; } set { selected = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Selected))); } }
    }
}
