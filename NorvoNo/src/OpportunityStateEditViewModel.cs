/*
 * Holds the opportunity id for a state edit, and whether the reason is visible on load, which is
 * true by default.
 */
namespace NorvoNo
{
    public class OpportunityStateEditViewModel
    {
        public bool ReasonIsVisibleOnLoad { get; set; } = true;
        public long OpportunityId { get; set; }

    }

}
