using System.Collections.Generic;
using NorvoNo.BL.Contracts;
using NorvoNo.Presentation;
using NorvoNo.Reference;

namespace NorvoNo.ViewModels
{
    /// <summary>
    /// Data for a record header row: title, subtitle, description and the actions the user can
    /// take.
    /// </summary>
    public interface IHeaderModel
    {
        /// <summary>
        /// Plain text title
        /// </summary>
        string Title { get; }

        /// <summary>
        /// Title where some parts may be highlighted
        /// </summary>
        StyledText TitleStyled { get; }

        /// <summary>
        /// Subtitle in primary color, typically plian text.
        /// </summary>
        string Subtitle { get; }

        /// <summary>
        /// Description plain text. May be disregarded in favor of DescriptionStyled.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Description styled text (supports different colored substrings). May disregard Description.
        /// </summary>
        StyledText DescriptionStyled { get; }

        /// <summary>
        /// Id of the record the header shows.
        /// </summary>
        long HeaderID { get; }
        ObjectType ObjectType { get; }

        /// <summary>
        /// Whether tapping the header may open the details page.
        /// </summary>
        bool CanViewDetails { get; }
        bool IsDeletable { get; }
        /// <summary>
        /// Message shown when the user may not see the private details of the record.
        /// </summary>
        string PrivateDetailsError { get; }

        /// <summary>
        /// Actions listed in the overflow menu.
        /// </summary>
        List<ActionOption> OverflowOptions { get; }

        /// <summary>
        /// Option is the chosen position in OverflowOptions, and the presenter lets the action show
        /// dialogs.
        /// </summary>
        void OnOptionSelected(IDialogPresenter dialogPresenter, int option);
    }
}
