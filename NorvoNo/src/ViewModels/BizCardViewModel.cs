/*
 * Holds the editable state of a business card: tags, background, visibility permissions, attached
 * files and the user responsible for it. The constructor fills in defaults so a new card is ready
 * to use: visible to everyone, with no team or user restriction, and the user from the app's user
 * settings as the responsible user. CardCount reads the file list and gives zero while that list
 * is null.
 */
using System.Collections.Generic;
using NorvoNo.BL;
using NorvoNo.Presentation;
using NorvoNo.Utility;
using static NorvoNo.ServiceContainer;

namespace NorvoNo.ViewModels
{
    /// <summary>
    /// View model for biz cards
    /// </summary>
    public class BizCardViewModel : BaseViewModel
    {
        public BizCardViewModel()
        {
            Tags = new List<string>();
            Background = string.Empty;
            permissions = new PermissionsInfo
            {
                VISIBLE_TO = "EVERYONE",
                VISIBLE_TEAM_ID = 0,
                VISIBLE_TEAM_NAME = null,
                VISIBLE_USER_IDS = string.Empty
            };
            ResponsibleUser = AlrivanServices.UserSettings.User.ToUserLite();
            ObjectType = Reference.ObjectType.BusinessCard;
        }

        public List<string> Tags { get; set; }
        public string Background { get; set; }

        private BL.PermissionsInfo permissions;
        public PermissionsInfo Permissions
        {
            get { return permissions; }
            set { permissions = value; }
        }

        public Reference.ObjectType ObjectType { get; set; }

        public IList<string> Files { get; set; }
        public int CardCount { get { return Files?.Count ?? 0; }}
        
        public UserLite ResponsibleUser { get; set; }
        
        /// <summary>
        /// Stays false while account info is not loaded, so reassignment is offered only once the
        /// account reports lead assignment rules.
        /// </summary>
        public bool CanBeReassigned => AuthorizationService.AccountInfo?.HAS_LEAD_ASSIGNMENT_RULES ?? false;
    }
}
