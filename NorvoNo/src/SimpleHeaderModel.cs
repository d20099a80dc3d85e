using NorvoNo.Presentation;
using NorvoNo.Reference;
using NorvoNo.ViewModels;
using System.Collections.Generic;

namespace NorvoNo
{
    /// <summary>
    /// Header model holding only a title and data; other members return fixed empty values.
    /// </summary>
    public class SimpleHeaderModel<T> : IHeaderModel
    {
        public SimpleHeaderModel(string title, T data)
        {
            Title = title;
            Data = data;
        }

        public T Data { get; private set; }
        public string Title { get; private set; }

        #region Not supported fields

        // for a SimpleHeaderModel, custom labels aren't supported
        public StyledText TitleStyled => null;

        public string Subtitle => null;

        // for a SimpleHeaderModel, description isn't supported
        public string Description => null;

        public StyledText DescriptionStyled => null;

        // for a SimpleHeaderModel, header cannot have a picture, thus ID isn't supported
        public long HeaderID => 0;

        public ObjectType ObjectType => ObjectType.NotAvailable;

        /// <summary>
        /// Details are always viewable.
        /// </summary>
        public bool CanViewDetails => true;

        // a SimpleHeaderModel cannot be deleted. Client code may override this behavior with it's override.
        public bool IsDeletable => false;

        /// <summary>
        /// A simple header model cannot be private - it was probably created from custom code which knows what it does.
        /// </summary>
        public string PrivateDetailsError => null;

        /// <summary>
        /// SimpleHeaderModel doesn't have overflow options
        /// </summary>
        /// <returns></returns>
        public List<ActionOption> OverflowOptions => new List<ActionOption>(0);

        #endregion

        /// <summary>
        /// Does nothing, since there are no overflow options.
        /// </summary>
        public void OnOptionSelected(IDialogPresenter dialogPresenter, int option)
        {
        }
    }
}
