/*
 * View model whose responsible user is set by a nullable id and exposed as a User.
 */
using NorvoNo.BL;
using NorvoNo.SAL;

namespace NorvoNo.ViewModels
{
    public interface IAssignableViewModel
    {
        void SetResponsibleUser(int? userId);

        User ResponsibleUser { get; }
    }
}
